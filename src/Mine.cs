using UnityEngine;

/// <summary>
/// A thrown C4 or frag grenade, or a launched grenade (ObjIndex is the item that made it). It
/// arcs from StartVec3 to TargetVec3, p_interval of the way each frame, and bursts there: Damage to
/// the enemies within Distance, with its FireOnSound.
/// </summary>
public class Mine : MonoBehaviour
{
	public float p_interval = 0;
	public string ObjIndex = "";
	public int Damage = 0;
	public int Distance = 0;
	public string FireOnSound = "";
	public Vector3 StartVec3;
	public Vector3 TargetVec3;
	public int InsUnit = 0;
	//던진 유닛의 슬롯
	float Progress = 0;

	void Update()
	{
		Progress += p_interval;
		// The arc peaks 4 above the straight line halfway.
		transform.position = Vector3.Lerp(StartVec3, TargetVec3, Progress) + Vector3.up * 16 * Progress * (1 - Progress);
		if(Progress >= 1)
		{
			Ingame_Sound_Manager.Audio_Play(GetComponent<AudioSource>(), FireOnSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
			Bullet_Script.Blast(TargetVec3, Distance, Damage);
			Destroy(gameObject);
		}
	}
}
