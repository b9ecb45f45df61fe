using UnityEngine;

/// <summary>
/// A Kappa generator (root tagged "KappaGenerator", a target for aimed attacks). It is gone once
/// player weapons bring CurrentHealth to zero.
/// </summary>
public class KappaGenerator : MonoBehaviour
{
	public int CurrentHealth = 0;
	public GameObject EnemyUI = null;

	void Update()
	{
		if(CurrentHealth <= 0)
		{
			gameObject.SetActive(false);
		}
	}
}
