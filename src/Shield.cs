using UnityEngine;

// 방패

internal class Shield : Player_Weapon
{
	int ShieldValue;	// 공격 시 유닛이 얻는 보호막(Shield)

	public Shield(Equip equip, Transform T) : base(equip, T, "Shield_01/BulletShoot")
	{
		ShieldValue = Mathf.RoundToInt(equip.EquipShield);
	}

	/// <summary>A shield has no magazine.</summary>
	public override bool UsesAmmo
	{
		get { return false; }
	}

	/// <summary>Raising the shield to strike gives the unit the shield's value as its shield.</summary>
	protected override void AttackStart(WeaponAIM AimScript, Player_Unit PU)
	{
		PU.CurrentShield = PU.MaxShield = ShieldValue;
	}
}
