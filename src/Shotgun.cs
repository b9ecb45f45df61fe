using UnityEngine;

// 쇼트건

internal class Shotgun : Player_Weapon
{
	int Pellet;		// 한 발에 퍼지는 산탄 수(BunchCount)

	public Shotgun(Equip equip, Transform T) : base(equip, T, "Shotgun_01/BulletShoot")
	{
		Pellet = equip.EquipUseCount;
	}

	/// <summary>
	/// One shell spreads BunchCount pellets, each with its own aim, plus the unit's ShotgunFireBuff.
	/// </summary>
	protected override void Fire(Player_Unit PU, GameMng IngameMng, int ShotDamage)
	{
		for(int i = 0; i < Pellet + PU.ShotgunFireBuff; i++)
		{
			base.Fire(PU, IngameMng, ShotDamage);
		}
	}
}
