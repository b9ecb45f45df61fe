using UnityEngine;

/// <summary>
/// A thrown EMP, smoke or electric grenade. It arcs from StartVec3 to TargetVec3 (p_interval of
/// the way each frame), then its Supply's damage reaches the enemies within the supply's explosion
/// distance and its effect plays for Timer seconds.
/// </summary>
public class EffectGrenade : MonoBehaviour
{
	public float p_interval = 0;
	public Equip Supply;
	public float Timer = 0;
	public string FireOnSound = "";
	public Vector3 StartVec3;
	public Vector3 TargetVec3;
	public int InsUnit = 0;
	//던진 유닛의 슬롯
	float Progress = 0;

	void Update()
	{
		if(Progress < 1)
		{
			Progress += p_interval;
			transform.position = Vector3.Lerp(StartVec3, TargetVec3, Progress) + Vector3.up * 16 * Progress * (1 - Progress);
			if(Progress >= 1)
			{
				Ingame_Sound_Manager.Audio_Play(GetComponent<AudioSource>(), FireOnSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
				foreach(ParticleSystem P in GetComponentsInChildren<ParticleSystem>())
				{
					P.Play();
				}
				if(Supply.EquipDamage > 0)
				{
					Bullet_Script.Blast(TargetVec3, Supply.EquipExplosionDistance, Supply.EquipDamage);
				}
			}
			return;
		}
		Timer -= Time.deltaTime;
		if(Timer <= 0)
		{
			Destroy(gameObject);
		}
	}
}
