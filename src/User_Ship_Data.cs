using System.Xml;

/// <summary>
/// 함선 정보
/// One UserVesselStatus row. The battle takes a deployed ship's values from its save entry
/// (ShipInfomation), so no value of the row is kept.
/// </summary>
public class User_Ship_Data
{
    public User_Ship_Data(XmlNode xn)
    {
    }
}
