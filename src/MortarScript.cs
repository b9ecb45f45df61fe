using UnityEngine;

/// <summary>
/// A mortar strike called on its own position: after Aimtime, Ammo shells one BulletSpeed apart,
/// each landing at random within ExplodeDistance and bursting with Damage over Distance.
/// </summary>
public class MortarScript : MonoBehaviour
{
	public int Damage = 0;
	public int Distance = 0;
	//폭발 반경
	public int ExplodeDistance = 0;
	//탄착 분산
	public float Aimtime = 0;
	public float BulletSpeed = 0;
	public int Ammo = 0;
	public string FireOnSound = "";
	float Timer = 0;
	int FireBullet = 0;

	void Update()
	{
		Timer += Time.deltaTime;
		if(FireBullet < Ammo && Timer >= Aimtime + BulletSpeed * FireBullet)
		{
			Vector3 Point = transform.position + new Vector3(Random.Range(-ExplodeDistance, (float)ExplodeDistance), 0, Random.Range(-ExplodeDistance, (float)ExplodeDistance));
			Ingame_Sound_Manager.Audio_Play(GetComponent<AudioSource>(), FireOnSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
			Bullet_Script.Blast(Point, Distance, Damage);
			FireBullet++;
		}
		if(FireBullet >= Ammo)
		{
			Destroy(gameObject);
		}
	}
}
