using UnityEngine;

// 무빙 브레이커: 근접 무기

internal class MBreaker : Player_Weapon
{
	public MBreaker(Equip equip, Transform T) : base(equip, T, "MovingBreaker/BulletShoot")
	{}

	/// <summary>A melee weapon has no magazine.</summary>
	public override bool UsesAmmo
	{
		get { return false; }
	}

	/// <summary>Melee hits carry the unit's melee damage buff.</summary>
	protected override int ExtraDamage(Player_Unit PU)
	{
		return PU.MeleeWeaponDamageBuff;
	}
}
