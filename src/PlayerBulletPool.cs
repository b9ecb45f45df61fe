using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pool the player weapons and drones draw their bullets and SLZ walls from: a free pooled
/// object is switched on and handed out, a new one is made when all are in use. Spent objects
/// switch themselves off.
/// </summary>
public class PlayerBulletPool : MonoBehaviour
{
	List<Bullet_Script> Bullets = new List<Bullet_Script>();
	List<SLZScript> Walls = new List<SLZScript>();

	public Bullet_Script Player_UseBullet()
	{
		Bullet_Script B = Bullets.Find(b => !b.gameObject.activeSelf);
		if(B == null)
		{
			B = new GameObject("PlayerBullet").AddComponent<Bullet_Script>();
			B.transform.parent = this.transform;
			Bullets.Add(B);
		}
		B.gameObject.SetActive(true);
		return B;
	}

	public SLZScript SLZ_Use()
	{
		SLZScript S = Walls.Find(w => !w.gameObject.activeSelf);
		if(S == null)
		{
			S = new GameObject("SLZWall").AddComponent<SLZScript>();
			S.transform.parent = this.transform;
			GameObject Cube = new GameObject("Cube");
			Cube.AddComponent<BoxCollider>();
			Cube.transform.parent = S.transform;
			Walls.Add(S);
		}
		S.gameObject.SetActive(true);
		return S;
	}
}
