using UnityEngine;
using System.Collections;
using System.Xml;
using UnityEngine.SceneManagement;

// The squad battle's order buttons on the UI Root.
//
// An order goes to the first free slot of the selected unit (GameMng.SelectUnitNum): MoveOrder and
// SupplyOrder hand the pointer to Player_Unit, which commits the slot; ShootOrder, AimOrder and
// ReloadOrder wait for the weapon (WeaponSelect); an attack waits for its direction or target
// (Player_Unit) and then for its bullets (BulletApply). OrderCancel drops a slot or the order being
// planned, TurnStart plays the turn.
public class InGame_Button_Manager : MonoBehaviour {

	public float timescale = 1f;			// Time.timeScale kept while a window pauses the battle
	public UISprite[] UnitTray = new UISprite[3];	// by Player_Unit.SlotNum
	public GameObject ResultFrame;
	public GameObject MoveFrame;
	public Transform[] MoveArea = new Transform[2];	// one and two move ranges around the unit
	public GameObject[] OrderCancelButton = new GameObject[2];	// the two order slots
	public GameObject OrderFrame;
	public GameObject AttackDirectionFrame;
	public GameObject AttackTargetFrame;
	public GameObject AttackFrame;			// bullet count
	public Transform SupplyCollider;		// where a thrown supply lands
	public Transform SupplyArea;			// the supply's reach around the unit
	public GameObject TurnStartButton;
	public int DialogueSequence;			// 3 steps a line: shown, typed, read

	GameMng IngameMng;
	int Order;								// the order waiting for its weapon: 1 direction attack, 2 aimed attack, 4 reload

	void Start()
	{
		IngameMng = Camera.main.GetComponent<GameMng>();
		// A scene that has a dialogue opens with it.
		transform.FindChild("DialogueUI").gameObject.SetActive(true);
		StartCoroutine("DialogueCoroutine");
	}

	Player_Unit Unit
	{
		get { return IngameMng.PU[IngameMng.SelectUnitNum]; }
	}

	int Slot
	{
		get { return Unit.TurnBehaviour[0] == 0 ? 0 : 1; }
	}

	// Where the order in Slot starts: the end of a planned first move, else the unit.
	Vector3 From
	{
		get { return Slot == 1 && Unit.MoveTarget[0] != Vector3.zero ? Unit.MoveTarget[0] : Unit.transform.position; }
	}

	void MoveOrder()
	{
		Unit.MoveSettingCheck = true;
		MoveArea[0].position = MoveArea[1].position = From;
		MoveArea[0].localScale = Vector3.one * Unit.MoveDistance * 2;
		MoveArea[1].localScale = Vector3.one * Unit.MoveDistance * 4;
		MoveArea[0].gameObject.SetActive(true);
		// One drag past the first range plans both slots.
		MoveArea[1].gameObject.SetActive(Slot == 0);
		MoveFrame.SetActive(true);
		OrderFrame.SetActive(false);
		IngameMng.CameraMovingCheck = false;
	}

	void ShootOrder()
	{
		WeaponButtons(1);
	}

	void AimOrder()
	{
		WeaponButtons(2);
	}

	void ReloadOrder()
	{
		WeaponButtons(4);
	}

	void WeaponButtons(int Kind)
	{
		Order = Kind;
		OrderFrame.transform.FindChild("SubWeaponButton").gameObject.SetActive(true);
		OrderFrame.transform.FindChild("MainWeaponButton").gameObject.SetActive(Unit.MainWeapon != null);
	}

	// The unit takes the weapon in hand; a direction attack then shows its cone (the weapon's
	// spread) and waits for a drag, an aimed attack marks the enemies in range and waits for a
	// click, a reload is planned at once.
	void WeaponSelect(GameObject Button)
	{
		Player_Unit P = Unit;
		int W = Button.name == "MainWeaponButton" ? 1 : 0;
		Player_Weapon Weapon = W == 0 ? P.SubWeapon : P.MainWeapon;
		if(P.SelectWeapon != W)
		{
			P.SelectWeapon = W;
			Weapon.WeaponChange(P.GetComponent<WeaponAIM>());
		}
		OrderFrame.transform.FindChild("SubWeaponButton").gameObject.SetActive(false);
		OrderFrame.transform.FindChild("MainWeaponButton").gameObject.SetActive(false);

		switch(Order)
		{
			case 1 : P.AttackWeaponNum[Slot] = W;
					 P.AttackArea[Slot].eyes.fovAngle = Mathf.RoundToInt(Weapon.CurrentAngle + (W == 0 ? P.SubWeaponAngleDebuff : P.MainWeaponAngleDebuff));
					 P.AttackSettingCheck = true;
					 AttackDirectionFrame.SetActive(true);
					 IngameMng.CameraMovingCheck = false;
					 break;

			case 2 : P.AttackWeaponNum[Slot] = W;
					 foreach(Enemy_Unit EU in IngameMng.EU)
					 {
						 EU.transform.FindChild("TargetObj").gameObject.SetActive(!EU.Dead && Vector3.Distance(From, EU.transform.position) < Weapon.Distance);
					 }
					 P.AimingSettingCheck = true;
					 AttackTargetFrame.SetActive(true);
					 IngameMng.CameraMovingCheck = false;
					 break;

			case 4 : P.TurnReloadWeapon[Slot] = W;
					 P.TurnBehaviour[Slot] = 4;
					 IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
					 break;
		}
	}

