using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The enemy side's waypoints. A moving player unit that comes within a waypoint's check distance
/// switches it off (Player_Unit.Move_Action).
/// </summary>
public class EnemyScript : MonoBehaviour
{
	public List<Transform> WayPoint = new List<Transform>();
	public List<float> WayPointCheckDistance = new List<float>();
	//WayPoint와 같은 순서의 확인 거리

	public void WayPointDisabled(Transform Point)
	{
		int i = WayPoint.IndexOf(Point);
		WayPoint.RemoveAt(i);
		WayPointCheckDistance.RemoveAt(i);
		Point.gameObject.SetActive(false);
	}
}
