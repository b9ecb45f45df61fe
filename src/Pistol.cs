using UnityEngine;

// 권총: 보조 무장

internal class Pistol : Player_Weapon
{
	public Pistol(Equip equip, Transform T) : base(equip, T, "Pistol_01/BulletShoot")
	{}

	/// <summary>
	/// The sub-weapon form, the mirror of the main one. A unit without a main weapon has no main
	/// weapon object to put away.
	/// </summary>
	public override bool WeaponChange(WeaponAIM AimScript)
	{
		if(AimScript.MainWeaponObject != null)
		{
			AimScript.MainWeaponObject.SetActive(false);
		}
		AimScript.SubWeaponObject.SetActive(true);
		AimScript.SubWeaponHold = true;
		AimScript.MainWeaponHold = false;
		return false;
	}

	protected override float Spread(Player_Unit PU)
	{
		return CurrentAngle + PU.SubWeaponAngleDebuff;
	}

	protected override TweenPosition Recoil(WeaponAIM AimScript)
	{
		return AimScript.SubWeaponEPosition.GetComponent<TweenPosition>();
	}
}
