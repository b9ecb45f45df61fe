using UnityEngine;

/// <summary>
/// A beam (SkanCircle). While laserOn it casts forward up to Distance every frame: hit_check and
/// hit tell the first thing it meets that is not its own unit. A LineRenderer on it draws the beam.
/// </summary>
public class Ingame_LaserScript : MonoBehaviour
{
	public float Distance = 0;
	public bool laserOn = false;
	public bool hit_check = false;
	public RaycastHit hit;

	void Update()
	{
		hit_check = false;
		if(!laserOn)
		{
			return;
		}
		foreach(RaycastHit H in Physics.RaycastAll(transform.position, transform.forward, Distance))
		{
			if(H.transform.root != transform.root && (!hit_check || H.distance < hit.distance))
			{
				hit = H;
				hit_check = true;
			}
		}
		LineRenderer Beam = GetComponent<LineRenderer>();
		if(Beam != null)
		{
			Beam.SetVertexCount(2);
			Beam.SetPosition(0, transform.position);
			Beam.SetPosition(1, hit_check ? hit.point : transform.position + transform.forward * Distance);
		}
	}
}
