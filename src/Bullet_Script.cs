using UnityEngine;

/// <summary>
/// A pooled player bullet. The shooter puts it at the muzzle and gives it its values; it flies
/// along its forward at Speed, deals Damage to the enemies in its way (DamageCount of them at most;
/// the shooter's own unit is passed through) and goes back to the pool once spent or Distance away
/// from StartPosition.
/// </summary>
public class Bullet_Script : MonoBehaviour
{
	public Vector3 StartPosition;
	public int Damage = 0;
	public int Distance = 0;
	public GameObject MotherObj = null;
	//쏜 유닛
	public int DamageCount = 0;
	//남은 명중 횟수
	public int RewardGold = 0;
	//처치 시 골드 보상 증가(%)
	public int RewardParticle = 0;
	//처치 시 파티클 보상 증가(%)
	public int ItemDrop = 0;
	public float Speed = 90f;

	void Update()
	{
		float Step = Speed * Time.deltaTime;
		RaycastHit[] Hits = Physics.RaycastAll(transform.position, transform.forward, Step);
		for(int i = 0; i < Hits.Length; i++)
		{
			// 가까운 순서로
			for(int j = i + 1; j < Hits.Length; j++)
			{
				if(Hits[j].distance < Hits[i].distance)
				{
					RaycastHit Temp = Hits[i];
					Hits[i] = Hits[j];
					Hits[j] = Temp;
				}
			}
			if(DamageCount > 0 && Hits[i].transform.root.gameObject != MotherObj && Hit(Hits[i].transform.root, Damage, RewardGold, RewardParticle, ItemDrop))
			{
				DamageCount--;
			}
		}
		transform.position += transform.forward * Step;

		if(DamageCount <= 0 || Vector3.Distance(StartPosition, transform.position) >= Distance)
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Deals Damage to an enemy, a Kappa or a generator (Root). A killing hit first hands the
	/// enemy the shooter's drop rate and raises its rewards by the shooter's percent buffs: reward
	/// 50 with a buff of 20 becomes 60. False when Root is none of them.
	/// </summary>
	public static bool Hit(Transform Root, int Damage, int RewardGold, int RewardParticle, int ItemDrop)
	{
		if(Root.CompareTag("Enemy"))
		{
			Enemy_Unit EU = Root.GetComponent<Enemy_Unit>();
			if(EU.CurrentHealth <= Damage)
			{
				EU.ItemDropBuff = ItemDrop;
				EU.RewardGold += Mathf.RoundToInt(EU.RewardGold * RewardGold * 0.01f);
				EU.RewardParticle += Mathf.RoundToInt(EU.RewardParticle * RewardParticle * 0.01f);
			}
			EU.CurrentHealth -= Damage;
			EU.EnemyUI.GetComponent<HUDText>().Add("-" + Damage, Color.red, 0);
		}
		else if(Root.CompareTag("Kappa"))
		{
			Enemy_Kappa EK = Root.GetComponent<Enemy_Kappa>();
			if(EK.CurrentHealth <= Damage)
			{
				EK.ItemDropBuff = ItemDrop;
				EK.RewardGold += Mathf.RoundToInt(EK.RewardGold * RewardGold * 0.01f);
				EK.RewardParticle += Mathf.RoundToInt(EK.RewardParticle * RewardParticle * 0.01f);
			}
			EK.CurrentHealth -= Damage;
			EK.EnemyUI.GetComponent<HUDText>().Add("-" + Damage, Color.red, 0);
		}
		else if(Root.CompareTag("KappaGenerator"))
		{
			KappaGenerator KG = Root.GetComponent<KappaGenerator>();
			KG.CurrentHealth -= Damage;
			KG.EnemyUI.GetComponent<HUDText>().Add("-" + Damage, Color.red, 0);
		}
		else
		{
			return false;
		}
		return true;
	}

	/// <summary>A blast: Damage to every living enemy within Radius of Point.</summary>
	public static void Blast(Vector3 Point, float Radius, int Damage)
	{
		foreach(Enemy_Unit EU in Camera.main.GetComponent<GameMng>().EU)
		{
			if(!EU.Dead && Vector3.Distance(Point, EU.transform.position) <= Radius)
			{
				Hit(EU.transform, Damage, 0, 0, 0);
			}
		}
	}
}