	// The attack's bullets (the button Bullet_N, or Bullet_All), at most what the magazine holds
	// after an earlier slot's attack with the same weapon. For SLZ and SkanCircle a bullet is a
	// degree of their arc.
	void BulletApply(GameObject Button)
	{
		Player_Unit P = Unit;
		int S = Slot;
		Player_Weapon Weapon = P.AttackWeaponNum[S] == 0 ? P.SubWeapon : P.MainWeapon;
		int Left = Weapon.Magazine;
		if(S == 1 && (P.TurnBehaviour[0] == 1 || P.TurnBehaviour[0] == 2) && P.AttackWeaponNum[0] == P.AttackWeaponNum[1])
		{
			Left -= P.AttackBullet[0];
		}
		int Bullet = Button.name == "Bullet_All" ? Left : int.Parse(Button.name.Substring(7));
		if(Weapon.UsesAmmo && Bullet > Left)
		{
			Bullet = Left;
		}
		if(Bullet <= 0)
		{
			return;
		}
		P.AttackBullet[S] = Bullet;
		P.TurnBehaviour[S] = Order;
		P.BulletSettingCheck = false;
		AttackFrame.SetActive(false);
		IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
	}

	// A supply with a blast area is thrown at a point; any other reaches an ally in range, whose
	// "Target" marker is shown for the click.
	void SupplyOrder()
	{
		Player_Unit P = Unit;
		SupplyArea.position = From;
		SupplyArea.localScale = Vector3.one * P.Supply.EquipDistance * 2;
		SupplyArea.gameObject.SetActive(true);
		if(P.Supply.EquipExplosionDistance > 0)
		{
			P.ActiveSupplySettingCheck = true;
			transform.FindChild("02_ActionBar/ActiveTargetFrame").gameObject.SetActive(true);
		}
		else
		{
			foreach(Player_Unit Ally in IngameMng.PU)
			{
				Ally.transform.FindChild("Target").gameObject.SetActive(!Ally.Dead && Vector3.Distance(From, Ally.transform.position) <= P.Supply.EquipDistance);
			}
			P.TargetSupplySettingCheck = true;
			transform.FindChild("02_ActionBar/SupplyTargetFrame").gameObject.SetActive(true);
		}
		OrderFrame.SetActive(false);
		IngameMng.CameraMovingCheck = false;
	}

