using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The squad battle's manager on the main camera.
//
// Planning (Ready false): the pointer ray is kept in hit; a click on a unit selects it (or, while
// the selected unit picks the ally of a target supply, makes that ally the target); the order
// buttons (InGame_Button_Manager) and Player_Unit plan each unit's two orders. Turn (Ready true):
// every living unit and drone counts itself in TurnEndUnit once done; then each living enemy fires
// and the next planning phase starts. The battle ends when the core team loses a unit, every unit
// is dead or every enemy is dead: the units' state goes to the save and the game returns to the
// Bridge through the loading scene (InGame_Button_Manager.ResultConfirm).
public class GameMng : MonoBehaviour {

	public bool SlowCheck;					// slow-motion overlay shown
	public bool CameraMovingCheck = true;	// camera may be dragged

	public List<Player_Unit> PU = new List<Player_Unit>();
	public List<Enemy_Unit> EU = new List<Enemy_Unit>();
	public List<PlayerDroneScript> PD = new List<PlayerDroneScript>();
	public EnemyScript EnemyScript;
	public PlayerBulletPool PlayerBulletPool;
	public Transform[] Obstacle_Checker = new Transform[2];	// move-target probes
	public bool[] Obstacle_Check = new bool[2];				// something other than the floor stands at the probe
	public bool SupplyCheck;								// likewise at the supply marker
	public RaycastHit hit;									// what the pointer is on
	public bool UICheck;									// a window holds the battle: the field takes no input
	public bool Ready;										// the turn is being played
	public int SelectUnitNum = -1;							// selected index into PU
	public int TurnEndUnit;									// units and drones done this turn
	public int PUCount;										// units whose death does not end the battle at once
	public bool ChindyTeamDeadCheck;						// a core unit died
	public int ChindyTeamDeadNum;
	public int DeadEnemy;
	public bool EndCheck;									// the battle is over

	static readonly string[] OrderIcon = { "Alpha", "41_Ingame_Attack_Icon", "42_Ingame_Aim_Icon", "40_Ingame_Move_Icon", "43_Ingame_Reload_Icon", "44_Ingame_Supply_Icon" };

	InGame_Button_Manager ButtonMng;
	int TurnUnit;			// units and drones that finish this turn
	bool ReadyCheck;		// Ready as last seen
	bool EnemyTurn;

	void Start()
	{
		ButtonMng = GameObject.Find("UI Root").GetComponent<InGame_Button_Manager>();
		PUCount = PU.Count;
	}

	void Update()
	{
		UICheck = Time.timeScale == 0;
		Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
		for(int i = 0; i < 2; i++)
		{
			Obstacle_Check[i] = Blocked(Obstacle_Checker[i].position);
		}
		SupplyCheck = Blocked(ButtonMng.SupplyCollider.position);

		if(!Ready && !UICheck && !EndCheck && Input.GetMouseButtonDown(0) && hit.transform != null)
		{
			Click(hit.transform.root.GetComponent<Player_Unit>());
		}

		// The turn starts: the living units and their drones are counted.
		if(Ready && !ReadyCheck)
		{
			TurnEndUnit = TurnUnit = 0;
			foreach(Player_Unit P in PU)
			{
				if(!P.Dead)
				{
					TurnUnit += 1 + (P.Drone1 != null ? 1 : 0) + (P.Drone2 != null ? 1 : 0);
				}
			}
		}
		ReadyCheck = Ready;

		if(EndCheck)
		{
			return;
		}
		bool EnemyDead = true;
		foreach(Enemy_Unit E in EU)
		{
			if(!E.Dead)
			{
				EnemyDead = false;
			}
		}
		if(ChindyTeamDeadCheck || PUCount <= 0)
		{
			BattleEnd(false);
		}
		// The field tutorial ends itself (OldTutorialScript).
		else if(EnemyDead && Application.loadedLevelName != "10005101N")
		{
			BattleEnd(true);
		}
		else if(Ready && !EnemyTurn && TurnEndUnit >= TurnUnit)
		{
			StartCoroutine(EnemyTurnCoroutine());
		}
	}

	// A point is blocked when a collider other than the floor stands on it.
	bool Blocked(Vector3 Point)
	{
		RaycastHit Probe;
		return Physics.Raycast(Point + Vector3.up * 50f, Vector3.down, out Probe, 50f) && Probe.transform.name != "floor";
	}

