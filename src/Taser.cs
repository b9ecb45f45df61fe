/*
 * A Player_Weapon that passes its base the equip, transform and "EMPgun_01/BulletShoot" path.
 */
using UnityEngine;

// 테이저

internal class Taser : Player_Weapon
{
	public Taser(Equip equip, Transform T) : base(equip, T, "EMPgun_01/BulletShoot")
	{}
}