	// From an order slot's icon: that slot and the one after it are dropped (a spent supply charge
	// comes back). From a palette's cancel button: the order being planned (in the free slots) is
	// dropped.
	void OrderCancel(GameObject Button)
	{
		Player_Unit P = Unit;
		int S = System.Array.IndexOf(OrderCancelButton, Button);
		if(S == -1)
		{
			S = P.TurnBehaviour[0] == 0 ? 0 : P.TurnBehaviour[1] == 0 ? 1 : 2;
		}
		P.MoveSettingCheck = P.AttackSettingCheck = P.AimingSettingCheck = P.BulletSettingCheck = P.ActiveSupplySettingCheck = P.TargetSupplySettingCheck = false;
		for(int i = 1; i >= S; i--)
		{
			if(P.TurnBehaviour[i] == 5)
			{
				P.RemainSupplyCount++;
			}
			P.TurnBehaviour[i] = 0;
			P.MoveTarget[i] = P.SupplyVec3[i] = Vector3.zero;
			P.AimTarget[i] = P.SupplyTarget[i] = null;
			P.AttackBullet[i] = 0;
			P.MoveObject[i].transform.position = new Vector3(0, 100, 0);
			P.MoveLine[i].SetVertexCount(0);
			P.AttackObject[i].transform.rotation = Quaternion.identity;
			P.AttackArea[i].gameObject.SetActive(false);
			P.AimingTarget_Circle[i].GetComponent<LineRenderer>().SetVertexCount(0);
			P.SupplyTarget_Circle[i].GetComponent<LineRenderer>().SetVertexCount(0);
			P.SupplyObject[i].SetActive(false);
		}
		foreach(Player_Unit Ally in IngameMng.PU)
		{
			Ally.transform.FindChild("Target").gameObject.SetActive(false);
		}
		foreach(Enemy_Unit EU in IngameMng.EU)
		{
			EU.transform.FindChild("TargetObj").gameObject.SetActive(false);
		}
		MoveFrame.SetActive(false);
		MoveArea[0].gameObject.SetActive(false);
		MoveArea[1].gameObject.SetActive(false);
		AttackDirectionFrame.SetActive(false);
		AttackTargetFrame.SetActive(false);
		AttackFrame.SetActive(false);
		SupplyArea.gameObject.SetActive(false);
		transform.FindChild("02_ActionBar/ActiveTargetFrame").gameObject.SetActive(false);
		transform.FindChild("02_ActionBar/SupplyTargetFrame").gameObject.SetActive(false);
		IngameMng.CameraMovingCheck = true;
		IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
	}

	// An order still being planned is dropped; the planned ones are played.
	void TurnStart()
	{
		if(IngameMng.SelectUnitNum != -1)
		{
			OrderCancel(null);
		}
		IngameMng.ClickUISetting(-1);
		IngameMng.SelectUnitNum = -1;
		TurnStartButton.SetActive(false);
		IngameMng.Ready = true;
	}

	// Opens the option window; the battle holds until OptionMng.Confirm restores timescale.
	void Option()
	{
		timescale = Time.timeScale;
		Time.timeScale = 0;
		IngameMng.CameraMovingCheck = false;
		if(!IngameMng.SlowCheck)
		{
			transform.FindChild("04_SlowMode/Slow").GetComponent<TweenAlpha>().PlayForward();
		}
		transform.FindChild("Option").gameObject.SetActive(true);
	}

	void ResultConfirm()
	{
		StartCoroutine(ResultLoad());
	}

	IEnumerator ResultLoad()
	{
		AsyncOperation AO = SceneManager.LoadSceneAsync("03_ClearLoadScene");
		while(!AO.isDone)
		{
			yield return true;
		}
	}

	/// <summary>
	/// Plays the scene's dialogue (the row of XML/Ingame/Ingame_Dialogue named after the scene) from
	/// DialogueSequence on, in DialogueUI: a line is typed, then waits for DialogueClick. It stops at
	/// the first "0" line, the end of a block; the caller steps over it (DialogueSequence += 3).
	/// </summary>
	public IEnumerator DialogueCoroutine()
	{
		TextAsset TempTxt = Resources.Load("XML/Ingame/Ingame_Dialogue") as TextAsset;
		XmlDocument Doc = new XmlDocument();
		Doc.LoadXml(TempTxt.text);
		XmlNode Lines = null;
		foreach(XmlNode xn in Doc.GetElementsByTagName("Dialogue"))
		{
			if(xn["SceneIndex"].InnerText == SceneManager.GetActiveScene().name)
			{
				Lines = xn;
			}
		}
		GameObject DialogueUI = transform.FindChild("DialogueUI").gameObject;
		TypewriterEffect TE = DialogueUI.transform.FindChild("DialogueLabel").GetComponent<TypewriterEffect>();
		XmlNode Line;
		while(Lines != null && (Line = Lines["UnitText" + (DialogueSequence / 3 + 1).ToString("00")]) != null && Line.InnerText != "0")
		{
			if(DialogueSequence % 3 == 0)
			{
				TE.EndCheck = false;
				TE.mText = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Ingame_Dialogue", Line.InnerText);
				DialogueSequence++;
			}
			else if(DialogueSequence % 3 == 1 && TE.EndCheck)
			{
				DialogueSequence++;
			}
			yield return null;
		}
		DialogueUI.SetActive(false);
	}

	// A tap on the dialogue: a line still typing is shown whole, a read one moves on.
	void DialogueClick()
	{
		if(DialogueSequence % 3 == 2)
		{
			DialogueSequence++;
		}
		else
		{
			transform.FindChild("DialogueUI/DialogueLabel").GetComponent<TypewriterEffect>().SkipCheck = true;
		}
	}
}