	void Click(Player_Unit Clicked)
	{
		Player_Unit Selected = SelectUnitNum == -1 ? null : PU[SelectUnitNum];
		if(Selected != null && Selected.TargetSupplySettingCheck)
		{
			// The ally must be one the supply reaches (its "Target" marker is shown).
			if(Clicked != null && Clicked.transform.FindChild("Target").gameObject.activeSelf)
			{
				Selected.SupplyTarget[Selected.TurnBehaviour[0] == 0 ? 0 : 1] = Clicked.transform;
			}
		}
		else if(Clicked != null && !Clicked.Dead && (Selected == null || !(Selected.MoveSettingCheck || Selected.AttackSettingCheck || Selected.AimingSettingCheck || Selected.BulletSettingCheck || Selected.ActiveSupplySettingCheck)))
		{
			SelectUnitNum = PU.IndexOf(Clicked);
			ClickUISetting(SelectUnitNum);
		}
	}

	/// <summary>
	/// Shows the order UI of unit num (-1: none): the order menu while a slot is free, the supply
	/// button while charges are left, and the icon of each planned order in its slot.
	/// </summary>
	public void ClickUISetting(int num)
	{
		Player_Unit P = num == -1 || Ready ? null : PU[num];
		ButtonMng.OrderFrame.SetActive(P != null && P.TurnBehaviour[1] == 0);
		ButtonMng.OrderFrame.transform.FindChild("SubWeaponButton").gameObject.SetActive(false);
		ButtonMng.OrderFrame.transform.FindChild("MainWeaponButton").gameObject.SetActive(false);
		ButtonMng.OrderFrame.transform.FindChild("Order/SupplyButton").gameObject.SetActive(P != null && P.RemainSupplyCount > 0);
		for(int i = 0; i < 2; i++)
		{
			int Behaviour = P == null ? 0 : P.TurnBehaviour[i];
			ButtonMng.OrderCancelButton[i].GetComponent<UISprite>().spriteName = OrderIcon[Behaviour];
			ButtonMng.OrderCancelButton[i].transform.parent.FindChild("PlusIcon").gameObject.SetActive(Behaviour == 0);
		}
	}

	// Each living enemy on the field (the tutorial's targets are hidden until they come) fires in
	// turn until the battle has ended; then the units and drones may act again.
	IEnumerator EnemyTurnCoroutine()
	{
		EnemyTurn = true;
		foreach(Enemy_Unit E in EU)
		{
			if(!E.Dead && E.gameObject.activeSelf && !EndCheck)
			{
				E.Attack();
				yield return new WaitForSeconds(0.5f);
			}
		}
		// The units take their last hits before the next planning phase.
		yield return new WaitForSeconds(0.5f);
		EnemyTurn = false;
		if(EndCheck)
		{
			yield break;
		}
		foreach(Player_Unit P in PU)
		{
			if(!P.Dead)
			{
				P.TurnEnd = false;
			}
		}
		foreach(PlayerDroneScript D in PD)
		{
			D.TurnEnd = false;
		}
		Ready = false;
		ButtonMng.TurnStartButton.SetActive(true);
	}

	// The result goes to the save as the Bridge reads it: each unit's health, shield and break
	// statuses, UnitDead when one died, GameEndCheck on a loss; the kills' rewards are already in
	// RewardGold and RewardParticle. An empty mission number sends the loading scene to the Bridge.
	void BattleEnd(bool Win)
	{
		EndCheck = true;
		Ready = false;
		ClickUISetting(-1);
		ButtonMng.TurnStartButton.SetActive(false);
		ButtonMng.ResultFrame.SetActive(true);
		ButtonMng.ResultFrame.transform.FindChild(Win ? "WinFrame" : "GameOverFrame").gameObject.SetActive(true);

		foreach(Player_Unit P in PU)
		{
			UnitInfomation Unit = XmlSaveLoad.Game_Data.UnitInfo[P.XmlSlotNum];
			Unit.UnitCurrentHealth = Mathf.Max(P.CurrentHealth, 0);
			Unit.UnitCurrentShield = P.CurrentShield;
			Unit.PanicStatus = P.PanicStatus;
			Unit.FractureStatus = P.FractureStatus;
			Unit.BleedStatus = P.BleedStatus;
			XmlSaveLoad.Game_Data.UnitInfo[P.XmlSlotNum] = Unit;
			if(P.CurrentHealth <= 0)
			{
				XmlSaveLoad.Game_Data.UnitDead = true;
			}
		}
		if(!Win)
		{
			XmlSaveLoad.GameEndCheck = true;
		}
		XmlSaveLoad.Game_Data.InShipMissionNumber = string.Empty;
		XmlSaveLoad.XmlScript.GameData_Save();
	}
}
