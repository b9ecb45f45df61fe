using UnityEngine;

// 호밍 레이저

internal class HommingLaser : Player_Weapon
{
	public HommingLaser(Equip equip, Transform T) : base(equip, T, "HommingLaser_01/BulletShoot")
	{}

	/// <summary>
	/// Each shot flies straight at the nearest living enemy within range; with none, it spreads as
	/// any shot.
	/// </summary>
	protected override Quaternion Aim(Player_Unit PU, GameMng IngameMng)
	{
		Enemy_Unit Target = null;
		float Near = Distance;
		foreach(Enemy_Unit EU in IngameMng.EU)
		{
			if(!EU.Dead && Vector3.Distance(PU.transform.position, EU.transform.position) <= Near)
			{
				Near = Vector3.Distance(PU.transform.position, EU.transform.position);
				Target = EU;
			}
		}
		if(Target == null)
		{
			return base.Aim(PU, IngameMng);
		}
		Vector3 To = Target.transform.position - PU.transform.position;
		To.y = 0;
		return Quaternion.LookRotation(To);
	}
}
