using UnityEngine;

// 미니건(레일건도 이 클래스)

internal class Minigun : Player_Weapon
{
	/// <summary>The railgun (1000216) fires from its own model, the minigun from Minigun_02.</summary>
	public Minigun(Equip equip, Transform T) : base(equip, T, (equip.EquipIndex == "1000216" ? "Railgun" : "Minigun_02") + "/BulletShoot")
	{}

	//발사 로테이션
	protected override void AttackStart(WeaponAIM AimScript, Player_Unit PU)
	{
		foreach(TweenRotation R in AimScript.MainWeaponObject.GetComponentsInChildren<TweenRotation>())
		{
			R.PlayForward();
		}
	}

	//발사 정지 로테이션
	protected override void AttackEnd(WeaponAIM AimScript, Player_Unit PU)
	{
		foreach(TweenRotation R in AimScript.MainWeaponObject.GetComponentsInChildren<TweenRotation>())
		{
			R.PlayReverse();
		}
	}
}
