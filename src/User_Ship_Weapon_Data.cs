using System.Xml;

/// <summary>
/// 무기 정보
/// One UserVesselWeapon or EnemyVesselWeapon row. The battle's skills take their values from the
/// skill rows, so no value of the row is kept.
/// </summary>
public class User_Ship_Weapon_Data
{
    public User_Ship_Weapon_Data(XmlNode xn)
    {
    }
}
