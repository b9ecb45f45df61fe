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
		Bullet_Script B = null;
		foreach(Bullet_Script Pooled in Bullets)
		{
			if(!Pooled.gameObject.activeSelf)
			{
				B = Pooled;
				break;
			}
		}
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
		SLZScript S = null;
		foreach(SLZScript Pooled in Walls)
		{
			if(!Pooled.gameObject.activeSelf)
			{
				S = Pooled;
				break;
			}
		}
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
