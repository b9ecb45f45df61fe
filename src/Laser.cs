/*
 * Laser rifle: the shared weapon attack, fired from its Laser Particle muzzle.
 */
using UnityEngine;

// 레이저 소총

internal class Laser : Player_Weapon
{
	public Laser(Equip equip, Transform T) : base(equip, T, "LaserRifle_01/Laser Particle")
	{}
}
