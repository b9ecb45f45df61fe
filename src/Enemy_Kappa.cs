using UnityEngine;

/// <summary>
/// A Kappa (root tagged "Kappa"). Player weapons lower CurrentHealth; at zero its rewards are
/// added to the save's pending rewards and it is gone.
/// </summary>
public class Enemy_Kappa : MonoBehaviour
{
	public int CurrentHealth = 0;
	public int ItemDropBuff = 0;
	public int RewardGold = 0;
	public int RewardParticle = 0;
	public GameObject EnemyUI = null;

	void Update()
	{
		if(CurrentHealth <= 0)
		{
			XmlSaveLoad.Game_Data.RewardGold += RewardGold;
			XmlSaveLoad.Game_Data.RewardParticle += RewardParticle;
			gameObject.SetActive(false);
		}
	}
}
