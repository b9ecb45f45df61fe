/*
 * A Player_Weapon that overrides nothing and differs only by the path string it passes to the base
 * constructor.
 */
using UnityEngine;

// 화염방사기

internal class FlameThrower : Player_Weapon
{
	public FlameThrower(Equip equip, Transform T) : base(equip, T, "FlameThrower_01/BulletShoot")
	{}
}
