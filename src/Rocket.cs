using UnityEngine;

// 유탄 발사기

internal class Rocket : Player_Weapon
{
	int ExplodeRange;	// 폭발 반경(ExplodeRange)

	public Rocket(Equip equip, Transform T) : base(equip, T, "GrenadeLauncher_01/BulletShoot")
	{
		ExplodeRange = equip.EquipExplosionDistance;
	}

	/// <summary>
	/// A shot is a grenade that flies to the first enemy on its line within range (or to the end of
	/// the range) and bursts there.
	/// </summary>
	protected override void Fire(Player_Unit PU, GameMng IngameMng, int ShotDamage)
	{
		Vector3 Start = Muzzle[0].transform.position;
		Vector3 Direction = Aim(PU, IngameMng) * Vector3.forward;
		Direction.y = 0;
		Vector3 Target = Start + Direction.normalized * Distance;
		float Nearest = float.MaxValue;
		foreach(RaycastHit H in Physics.RaycastAll(Start, Direction, Distance))
		{
			if(H.transform.root.CompareTag("Enemy") && H.distance < Nearest)
			{
				Target = H.transform.root.position;
				Nearest = H.distance;
			}
		}

		Mine Grenade = (Object.Instantiate(Resources.Load("Prefab/InGame/FragGrenade"), Start, Quaternion.identity) as GameObject).GetComponent<Mine>();
		Grenade.p_interval = 0.037f;
		Grenade.ObjIndex = Index;
		Grenade.Damage = ShotDamage;
		Grenade.Distance = ExplodeRange;
		Grenade.FireOnSound = FireStartSoundIndex;
		Grenade.StartVec3 = Start;
		Grenade.TargetVec3 = new Vector3(Target.x, 0, Target.z);
		Grenade.InsUnit = PU.SlotNum;
	}
}
