using UnityEngine;

/// <summary>
/// An enemy of the squad battle (root tagged "Enemy"). Player weapons lower CurrentHealth; at zero
/// it dies once: its rewards are added to the save's pending rewards and the manager counts the
/// kill. In the enemy turn it fires at the nearest player unit it can see.
/// </summary>
public class Enemy_Unit : MonoBehaviour
{
	GameMng IngameMng;

	public string Index = "";
	public int CurrentHealth = 0;
	public int Damage = 0;
	//한 발의 데미지
	public int Distance = 0;
	//사거리
	public int[] BreakDamage = new int[3];
	//명중 시 올리는 공포, 골절, 출혈 수치
	public int ItemDropBuff = 0;
	public int RewardGold = 0;
	public int RewardParticle = 0;
	public bool Dead = false;
	public GameObject EnemyUI = null;

	void Start()
	{
		IngameMng = Camera.main.GetComponent<GameMng>();
	}

	void Update()
	{
		if(CurrentHealth > 0)
		{
			return;
		}
		CurrentHealth = 0;
		Dead = true;
		IngameMng.DeadEnemy++;
		XmlSaveLoad.Game_Data.RewardGold += RewardGold;
		XmlSaveLoad.Game_Data.RewardParticle += RewardParticle;
		transform.FindChild("TargetObj").gameObject.SetActive(false);
		GetComponent<Collider>().enabled = false;
		EnemyUI.SetActive(false);
		this.enabled = false;
	}

	/// <summary>
	/// Called each frame while the enemy walks to Target: its agent heads there and Anim runs until
	/// it arrives.
	/// </summary>
	public void MoveAction(Animator Anim, Vector3 Target)
	{
		NavMeshAgent Agent = GetComponent<NavMeshAgent>();
		Agent.destination = Target;
		Anim.SetBool("Run", Agent.remainingDistance > 0.5f);
	}

	/// <summary>
	/// One shot at the nearest living player unit within Distance that is not invisible. The unit
	/// dodges with a chance of DefaultDodge + DodgeBuff percent; a hit adds the damage and the
	/// break values to the unit, which takes them in its own Update.
	/// </summary>
	public void Attack()
	{
		Player_Unit Target = null;
		float Near = Distance;
		foreach(Player_Unit PU in IngameMng.PU)
		{
			if(!PU.Dead && !PU.InvisibleCheck && Vector3.Distance(transform.position, PU.transform.position) <= Near)
			{
				Near = Vector3.Distance(transform.position, PU.transform.position);
				Target = PU;
			}
		}
		if(Target == null)
		{
			return;
		}
		transform.LookAt(new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z));
		if(Random.Range(0, 100) < Target.DefaultDodge + Target.DodgeBuff)
		{
			return;
		}
		Target.Damage += Damage;
		Target.PanicStatus += BreakDamage[0];
		Target.FractureStatus += BreakDamage[1];
		Target.BleedStatus += BreakDamage[2];
	}
}
