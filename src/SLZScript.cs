using UnityEngine;

/// <summary>
/// A pooled SLZ wall: its child "Cube" is the barrier. It stands for ActiveTime seconds after it is
/// handed out, then goes back to the pool.
/// </summary>
public class SLZScript : MonoBehaviour
{
	public float ActiveTime = 0;
	float Timer = 0;

	void OnEnable()
	{
		Timer = 0;
	}

	void Update()
	{
		Timer += Time.deltaTime;
		if(Timer >= ActiveTime)
		{
			gameObject.SetActive(false);
		}
	}
}
