/*
 * Rifle: the shared weapon attack, fired from the Rifle_01 BulletShoot muzzle.
 */
using UnityEngine;

// 소총

internal class Rifle : Player_Weapon
{
	public Rifle(Equip equip, Transform T) : base(equip, T, "Rifle_01/BulletShoot")
	{}
}
