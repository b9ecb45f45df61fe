using UnityEngine;

// 저격 소총

internal class Sniper_Rifle : Player_Weapon
{
	/// <summary>Two models carry it: the M1903 (1000211) and Sniper_01.</summary>
	public Sniper_Rifle(Equip equip, Transform T) : base(equip, T, (equip.EquipIndex == "1000211" ? "M1903" : "Sniper_01") + "/BulletShoot")
	{}
}
