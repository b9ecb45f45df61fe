/*
 * Runs one player unit in a turn-based battle. Start loads the unit's stats, weapons and equipment
 * from the saved record at XmlSlotNum. Update then, each frame, applies shield and damage, redraws
 * the HUD and tray, reads mouse input to plan up to two actions, and plays those actions out once
 * IngameMng.Ready is true. The plan is held in TurnBehaviour, a two-slot array of action codes.
 * Move_Action, Attack_Action and SupplyAction each run once per frame and return their own code
 * while still busy and 0 when done, so Update moves from slot 0 to slot 1 and then closes the
 * turn. Timer, SelectWeapon, MoveTarget and the supply fields are shared by both slots, so only
 * one action can run at a time, and Timer must be back at 0 before the next action starts.
 */
using UnityEngine;

public class Player_Unit : MonoBehaviour
{
	/// <summary>
	/// Taken from the main camera in Start. It supplies the cursor raycast (hit), the Ready and
	/// UICheck flags, the unit lists PU and EU, and the TurnEndUnit counter that this class adds to
	/// when its turn finishes.
	/// </summary>
	GameMng IngameMng;
	/// <summary>
	/// Found on the "UI Root" object in Start. It supplies the unit tray sprites indexed by SlotNum
	/// and the order, move, attack and supply frames that the input modes show and hide.
	/// </summary>
	InGame_Button_Manager ButtonMng;

	/// <summary>
	/// Start always builds a SubWeapon. MainWeapon stays null when Start takes the single-weapon
	/// branch, or when the equip index is "0" or matches no case, so every main-weapon access
	/// outside Start is guarded by a null check or by SelectWeapon being 1.
	/// </summary>
	public Player_Weapon SubWeapon = null;
	public Player_Weapon MainWeapon = null;
	public Equip Armor;
	public Equip Accessory;
	public Equip Supply;

	/// <summary>
	/// Used as the index into XmlSaveLoad.Game_Data.UnitInfo for every stat read in Start. It must
	/// be set before Start runs. It is also compared against 3 when the unit dies.
	/// </summary>
	public int XmlSlotNum = 0;
	//유닛의 몇번 슬롯에 장착되었는지(OwnUnitEquip.xml에서의 장착번호)
	public int SlotNum = 0;
	//지금 활성화된 유닛의 UI번호(실제 유닛의 배열숫자 기준)
	public string Index = "";
	//유닛의 각각 고유번호로 오리지널 유닛은 2가 붙는다.
	public int MaxHealth = 0;
	//유닛의 최대 체력
	public int CurrentHealth = 0;
	//유닛의 현재 체력
	public int MaxShield = 0;
	//유닛의 최대 보호막
	public int CurrentShield = 0;
	//유닛의 현재 보호막
	public float MoveSpeed = 0;
	//유닛의 이동 속도
	public float MoveDistance = 0;
	//유닛이 이동할 수 있는 범위
	public int DefaultDamage = 0;
	//기초 데미지
	public int DefaultDodge = 0;
	//기초 회피
	public int DefaultCritical = 0;
	//기초 크리
	public int PanicStatus = 0;
	//공포 상태
	public int FractureStatus = 0;
	//골절 상태
	public int BleedStatus = 0;
	//출혈 상태
	public int PanicMaxStatus = 0;
	//공포(브레이킹) 상태이상 임계치
	public int FractureMaxStatus = 0;
	//골절(브레이킹) 상태이상 임계치
	public int BleedMaxStatus = 0;
	//출혈(브레이킹) 상태이상 임계치
	public int ItemDrop = 0;
	//아이템 드롭률
	public float MainWeaponAngleDebuff = 0;
	//메인 웨폰 조준각 디버프
	public float SubWeaponAngleDebuff = 0;
	//서브 웨폰 조준각 디버프
	public float MoveSpeedDebuff = 0;
	//이동 속도 디버프
	public float DodgeDebuff = 0;
	//회피 디버프
	public float DotDamage = 0;
	//출혈 상태일 때, 이동하거나 공격할 때 데미지
	public int PanicCheck = 0;
	//공포 상태 지속 턴 체크
	public int FractureCheck = 0;
	//골절 상태 지속 턴 체크
	public int BleedCheck = 0;
	//출혈 상태 지속 턴 체크
	public float ShieldItemCheck = 0;
	//보호막 지속시간
	public float InvisibleTimer = 0;
	//투명화 최대 지속시간 체크
	
	public bool Dead = false;
	//유닛의 사망 여부
	public bool KillEffect = false;
	//로봇 유닛이 처치했는지 여부
	public bool TurnEnd = false;
	//현재 유닛의 행동 턴이 끝났는지 여부
	public GameObject UnitUI = null;

	/// <summary>
	/// Update fills this from Damage while a shield is up. It subtracts it from CurrentShield in
	/// the same frame and sends any overflow back into Damage.
	/// </summary>
	public int ShieldDamage = 0;
	//보호막이 받은 데미지 저장
	public int Damage = 0;
	//받은 데미지 저장
	public string DieSound = "";
	//유닛 사망 시 재생되는 음성 인덱스
	public string ReloadSound = "";
	//재장전 시 재생되는 음성 인덱스

	UIProgressBar HealthSlider;	
	//현재 유닛체력 상태를 표시하는 슬라이더바
	UILabel HealthLabel;
	//현재 유닛의 체력을 숫자로 보여주는 라벨
	UILabel WeaponBulletLabel;
	//현재 무장된 무기와 남은 탄창 숫자 표시 라벨
	
	public Animator anim = null;
	//유닛의 애니메이션
	public bool AttackSettingCheck = false; 
	//공격 팔레트 확실하게 카메라가 작동하도록 하는 애니메이션 컨트롤러 체크변수
	public bool AimingSettingCheck = false;
	//에이밍 팔레트 확실하게 카메라가 작동하도록 하는 애니메이션 컨트롤러 체크변수
	public bool BulletSettingCheck = false;
	//팔레트 끄는 경우 확실하게 카메라가 작동하도록 하는 애니메이션 컨트롤러 체크변수
	public int SelectWeapon = 0;
	//장착된 무장이 서브인지 메인인지 체크
	WeaponAIM AimScript = null;
	//무장되는 무기의 조준점을 컨트롤하는 스크립트

	public float Timer = 0;
	//유닛의 공격, 재장전 시간을 체크하는 변수
	
	public bool MoveSettingCheck = false; 
	//이동 팔레트 확실하게 카메라가 작동하도록 하는 애니메이션 컨트롤러 체크변수
	public NavMeshAgent Agent = null;
	//유닛 이동 시 자동으로 경로를 만들어주는 내비메쉬 에이전트
	public NavMeshObstacle Obstacle = null;
	//자신과 다른 유닛의 경로로에 대한 눈속임용 장애물
	Vector3[] T2_MovePath = null;
	//재계산되는 경로를 늘려줌
	bool velocity_check = false;
	/// <summary>
	/// Holds the unit position from the previous frame of Move_Action. Move_Action divides the
	/// distance moved by Time.deltaTime to estimate the unit's speed.
	/// </summary>
	Vector3 lastposition; //velocity check

	/// <summary>
	/// A reload adds (this value minus the current Magazine) rounds. For example, a target of 12
	/// with 4 rounds left adds 8.
	/// </summary>
	public int SubWeaponReloadBullet = 0;
	//서브 웨폰이 장전할 탄창
	public int MainWeaponReloadBullet = 0;
	//메인 웨폰이 장전할 탄창

	public bool ActiveSupplySettingCheck = false;
	//소모품 팔레트 확실하게 카메라가 작동하도록 하는 애니메이션 컨트롤러 체크변수
	public bool TargetSupplySettingCheck = false;
	//소모품 팔레트 확실하게 카메라가 작동하도록 하는 애니메이션 컨트롤러 체크변수
	public int RemainSupplyCount = 0;
	//장착된 소모품의 잔여 카운트
	
	PlayerUnitSkill SkillScript = null;
	//유닛의 스킬 스크립트
	
	public int DamageReduce = 0;
	//데미지 감소 (0이 아니라면 공격이 1로 불발되는 경우 방지)
	public int DamageGain = 0;
	//받은 데미지 총량
	public int ItemDamageBuff = 0;
	//아이템 무기 데미지 증가
	/*-----------------------------------------------------------------------*/
	public int DamageCount = 0;
	//받은 데미지 횟수 저장
	public int MeleeWeaponDamageBuff = 0;
	//적 처치 시, 죽인 것 까지 데미지 증가 버프
	/*-----------------------------------------------------------------------*/
	public int CriticalBuff = 0;
	//적 처치 턴 한정 크리티컬 버프 저장
	public int DodgeBuff = 0;
	//적 처치 턴 한정 회피 버프 저장
	public int ShotgunFireBuff = 0;
	//적 처치 턴 한정 쇼트건 발사 버프 저장
	public int GetGoldBuff = 0;
	//골드 획득량 증가
	public int GetParticleBuff = 0;
	//파티클 획득량 증가
	public float RemainMagazineBuff = 0;
	//잔여탄 30프로 이하 시, 메인 무기 추가 회전율 증가
	public float NoBulletBuff = 0;
	//탄창 부족 시, 이동력 회복
	public bool KillUnit = false;
	public bool OrderDecrease = false;
	/// <summary>
	/// Makes the start-of-turn effects (drone targeting, active skills, accessory heals and buffs)
	/// run once per turn. It is set after they run and cleared when the turn closes.
	/// </summary>
	bool SpecialCheck = false;
	public bool InvisibleCheck = false;
	//스텔스나 라스트스턴드 같은 투명화 스킬 체크(투명화 상태일 때 스킬 덮어 씌우기 방지용)
	int HealCount1 = 0;
	int HealCount2 = 0;
	//힐링오라나 힐러의 치료타이칩 구분용
	/*-----------------------------------------------------------------------*/
	public int[] TurnBehaviour = new int[2]; //0:WAIT / 1:ATTACK / 2:AIMING / 3:MOVE / 4:RELOAD / 5:ActiveSupply / 6:TargetSupply
	UISprite[] BreakStat = new UISprite[3];
	//유닛 트레이의 공포, 골절, 출혈 아이콘
	public FOV2DVisionCone[] AttackArea = new FOV2DVisionCone[2];
	/// <summary>
	/// A rotation other than Quaternion.identity marks that a direction was picked for that slot.
	/// Attack_Action sets the rotation back to identity once the attack ends, which clears the
	/// mark.
	/// </summary>
	public GameObject[] AttackObject = new GameObject[2];
	//무장에 의해 이동이 이루어진 후의 각도를 저장
	public Transform[] AimTarget = new Transform[2];
	//유닛이 에이밍할 대상을 체크
	public int[] AttackBullet = new int[2];
	//에이밍 시, 무장이 사거리에 투영해야 할 탄수 저장
	public int[] AttackWeaponNum = new int[2];
	//유닛이 뭘로 공격할지 선택(서브 무장 0, 메인 무장 1)
	public Transform[] AimingTarget_Circle = new Transform[2];
	/// <summary>
	/// Destination markers for the two move legs. A marker is parked at y = 100 to hide it rather
	/// than being deactivated.
	/// </summary>
	public GameObject[] MoveObject = new GameObject[2];
	/// <summary>
	/// Vector3.zero means that slot has no move. A destination lying exactly at the world origin
	/// therefore reads the same as no move.
	/// </summary>
	public Vector3[] MoveTarget = new Vector3[2];
	public LineRenderer[] MoveLine = new LineRenderer[2];
	/// <summary>
	/// Raw click targets for the two move legs, before Move_Setting snaps them to navmesh path
	/// ends. They are cleared after a move is committed.
	/// </summary>
	Vector3[] TempVector = new Vector3[2];
	public int[] ReloadBullet = new int[2];
	//넣을 총알
	public int[] TurnReloadWeapon = new int[2];
	//현재의 탄창에 남은 총알에 더해줌과 동시에 전체 탄수에도 차감해야 하므로 다른점이다.
	public Transform[] SupplyTarget_Circle = new Transform[2];
	//소모품 대상을 마크
	public GameObject[] SupplyObject = new GameObject[2];
	/// <summary>
	/// Targets for supply items aimed at a unit, such as the heal, ammo, shield and self-cloak
	/// items. Position-targeted items use SupplyVec3 instead.
	/// </summary>
	public Transform[] SupplyTarget = new Transform[2];
	/// <summary>
	/// Ground points for thrown or positioned supplies. Zero means unset, and both entries are
	/// reset at turn close.
	/// </summary>
	public Vector3[] SupplyVec3 = new Vector3[2];
	//턴 별로 소모품 타겟 위치
	public PlayerDroneScript Drone1 = null;
	public PlayerDroneScript Drone2 = null;
	/// <summary>
	/// Set once the current supply's projectile or effect has been spawned or applied. It stops
	/// SupplyAction from repeating that step on later frames until the wind-down finishes and
	/// clears it.
	/// </summary>
	bool SupplyIns = false;
	/// <summary>
	/// Fade fraction for the cloak supply, from 0 to 1. It is written to the Ghost material's
	/// _SliceAmount while the cloak takes effect.
	/// </summary>
	float InvisibleTime = 0;

	void Footstep()
	{}
	/// <summary>
	/// The order inside Start matters. Components and stats are loaded first, then the weapons are
	/// built, then the accessory edits weapon values, then reload sizes are read. Passive skills
	/// run next, and only after them is RemainMagazineBuff applied, because the passives may set
	/// it.
	/// </summary>
	void Start()
	{
		// Assumes the main camera carries GameMng and that a "UI Root" object with
		// InGame_Button_Manager exists. If either is missing, GetComponent is called on null and
		// throws.
		IngameMng = Camera.main.GetComponent<GameMng>();
		ButtonMng = GameObject.Find("UI Root").GetComponent<InGame_Button_Manager>();
		
		anim = this.GetComponent<Animator>();
		AimScript = this.GetComponent<WeaponAIM>();
		Agent = this.GetComponent<NavMeshAgent>();
		Obstacle = this.GetComponent<NavMeshObstacle>();
		
		// Both MoveObject entries must be assigned beforehand and each needs a LineRenderer child,
		// because the path previews are drawn through MoveLine.
		MoveLine[0] = MoveObject[0].GetComponentInChildren<LineRenderer>();
		MoveLine[1] = MoveObject[1].GetComponentInChildren<LineRenderer>();
		
		// Every stat below reads the same UnitInfo entry. An XmlSlotNum beyond the list throws
		// here, before any weapon is created.
		this.Index = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitIndex;
		
		this.MaxHealth = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitMaxHealth;
		this.CurrentHealth = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitCurrentHealth;
		this.CurrentShield = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitCurrentShield;
		// This chained assignment sets the agent speed and MoveSpeed together. Update later
		// recomputes Agent.speed every frame as MoveSpeed minus MoveSpeedDebuff.
		Agent.speed = this.MoveSpeed = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitMoveSpeed;
		this.MoveDistance = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitMoveRange;
		
		this.DefaultDamage = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].DefaultDamage;
		this.DefaultDodge = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].DefaultDodge;
		this.DefaultCritical = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].DefaultCritical;
		
		this.PanicMaxStatus = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].PanicMaxStatus;
		this.PanicStatus = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].PanicStatus;
		this.FractureMaxStatus = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].FractureMaxStatus;
		this.FractureStatus = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].FractureStatus;
		this.BleedMaxStatus = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].BleedMaxStatus;
		this.BleedStatus = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].BleedStatus;
		
		this.ItemDrop = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].DefaultItemDrop;
		
		this.DieSound = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].DieSoundIndex;
		this.ReloadSound = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].ReloadSoundIndex;
		
		// UnitUI must have children named HPSlider, HealthLabel and BulletLabel. FindChild returns
		// null for a missing name, and the GetComponent call then throws.
		HealthSlider = UnitUI.transform.FindChild("HPSlider").GetComponent<UIProgressBar>();
		HealthLabel = UnitUI.transform.FindChild("HealthLabel").GetComponent<UILabel>();
		WeaponBulletLabel = UnitUI.transform.FindChild("BulletLabel").GetComponent<UILabel>();
		
		// Index is read by character position, so it needs at least six characters. For "2000103",
		// Index[4] is '1' and Index[5] is '0', so this branch runs. For "2000121", Index[5] is
		// '2', so the else branch runs.
		if(Index[4] == '1' && Index[5] != '2') //체인디 팀과 피오너팀은 무기가 각각 두 개다.
		{
			// Wires the sub weapon model into WeaponAIM: the model object, its Left and Right
			// children, and the D, S and E position transforms. Each main weapon case below fills
			// the same set of fields.
			AimScript.SubWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/Pistol_01").gameObject;
			AimScript.SubWeaponLeft = AimScript.SubWeaponObject.transform.FindChild("PistolLeft");
			AimScript.SubWeaponRight = AimScript.SubWeaponObject.transform.FindChild("PistolRight");
			AimScript.SubWeaponDPosition = AimScript.SubWeaponObject.transform.parent.FindChild("Pistol_DPosition");
			AimScript.SubWeaponSPosition = AimScript.SubWeaponObject.transform.parent.FindChild("Pistol_SPosition");
			AimScript.SubWeaponEPosition = this.transform.FindChild("Bip002/Pistol_EPosition");
			AimScript.SubWeaponObject.SetActive(true);

			// The E-position tween duration is set to the weapon's BulletSpeed, so that tween
			// takes BulletSpeed seconds.
			SubWeapon = new Pistol(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[0], this.transform);
			AimScript.SubWeaponEPosition.GetComponent<TweenPosition>().duration = SubWeapon.BulletSpeed;
			// The equip index of slot 1 selects the bone path, the child names and the
			// Player_Weapon subclass. Each case then sets the tween duration, calls WeaponChange
			// with the new weapon, records the reload size and sets SelectWeapon to 1, so the unit
			// starts out holding its main weapon.
			switch(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1].EquipIndex)
			{
				// In the level named "10005101N", this equip index gets the rifle model and a
				// Rifle built from a fresh Equip("1000202"), not the saved equip record.
				case "1000201" : if(Application.loadedLevelName != "10005101N")
								 {
								 	AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/Shotgun_01").gameObject;
								 	AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("ShotgunLeft");
								 	AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("ShotgunRight");
								 	AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Shotgun_DPosition");
								 	AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Shotgun_SPosition");
								 	AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Shotgun_EPosition");
								 	
								 	MainWeapon = new Shotgun(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 	AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 	// WeaponChange is the call this class makes whenever the held
								 	// weapon switches, so it is made here once, with the main
								 	// weapon, before the first turn.
								 	MainWeapon.WeaponChange(AimScript);
								 	// This value is provisional. It is read again after the
								 	// accessory effects at the end of Start, so a magazine bonus
								 	// carries into reloads.
								 	MainWeaponReloadBullet = MainWeapon.Magazine;
								 	SelectWeapon = 1;	
								 }
								 else
								 {
								 	AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/Rifle_01").gameObject;
								 	AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("RifleLeft");
								 	AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("RifleRight");
								 	AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Rifle_DPosition");
								 	AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Rifle_SPosition");
								 	AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Rifle_EPosition");
								 	
								 	// This rifle is built from an Equip made from the index string
								 	// alone, so no saved per-item values apply to it.
								 	MainWeapon = new Rifle(new Equip("1000202"), this.transform);
								 	AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 	MainWeapon.WeaponChange(AimScript);
								 	MainWeaponReloadBullet = MainWeapon.Magazine;
								 	SelectWeapon = 1;
								 }
								 break;
				case "1000202" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/Rifle_01").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("RifleLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("RifleRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Rifle_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Rifle_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Rifle_EPosition");
								 
								 MainWeapon = new Rifle(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000218" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/CF_Rifle").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("CrossFireLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("CrossFireRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("CrossFire_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("CrossFire_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/CrossFire_EPosition");
								 
								 MainWeapon = new CrossFire(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000214" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/SLZ").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("SLZLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("SLZRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("SLZ_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("SLZ_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/SLZ_EPosition");
								 
								 MainWeapon = new SLZ(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000203" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/Minigun_02").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("Minigun02Left");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("Minigun02Right");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Minigun_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Minigun_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Minigun_EPosition");
								 
								 MainWeapon = new Minigun(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000216" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/Railgun").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("RailgunLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("RailgunRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Railgun_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Railgun_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Railgun_EPosition");
								 
								 MainWeapon = new Minigun(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000204" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/Sniper_01").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("SniperLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("SniperRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("SniperRifle_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("SniperRifle_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/SniperRifle_EPosition");
								 
								 MainWeapon = new Sniper_Rifle(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000211" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/M1903").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("SniperLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("SniperRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("SniperM_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("SniperM_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/SniperM_EPosition");
								 
								 MainWeapon = new Sniper_Rifle(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000205" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/EMPgun_01").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("EMPgunLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("EMPgunRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Taser_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Taser_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Taser_EPosition");
								 
								 MainWeapon = new Taser(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000213" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/MovingBreaker").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("MBreakerLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("MBreakerRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("MBreaker_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("MBreaker_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/MBreaker_EPosition");
								 
								 MainWeapon = new MBreaker(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000217" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/HommingLaser_01").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("HommingLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("HommingRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("HommingLaser_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("HommingLaser_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/HommingLaser_EPosition");
								 
								 MainWeapon = new HommingLaser(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000206" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/GrenadeLauncher_01").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("GlauncherLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("GlauncherRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("GL_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("GL_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/GL_EPosition");
								 
								 MainWeapon = new Rocket(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000207" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/LaserRifle_01").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("BeamGunLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("BeamGunRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Laser_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Laser_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Laser_EPosition");
								 
								 MainWeapon = new Laser(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				case "1000208" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/FlameThrower_01").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("FlamerLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("FlamerRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Flame_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Flame_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Flame_EPosition");
								 
								 MainWeapon = new FlameThrower(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 AimScript.MainWeaponEPosition.GetComponent<TweenPosition>().duration = MainWeapon.BulletSpeed;
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				// Unlike the other cases, no TweenPosition duration is set for the shield's
				// E-position.
				case "1000209" : AimScript.MainWeaponObject = this.transform.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/Shield_01").gameObject;
								 AimScript.MainWeaponLeft = AimScript.MainWeaponObject.transform.FindChild("ShieldLeft");
								 AimScript.MainWeaponRight = AimScript.MainWeaponObject.transform.FindChild("ShieldRight");
								 AimScript.MainWeaponDPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Shield_DPosition");
								 AimScript.MainWeaponSPosition = AimScript.MainWeaponObject.transform.parent.FindChild("Shield_SPosition");
								 AimScript.MainWeaponEPosition = this.transform.FindChild("Bip002/Shield_EPosition");
								 
								 MainWeapon = new Shield(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[1], this.transform);
								 MainWeapon.WeaponChange(AimScript);
								 MainWeaponReloadBullet = MainWeapon.Magazine;
								 SelectWeapon = 1;
								 break;
				// "0" leaves MainWeapon null and SelectWeapon at 0. An index that no case lists
				// ends up the same way.
				case "0"       : break;
				
			}
		}
		else //로봇 유닛이 아니라면 무조건 메인무기는 없으므로 서브웨폰만 초기화한다.
		{
			// Only the sub weapon is created here, and AimScript's weapon transforms are not
			// assigned. For this reason the death code skips the sub weapon drop for Index
			// "2000121".
			SubWeapon = new SkanCircle_Weapon(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[0], this.transform);
		}
		
		// Slot 2 of UnitEquip is the accessory. An EquipIndex of null means no accessory, and both
		// this block and the start-of-turn accessory block are skipped.
		this.Accessory = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[2];
		if(Accessory.EquipIndex != null)
		{
			// Both basic-effect entries are checked, so EquipBasicEffect needs at least two
			// entries whenever an accessory is equipped.
			for(int i = 0; i < 2; i++)
			{
				switch(Accessory.EquipBasicEffect[i].Index)
				{
					// Effect "101" narrows the aim angle by a percentage, rounded, and clamps it
					// at MinAngle. For example, CurrentAngle 40 with a value of 25 loses
					// round(10), leaving 30. If MinAngle were 35, the result would be clamped to
					// 35.
					case "101" : SubWeapon.CurrentAngle -= Mathf.RoundToInt(SubWeapon.CurrentAngle * Accessory.EquipBasicEffect[i].Value * 0.01f);
								 if(MainWeapon != null)
								 {
					 				MainWeapon.CurrentAngle -= Mathf.RoundToInt(MainWeapon.CurrentAngle * Accessory.EquipBasicEffect[i].Value * 0.01f);
								 }
								 if(SubWeapon.CurrentAngle < SubWeapon.MinAngle)
								 {
								 	SubWeapon.CurrentAngle = SubWeapon.MinAngle;
								 }
								 if(MainWeapon != null && MainWeapon.CurrentAngle < MainWeapon.MinAngle)
								 {
								 	MainWeapon.CurrentAngle = MainWeapon.MinAngle;
								 }
								 break;
				
					// Effect "206" adds a flat percentage to DamageReduce. Update applies that
					// percentage to each hit after the shield step.
					case "206" : DamageReduce += Accessory.EquipBasicEffect[i].Value;
								 break;
				
					// Effect "209" enlarges the current magazine. For example, 12 rounds at a
					// value of 50 gains round(6), giving 18, which then becomes the reload target
					// through the step below.
					case "209" : SubWeapon.Magazine += Mathf.RoundToInt(SubWeapon.Magazine * Accessory.EquipBasicEffect[i].Value * 0.01f);
								 if(MainWeapon != null)
								 {
								 	MainWeapon.Magazine += Mathf.RoundToInt(MainWeapon.Magazine * Accessory.EquipBasicEffect[i].Value * 0.01f);
								 }
								 break;
				
					// Effect "211" uses a chained assignment, so MaxMagazine grows and
					// RemainMaxMagazine is set to the new maximum. For example, 100 at 20 percent
					// gives 120 of each, so the reserve starts full.
					case "211" : SubWeapon.RemainMaxMagazine = SubWeapon.MaxMagazine += Mathf.RoundToInt(SubWeapon.MaxMagazine * Accessory.EquipBasicEffect[i].Value * 0.01f);
								 if(MainWeapon != null)
								 {
								 	MainWeapon.RemainMaxMagazine = MainWeapon.MaxMagazine += Mathf.RoundToInt(MainWeapon.MaxMagazine * Accessory.EquipBasicEffect[i].Value * 0.01f);
								 }
								 break;
				}
			}
		}
		
		this.Armor = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[3];
		
		this.Supply = XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitEquip[4];
		
		// Taken after the accessory step, so reloads fill to the boosted magazine size.
		SubWeaponReloadBullet = SubWeapon.Magazine;
		if(MainWeapon != null)
		{
			MainWeaponReloadBullet = MainWeapon.Magazine;
		}
		
		// Supply uses left for the battle. Committing an active or targeted supply plan takes one
		// off.
		RemainSupplyCount = this.Supply.EquipUseCount;
		
		// The PlayerUnitSkill component is required. It gets a reference to this unit before any
		// passive runs, because the passive effects may write fields on this unit.
		SkillScript = this.GetComponent<PlayerUnitSkill>();
		SkillScript.MPU = this; //본인의 유닛을 전달
		
		for(int i = 0; i < XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitSkillList.Count; i++)
		{
			SkillScript.PassiveSkillEffect(XmlSaveLoad.Game_Data.UnitInfo[XmlSlotNum].UnitSkillList[i]); //인게임 시작하자마자 패시브 적용, 다른 계열 스킬은 적 차례 마무리 될 즈음에 적용
		}
		
		if(MainWeapon != null)
		{
			// RemainMagazineBuff is a fraction that only the passives set before this point. For
			// example, MaxMagazine 100 with a buff of 0.3 becomes 130. RemainMaxMagazine is not
			// raised with it.
			MainWeapon.MaxMagazine += Mathf.RoundToInt(MainWeapon.MaxMagazine * RemainMagazineBuff);
		}
		
		// The tray for SlotNum must have Panic, Fracture and Bleed icon children.
		BreakStat[0] = ButtonMng.UnitTray[SlotNum].transform.FindChild("PanicIcon").GetComponent<UISprite>();
		BreakStat[1] = ButtonMng.UnitTray[SlotNum].transform.FindChild("FractureIcon").GetComponent<UISprite>();
		BreakStat[2] = ButtonMng.UnitTray[SlotNum].transform.FindChild("BleedIcon").GetComponent<UISprite>();
	}
	
	/// <summary>
	/// Each frame runs up to four stages in order: timers while the game is Ready; then either
	/// death handling or the health, HUD and damage step; then mouse input when the pointer is not
	/// over UI; then turn execution while Ready and this unit's turn is open.
	/// </summary>
	void Update()
	{
		if(IngameMng.Ready)
		{
			// ShieldItemCheck counts down in seconds. The shield supply sets it from the effect's
			// TurnTiming.
			if(ShieldItemCheck > 0)
			{
				ShieldItemCheck -= Time.deltaTime;
			}
			
			// The shield is cleared on the frame the countdown drops below zero, or whenever the
			// shield value is spent. A positive shield with the countdown at exactly 0 is kept.
			if(ShieldItemCheck < 0 || CurrentShield <= 0)
			{
				foreach(ParticleSystem temp in this.transform.FindChild("ElectricShield").GetComponentsInChildren<ParticleSystem>())
				{
					temp.Stop();
				}

				CurrentShield = 0;
				
				MaxShield = 0;
				
				ShieldItemCheck = 0;
			}
			
			// The cloak lasts Supply.EquipReloadTime seconds of accumulated time. Expiry runs the
			// same steps as when an attack breaks the cloak: skills 1 and 2 are deactivated,
			// _SliceAmount is set back to 0 and the Cloaking particles play.
			if(InvisibleCheck)
			{
				InvisibleTimer += Time.deltaTime;
				
				if(InvisibleTimer >= Supply.EquipReloadTime)
				{
					SkillScript.SkillDeActive(SkillScript.UnitSkillList[1]);
					SkillScript.SkillDeActive(SkillScript.UnitSkillList[2]);
					
					InvisibleTimer = 0;
					
					this.transform.FindChild("Ghost").GetComponent<Renderer>().material.SetFloat("_SliceAmount", 0);
					this.transform.FindChild("Cloaking").GetComponent<ParticleSystem>().Play();
					
					InvisibleCheck = false;
				}
			}
		}
	 	
		// The death branch runs on a single frame, because it ends by disabling this component,
		// which stops Update.
		if(CurrentHealth <= 0)
		{
			// Counts the unit toward TurnEndUnit only if its turn was still open, so a unit that
			// dies after acting is not counted twice.
			if(!TurnEnd)
			{
				IngameMng.TurnEndUnit++;
				TurnEnd = true;
			}
			
			ButtonMng.UnitTray[SlotNum].fillAmount = 0;
			
			MoveObject[0].SetActive(false);
			MoveObject[1].SetActive(false);
			
			MoveLine[0].SetVertexCount(0);
			MoveLine[1].SetVertexCount(0);
			
			AttackArea[0].gameObject.SetActive(false);
			AttackArea[1].gameObject.SetActive(false);
			
			AimingTarget_Circle[0].gameObject.SetActive(false);
			AimingTarget_Circle[1].gameObject.SetActive(false);
			
			AimingTarget_Circle[0].GetComponent<LineRenderer>().SetVertexCount(0);
			AimingTarget_Circle[1].GetComponent<LineRenderer>().SetVertexCount(0);
			
			ButtonMng.ResultFrame.transform.FindChild("GameOverFrame/Unit/Icon").GetComponent<UISprite>().spriteName = Index;
			
			// Outside infinity mode, the death of a unit whose saved slot is below 3 sets the
			// manager's team-dead flag and records SlotNum. In every other case the manager's
			// PUCount is reduced instead.
			if(!XmlSaveLoad.InfinityModeCheck && XmlSlotNum < 3)
			{
				IngameMng.ChindyTeamDeadCheck = true;
				IngameMng.ChindyTeamDeadNum = SlotNum;
			}
			else
			{
				IngameMng.PUCount--;	
			}
			
			Ingame_Sound_Manager.Audio_Play(anim.gameObject.GetComponent<AudioSource>(), DieSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
			
			this.GetComponent<Collider>().enabled = false;
			
			if(Index == "2000121")
			{
				this.transform.FindChild("Skan_Circle_Body").GetComponent<TweenPosition>().enabled = false;
			}
			
			// Drops the held weapon as a loose physics object. Its collider is enabled, its
			// Rigidbody is made non-kinematic and it is detached from the body.
			if(SelectWeapon == 0 && Index != "2000121")
			{
				AimScript.SubWeaponObject.GetComponent<MeshCollider>().enabled = true;
				AimScript.SubWeaponObject.GetComponent<Rigidbody>().isKinematic = false;
				AimScript.SubWeaponObject.transform.parent = null;
			}
			else if(SelectWeapon == 1)
			{
				// The main weapon with index "1000207" hides its Laser Particle child instead of
				// enabling its collider. It is still detached and made non-kinematic.
				if(MainWeapon.Index == "1000207")
				{
					AimScript.MainWeaponObject.transform.FindChild("Laser Particle").gameObject.SetActive(false);
				}
				else
				{
					AimScript.MainWeaponObject.GetComponent<Collider>().enabled = true;
				}
				AimScript.MainWeaponObject.GetComponent<Rigidbody>().isKinematic = false;
				AimScript.MainWeaponObject.transform.parent = null;
			}
			
			this.transform.FindChild("Shadow").gameObject.SetActive(false);
			UnitUI.SetActive(false);
			
			// A chained assignment turns off aiming, the navmesh obstacle, the collider and the
			// agent in one statement.
			AimScript.enabled = this.Obstacle.enabled = this.GetComponent<Collider>().enabled = this.Agent.enabled = false;
			Dead = true;
			CurrentHealth = 0;
			this.enabled = false;
		}
		else
		{
			// The health fraction drives both the HP slider and the tray fill. For example, 45 of
			// 60 gives 0.75. If MaxHealth were 0, the float division would give infinity or NaN
			// instead of throwing.
			float temp = (float)CurrentHealth / (float)MaxHealth;
			
			HealthSlider.value = temp;
			
			ButtonMng.UnitTray[SlotNum].fillAmount = temp;
	
			// The tray turns red at 30 percent or below. With MaxHealth 200 the threshold is 60,
			// so 60 health shows red and 61 shows white.
			if(CurrentHealth > MaxHealth * 0.3f)
			{
				ButtonMng.UnitTray[SlotNum].color = Color.white;
			}
			else
			{
				ButtonMng.UnitTray[SlotNum].color = Color.red;
			}

			// Each status icon is lit while its value is at or above its threshold and greyed
			// below it. This repaints every frame, on top of the colours that BreakUpdate and turn
			// close set.
			if(PanicStatus >= PanicMaxStatus)
			{
				ButtonMng.UnitTray[SlotNum].transform.FindChild("PanicIcon").GetComponent<UISprite>().color = Color.white;
			}
			else
			{
				ButtonMng.UnitTray[SlotNum].transform.FindChild("PanicIcon").GetComponent<UISprite>().color = Color.gray;
			}
			
			if(FractureStatus >= FractureMaxStatus)
			{
				ButtonMng.UnitTray[SlotNum].transform.FindChild("FractureIcon").GetComponent<UISprite>().color = Color.white;
			}
			else
			{
				ButtonMng.UnitTray[SlotNum].transform.FindChild("FractureIcon").GetComponent<UISprite>().color = Color.gray;
			}
			
			if(BleedStatus >= BleedMaxStatus)
			{
				ButtonMng.UnitTray[SlotNum].transform.FindChild("BleedIcon").GetComponent<UISprite>().color = Color.white;
			}
			else
			{
				ButtonMng.UnitTray[SlotNum].transform.FindChild("BleedIcon").GetComponent<UISprite>().color = Color.gray;
			}
			
			// While a shield is up, the label shows health plus shield in an NGUI colour tag. For
			// example, 80 health, 20 shield and MaxHealth 120 gives "[FFBF00]100[-] / 120".
			if(CurrentShield != 0)
			{
				HealthLabel.text = "[FFBF00]" + (CurrentHealth + CurrentShield) + "[-] / " + MaxHealth;
			}
			else
			{
				HealthLabel.text = "[FFFFFF]" + CurrentHealth + "[-] / " + MaxHealth;
			}
			
			// The sub weapon reserve shows as "-" except for unit "2000121", whose sub weapon
			// reloads from RemainMaxMagazine like a main weapon.
			if(SelectWeapon == 0)
			{
				if(Index != "2000121")
				{
					WeaponBulletLabel.text = SubWeapon.Magazine + " / - ";
				}
				else
				{
					WeaponBulletLabel.text = SubWeapon.Magazine + " / " + SubWeapon.RemainMaxMagazine;
				}
			}
			else if(SelectWeapon == 1)
			{
				WeaponBulletLabel.text = MainWeapon.Magazine + " / " + MainWeapon.RemainMaxMagazine;
			}
			
			// Reapplied every frame, so the fracture debuff takes effect as soon as BreakUpdate
			// sets it and is lifted as soon as turn close clears it.
			Agent.speed = MoveSpeed - MoveSpeedDebuff;
			
			// Incoming damage goes to the shield first. For example, shield 30 and Damage 50 moves
			// 50 into ShieldDamage, the shield drops to -20, and 20 is sent back into Damage while
			// the shield is set to 0.
			if(CurrentShield > 0 && Damage > 0)
			{
				ShieldDamage = Damage;
				Damage = 0;
			}
		
			// A hit absorbed by the shield adds 1 to DamageCount here. A hit that breaks the
			// shield and spills over also counts again below, adding 2 in total.
			if(ShieldDamage > 0)
			{
				CurrentShield -= ShieldDamage;
				ShieldDamage = 0;
				
				if(CurrentShield <= 0)
				{
					Damage += Mathf.Abs(CurrentShield);
					CurrentShield = 0;
				}
				
				DamageCount++;
			}
		
			// Damage is used up on the frame it is applied and then set back to 0, so several hits
			// in one frame are merged into a single number.
			if(Damage > 0)
			{
				DamageCount++;
				
				// The reduction is a rounded percentage. For example, Damage 50 with DamageReduce
				// 20 loses 10, leaving 40. Damage 3 at 50 percent loses round(1.5), which is 2,
				// leaving 1.
				if(DamageReduce != 0)
				{
					Damage = Damage - Mathf.RoundToInt(Damage * DamageReduce * 0.01f);
				}
				
				// DamageGain totals the damage taken after reduction. The accessory effects "204",
				// "208" and "212" read it at the start of the next turn and set it back to 0.
				DamageGain += Damage;
				
				UnitUI.GetComponent<HUDText>().Add("-" + Damage, Color.red, 0);
				
				// On a lethal hit the body becomes a ragdoll before health drops: every child
				// Rigidbody is made non-kinematic, and the collider and Animator are turned off.
				// The death branch then finishes the cleanup on the next frame.
				if(CurrentHealth <= Damage)
				{
					Component[] ragdoll = this.GetComponentsInChildren(typeof(Rigidbody));
			
					foreach(Component part in ragdoll)
					{
						(part as Rigidbody).isKinematic = false;
					}
					
					this.GetComponent<Collider>().enabled = false;
					this.GetComponent<Animator>().enabled = false;
				}
				
				CurrentHealth -= Damage;
				Damage = 0;
			}
		}
		
		// The input modes are exclusive through this else-if chain, checked in the order move,
		// attack, aim, active supply, targeted supply. None of them runs while IngameMng.UICheck
		// is set.
		if(!IngameMng.UICheck){
		if(MoveSettingCheck)
		{
			// Distance from the unit to the cursor hit point. It decides whether a click fits in
			// one move leg, two legs, or lies beyond both.
			float temp = Vector3.Distance(IngameMng.hit.point, this.transform.position);

			// Places the two obstacle checkers at the predicted leg ends. For example, with
			// MoveDistance 10 and the cursor 25 away on the same line, they go 10 and 20 units
			// out. Within 10, the first goes on the cursor and the second is parked at y = 100.
			if(temp < MoveDistance)
			{
				IngameMng.Obstacle_Checker[0].position = IngameMng.hit.point;
				IngameMng.Obstacle_Checker[1].position = new Vector3(0.0f, 100.0f, 0.0f);
			}
			else if(temp < MoveDistance*2)
			{
				IngameMng.Obstacle_Checker[0].position = this.transform.position + Vector3.Normalize(IngameMng.hit.point - this.transform.position) * MoveDistance;
				IngameMng.Obstacle_Checker[1].position = IngameMng.hit.point;
			}
			else
			{
				IngameMng.Obstacle_Checker[0].position = this.transform.position + Vector3.Normalize(IngameMng.hit.point - this.transform.position) * MoveDistance;
				IngameMng.Obstacle_Checker[1].position = IngameMng.Obstacle_Checker[0].position + Vector3.Normalize(IngameMng.hit.point - IngameMng.Obstacle_Checker[0].position) * MoveDistance;
			}
			//재장전은 보조무장을 사용하지 않았을 때 장전이 가능하므로 0X0, 1X0, 0X1 이렇게 세 경우 뿐이다.
			if(Input.GetMouseButton(0) && IngameMng.hit.transform != null && IngameMng.hit.transform.name == "floor")//공용으로 쓰는 마우스 클릭시
			{
				ButtonMng.MoveFrame.transform.FindChild("CancelButton").GetComponent<Collider>().enabled = false;
				if(temp < MoveDistance) //클릭한 곳이 무브영역 안에 있다
				{
					// When slot 0 is already an aim, a click can only edit the second leg. An
					// Obstacle_Check flag that is set keeps the current target for that leg
					// unchanged.
					if(TurnBehaviour[0] == 2) //에이밍
					{
						if(IngameMng.Obstacle_Check[1] == false) //첫 타겟이 존재하는 경우 둘쨰 ㅌ파겟이 중첩되면 안되는 이치이므로 예외 처리.
						{
							TempVector[1] = IngameMng.hit.point;
						}
					}
					else //아무것도 없으면
					{
						// A click inside the first circle with no aim planned is a single-leg
						// move, so the second leg is cleared and its cancel icon is set to the
						// "Alpha" sprite.
						TempVector[1] = Vector3.zero;
						MoveLine[1].SetVertexCount(0);
						MoveObject[1].transform.position = new Vector3(0, 100, 0);
						ButtonMng.OrderCancelButton[1].GetComponent<UISprite>().spriteName = "Alpha";
						if(IngameMng.Obstacle_Check[0] == false)
						{
							TempVector[0] = IngameMng.hit.point;
						}
					}
				}
				else if(temp < MoveDistance*2)//클릭한 곳이 무브영역 바깥쪽에 있지만 두배 안에는 있다면
				{
					if(TurnBehaviour[0] == 2) //에이밍
					{
						if(IngameMng.Obstacle_Check[1] == false) //첫 타겟이 존재하는 경우 둘쨰 ㅌ파겟이 중첩되면 안되는 이치이므로 예외 처리.
						{
							TempVector[1] = this.transform.position + Vector3.Normalize(IngameMng.hit.point - this.transform.position) * MoveDistance;
						}
					}
					else //아무것도 없으면
					{
						if(IngameMng.Obstacle_Check[0] == false)
						{
							TempVector[0] = this.transform.position + Vector3.Normalize(IngameMng.hit.point - this.transform.position) * MoveDistance;
						}
						if(IngameMng.Obstacle_Check[1] == false)
						{
							// The second leg runs from the clamped first-leg end. If the cursor
							// lies within MoveDistance of that end, the cursor is used; otherwise
							// the point is clamped again. For example, 10 units out plus a cursor
							// 14 further gives an end 20 units out.
							if(Vector3.Distance(TempVector[0], IngameMng.hit.point) <= MoveDistance)
							{
								TempVector[1] = IngameMng.hit.point;
							}
							else
							{
								TempVector[1] = TempVector[0] + Vector3.Normalize(IngameMng.hit.point - TempVector[0]) * MoveDistance;
							}
						}
					}
					
				}
				else //두배 바깥쪽이면
				{
					// Beyond twice MoveDistance, both legs are clamped along the line to the
					// cursor.
					if(IngameMng.Obstacle_Check[0] == false)
					{
						TempVector[0] = this.transform.position + Vector3.Normalize(IngameMng.hit.point - this.transform.position) * MoveDistance;
					}
					if(IngameMng.Obstacle_Check[1] == false)
					{
						TempVector[1] = TempVector[0] + Vector3.Normalize(IngameMng.hit.point - TempVector[0]) * MoveDistance;
					}
				}
				
				// Sequence 1 previews both legs when slot 0 is free. Sequence 2 previews only the
				// second leg, from the first leg's end, when slot 0 is taken but slot 1 is free.
				if(TurnBehaviour[0] == 0)
				{
					Move_Setting(1, ButtonMng.OrderCancelButton[0].transform, ButtonMng.OrderCancelButton[1].transform, TempVector[0], TempVector[1]);
				}
				else if(TurnBehaviour[1] == 0)
				{
					Move_Setting(2, ButtonMng.OrderCancelButton[0].transform, ButtonMng.OrderCancelButton[1].transform, TempVector[0], TempVector[1]);
				}
			}
			
			// Slot 1 is checked before slot 0. A two-leg preview from sequence 1 fills both
			// MoveTargets, so a single release commits slot 1 here and slot 0 in the block below,
			// both as code 3.
			if(Input.GetMouseButtonUp(0) && TurnBehaviour[1] == 0 && MoveTarget[1] != Vector3.zero)
			{
				ButtonMng.MoveFrame.transform.FindChild("CancelButton").GetComponent<Collider>().enabled = true;
				IngameMng.CameraMovingCheck = true;
				ButtonMng.MoveArea[0].gameObject.SetActive(false);
				ButtonMng.MoveArea[1].gameObject.SetActive(false);
				ButtonMng.OrderCancelButton[1].GetComponent<UISprite>().spriteName = "40_Ingame_Move_Icon";
				ButtonMng.OrderCancelButton[1].transform.parent.FindChild("PlusIcon").gameObject.SetActive(false);
				ButtonMng.MoveFrame.SetActive(false);
				TurnBehaviour[1] = 3;
				MoveSettingCheck = false;
				IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
				TempVector[0] = TempVector[1] = Vector3.zero;
			}
			// Committing resets the move UI the same way as the slot-1 block and sends the
			// selected unit number to the manager's ClickUISetting.
			if(Input.GetMouseButtonUp(0) && TurnBehaviour[0] == 0 && MoveTarget[0] != Vector3.zero)
			{
				ButtonMng.MoveFrame.transform.FindChild("CancelButton").GetComponent<Collider>().enabled = true;
				IngameMng.CameraMovingCheck = true;
				ButtonMng.MoveArea[0].gameObject.SetActive(false);
				ButtonMng.MoveArea[1].gameObject.SetActive(false);
				ButtonMng.OrderCancelButton[0].GetComponent<UISprite>().spriteName = "40_Ingame_Move_Icon";
				ButtonMng.OrderCancelButton[0].transform.parent.FindChild("PlusIcon").gameObject.SetActive(false);
				ButtonMng.MoveFrame.SetActive(false);
				TurnBehaviour[0] = 3;
				MoveSettingCheck = false;
				IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
				TempVector[0] = TempVector[1] = Vector3.zero;
			}
		}
		else if(AttackSettingCheck)
		{
			// The attack direction follows the cursor while the button is held. For a unit with
			// Index[5] '2', or one holding the main weapon "1000214", the cone's fovAngle is set
			// to the magazine count.
			if(Input.GetMouseButton(0) && IngameMng.hit.transform.name == "floor")//공용으로 쓰는 마우스 클릭시
			{
				if(TurnBehaviour[0] == 0)
				{
					if(Index[5] == '2')
					{
						AttackArea[0].eyes.fovAngle = SubWeapon.Magazine;
					}
					else if(this.SelectWeapon == 1 && MainWeapon != null && MainWeapon.Index == "1000214") //SLZ
					{
						AttackArea[0].eyes.fovAngle = MainWeapon.Magazine;
					}
					AttackArea[0].UpdateArea();
					AttackArea[0].gameObject.SetActive(true);
					Attack_Setting(1);
				}
				else if(TurnBehaviour[1] == 0)
				{
					// The second attack's cone subtracts the rounds planned for the first. For
					// example, 30 in the magazine with AttackBullet[0] at 10 gives a 20-degree
					// cone.
					if(Index[5] == '2')
					{
						AttackArea[1].eyes.fovAngle = SubWeapon.Magazine - AttackBullet[0];
					}
					else if(this.SelectWeapon == 1 && MainWeapon != null && MainWeapon.Index == "1000214") //SLZ
					{
						AttackArea[1].eyes.fovAngle = MainWeapon.Magazine - AttackBullet[0];
					}
					AttackArea[1].UpdateArea();
					AttackArea[1].gameObject.SetActive(true);
					Attack_Setting(2);
				}
			}
			
			// Release confirms the direction only once one has been picked, meaning the rotation
			// is not identity. The UI then switches to bullet selection through BulletSettingCheck
			// and the attack frame.
			if(Input.GetMouseButtonUp(0) && TurnBehaviour[1] == 0 && AttackObject[1].transform.rotation != Quaternion.identity)
			{
				AttackSettingCheck = false;
				BulletSettingCheck = true;
				IngameMng.CameraMovingCheck = true;
				ButtonMng.OrderFrame.transform.FindChild("SubWeaponButton").gameObject.SetActive(false);
				ButtonMng.OrderFrame.transform.FindChild("MainWeaponButton").gameObject.SetActive(false);
				ButtonMng.AttackDirectionFrame.SetActive(false);
				ButtonMng.AttackFrame.SetActive(true);
				ButtonMng.OrderFrame.SetActive(false);
			}
			else if(Input.GetMouseButtonUp(0) && TurnBehaviour[0] == 0 && AttackObject[0].transform.rotation != Quaternion.identity)
			{
				AttackSettingCheck = false;
				BulletSettingCheck = true;
				IngameMng.CameraMovingCheck = true;
				ButtonMng.OrderFrame.transform.FindChild("SubWeaponButton").gameObject.SetActive(false);
				ButtonMng.OrderFrame.transform.FindChild("MainWeaponButton").gameObject.SetActive(false);
				ButtonMng.AttackDirectionFrame.SetActive(false);
				ButtonMng.AttackFrame.SetActive(true);
				ButtonMng.OrderFrame.SetActive(false);
			}
		}
		else if(AimingSettingCheck)
		{
			// Aim range is the held weapon's Distance. It is measured from the first move's
			// destination when one is planned, so a target can be chosen from where the unit will
			// stand.
			int temp = 0;
			if(SelectWeapon == 0)
			{
				temp = SubWeapon.Distance;
			}
			else if(SelectWeapon == 1)
			{
				temp = MainWeapon.Distance;
			}
			
			Vector3 temp2 = Vector3.zero;
			if(MoveTarget[0] != Vector3.zero)
			{
				temp2 = MoveTarget[0];
			}
			else
			{
				temp2 = this.transform.position;
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				//momovevector[0]이 vector[0]이 아닌 건 TurnBehaviour[0]이 0일 때만 이쪽으로 오기 때문, 공격은 이동이 아무것도 없을 때 할 수 있으므로.
				if(IngameMng.hit.transform.root.tag == "Enemy" || IngameMng.hit.transform.root.tag == "KappaGenerator")
				{
					// A hit counts only if its root is tagged Enemy or KappaGenerator and lies
					// within range. Clicking a dead Enemy_Unit returns from Update, which also
					// skips turn execution for that frame.
					if(Vector3.Distance(temp2, IngameMng.hit.transform.root.position) < temp)
					{
						if(IngameMng.hit.transform.root.tag == "Enemy" && IngameMng.hit.transform.root.GetComponent<Enemy_Unit>().Dead)
						{
							return;
						}
						if(TurnBehaviour[0] == 0)
						{
							AimTarget[0] = IngameMng.hit.transform.root;
							AimingTarget_Circle[0].position = IngameMng.hit.transform.root.position;
							LineRenderer line = AimingTarget_Circle[0].GetComponent<LineRenderer>();
							line.SetVertexCount(2);
							line.SetPosition(0, this.transform.position);
							line.SetPosition(1, IngameMng.hit.transform.root.position);
						}
						else if(TurnBehaviour[1] == 0)
						{
							AimTarget[1] = IngameMng.hit.transform.root;
							// When slot 0 is a move, the aim line starts at the move destination
							// instead of the unit.
							if(TurnBehaviour[0] == 3)
							{
								AimingTarget_Circle[1].position = IngameMng.hit.transform.root.position;
								LineRenderer line = AimingTarget_Circle[1].GetComponent<LineRenderer>();
								line.SetVertexCount(2);
								line.SetPosition(0, MoveTarget[0]);
								line.SetPosition(1, IngameMng.hit.transform.root.position);
							}
							else
							{
								AimingTarget_Circle[1].position = IngameMng.hit.transform.root.position;
								LineRenderer line = AimingTarget_Circle[1].GetComponent<LineRenderer>();
								line.SetVertexCount(2);
								line.SetPosition(0, this.transform.position);
								line.SetPosition(1, IngameMng.hit.transform.root.position);
							}
						}
					}
				}
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				// Release commits whichever slot got a target, slot 1 first, hands over to bullet
				// selection, and hides the TargetObj marker on every enemy in EU.
				if(TurnBehaviour[1] == 0 && AimTarget[1] != null)
				{
					AimingSettingCheck = false;
					BulletSettingCheck = true;
					IngameMng.CameraMovingCheck = true;
					ButtonMng.OrderFrame.transform.FindChild("SubWeaponButton").gameObject.SetActive(false);
					ButtonMng.OrderFrame.transform.FindChild("MainWeaponButton").gameObject.SetActive(false);
					ButtonMng.AttackTargetFrame.SetActive(false);
					ButtonMng.AttackFrame.SetActive(true);
					ButtonMng.OrderFrame.SetActive(false);
					
					for(int i = 0; i < IngameMng.EU.Count; i++)
					{	
						IngameMng.EU[i].transform.FindChild("TargetObj").gameObject.SetActive(false);
					}
				}
				else if(TurnBehaviour[0] == 0 && AimTarget[0] != null)
				{
					AimingSettingCheck = false;
					BulletSettingCheck = true;
					IngameMng.CameraMovingCheck = true;
					ButtonMng.OrderFrame.transform.FindChild("SubWeaponButton").gameObject.SetActive(false);
					ButtonMng.OrderFrame.transform.FindChild("MainWeaponButton").gameObject.SetActive(false);
					ButtonMng.AttackTargetFrame.SetActive(false);
					ButtonMng.AttackFrame.SetActive(true);
					ButtonMng.OrderFrame.SetActive(false);
					
					for(int i = 0; i < IngameMng.EU.Count; i++)
					{
						IngameMng.EU[i].transform.FindChild("TargetObj").gameObject.SetActive(false);
					}
				}
			}
		}
		else if(ActiveSupplySettingCheck)
		{
			// The ground point of an active supply is clamped to Supply.EquipDistance. For slot 0
			// it is measured from the unit; for slot 1 it is measured from the first move's
			// destination if one is planned.
			if(Input.GetMouseButton(0) && IngameMng.hit.transform.name == "floor")
			{
				if(TurnBehaviour[0] == 0)
				{
					if(Vector3.Distance(IngameMng.hit.point, this.transform.position) < Supply.EquipDistance)
					{
						ButtonMng.SupplyCollider.transform.position = IngameMng.hit.point;
					}
					else
					{
						ButtonMng.SupplyCollider.transform.position = this.transform.position + Vector3.Normalize(IngameMng.hit.point - this.transform.position) * Supply.EquipDistance;
					}
					
					// IngameMng.SupplyCheck being set freezes SupplyVec3, so the collider can move
					// without changing the stored target.
					if(IngameMng.SupplyCheck == false)
					{
						SupplyVec3[0] = ButtonMng.SupplyCollider.position;
					}
				}
				else
				{
					if(MoveTarget[0] != Vector3.zero)
					{
						if(Vector3.Distance(IngameMng.hit.point, MoveTarget[0]) < Supply.EquipDistance)
						{
							ButtonMng.SupplyCollider.transform.position = IngameMng.hit.point;
						}
						else
						{
							ButtonMng.SupplyCollider.transform.position = MoveTarget[0] + Vector3.Normalize(IngameMng.hit.point - MoveTarget[0]) * Supply.EquipDistance;
						}
					}
					else
					{
						if(Vector3.Distance(IngameMng.hit.point, this.transform.position) < Supply.EquipDistance)
						{
							ButtonMng.SupplyCollider.transform.position = IngameMng.hit.point;
						}
						else
						{
							ButtonMng.SupplyCollider.transform.position = this.transform.position + Vector3.Normalize(IngameMng.hit.point - this.transform.position) * Supply.EquipDistance;
						}
					}
					
					if(IngameMng.SupplyCheck == false)
					{
						SupplyVec3[1] = ButtonMng.SupplyCollider.position;
					}
				}
				
				// The preview marker shows slot 1 first if it is set. Item "1000509" uses a fixed
				// 6 by 6 scale; other items use twice EquipExplosionDistance, so a radius of 4
				// scales to 8.
				if(SupplyVec3[1] != Vector3.zero)
				{
					SupplyObject[1].transform.position = SupplyVec3[1];
					SupplyObject[1].SetActive(true);
					
					if(Supply.EquipIndex == "1000509")
					{
						SupplyObject[1].transform.localScale = new Vector3(6, 6, 1);
					}
					else
					{
						SupplyObject[1].transform.localScale = new Vector3(Supply.EquipExplosionDistance * 2, Supply.EquipExplosionDistance * 2, 0);
					}
				}
				else if(SupplyVec3[0] != Vector3.zero)
				{
					SupplyObject[0].transform.position = SupplyVec3[0];
					SupplyObject[0].SetActive(true);
					
					if(Supply.EquipIndex == "1000509")
					{
						SupplyObject[0].transform.localScale = new Vector3(6, 6, 1);
					}
					else
					{
						SupplyObject[0].transform.localScale = new Vector3(Supply.EquipExplosionDistance * 2, Supply.EquipExplosionDistance * 2, 0);
					}
				}
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				// Committing stores code 5 in the slot and uses up one supply charge at planning
				// time, before the item is used.
				if(TurnBehaviour[1] == 0 && SupplyVec3[1] != Vector3.zero)
				{
					IngameMng.CameraMovingCheck = true;
					TurnBehaviour[1] = 5;
					RemainSupplyCount--;
					IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
					ActiveSupplySettingCheck = false;
					ButtonMng.SupplyArea.gameObject.SetActive(false);
					ButtonMng.transform.FindChild("02_ActionBar/ActiveTargetFrame").gameObject.SetActive(false);
				}
				else if(TurnBehaviour[0] == 0 && SupplyVec3[0] != Vector3.zero)
				{
					IngameMng.CameraMovingCheck = true;
					TurnBehaviour[0] = 5;
					RemainSupplyCount--;
					IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
					ActiveSupplySettingCheck = false;
					ButtonMng.SupplyArea.gameObject.SetActive(false);
					ButtonMng.transform.FindChild("02_ActionBar/ActiveTargetFrame").gameObject.SetActive(false);
				}
			}
		}
		else if(TargetSupplySettingCheck)
		{
			// For unit "2000110" holding supply "1000510", the free slot targets the unit itself.
			if(Index == "2000110" && Supply.EquipIndex == "1000510")
			{
				if(TurnBehaviour[0] == 0)
				{
					SupplyTarget[0] = this.transform;
				}
				else if(TurnBehaviour[1] == 0)
				{
					SupplyTarget[1] = this.transform;
				}
			}
			
			// A targeted supply commits on the first frame a target transform is present for the
			// free slot, without waiting for a mouse release. The Target marker is then hidden on
			// every unit in PU.
			if(TurnBehaviour[1] == 0 && SupplyTarget[1] != null)
			{
				SupplyTarget_Circle[1].position = SupplyTarget[1].position;
				LineRenderer line = SupplyTarget_Circle[1].GetComponent<LineRenderer>();
				line.SetVertexCount(2);
				line.SetPosition(0, this.transform.position);
				line.SetPosition(1, SupplyTarget[1].position);
				
				for(int i = 0; i < IngameMng.PU.Count; i++)
				{	
					IngameMng.PU[i].transform.FindChild("Target").gameObject.SetActive(false);
				}
				
				IngameMng.CameraMovingCheck = true;
				TurnBehaviour[1] = 5;
				RemainSupplyCount--;
				IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
				TargetSupplySettingCheck = false;
				ButtonMng.SupplyArea.gameObject.SetActive(false);
				ButtonMng.transform.FindChild("02_ActionBar/SupplyTargetFrame").gameObject.SetActive(false);
			}
			else if(TurnBehaviour[0] == 0 && SupplyTarget[0] != null)
			{
				SupplyTarget_Circle[0].position = SupplyTarget[0].position;
				LineRenderer line = SupplyTarget_Circle[0].GetComponent<LineRenderer>();
				line.SetVertexCount(2);
				line.SetPosition(0, this.transform.position);
				line.SetPosition(1, SupplyTarget[0].position);
				
				for(int i = 0; i < IngameMng.PU.Count; i++)
				{
					IngameMng.PU[i].transform.FindChild("Target").gameObject.SetActive(false);
				}
				
				IngameMng.CameraMovingCheck = true;
				TurnBehaviour[0] = 5;
				RemainSupplyCount--;
				IngameMng.ClickUISetting(IngameMng.SelectUnitNum);
				TargetSupplySettingCheck = false;
				ButtonMng.SupplyArea.gameObject.SetActive(false);
				ButtonMng.transform.FindChild("02_ActionBar/SupplyTargetFrame").gameObject.SetActive(false);
			}
		}
		}//UI를 터치하지 않을 때 실행
		// Execution runs only while the battle is Ready and this unit's turn is open. Turn close
		// sets TurnEnd, which stops this block until something else clears it.
		if(IngameMng.Ready && !TurnEnd)
		{
			if(!SpecialCheck)
			{
				// Drone targeting keeps narrowing the search radius to the nearest living enemy
				// found so far. For example, enemies at 8 and 5 within range 10 end with the one
				// at 5. If no target is set, both drones end their turn and TurnEndUnit gains 2.
				if(MainWeapon != null && MainWeapon.Index == "1000218")
				{
					float temp = Drone1.Range;
				
					for(int i = 0; i < IngameMng.EU.Count; i++)
					{
						if(!IngameMng.EU[i].Dead && Vector3.Distance(this.transform.position, IngameMng.EU[i].transform.position) <= temp)
						{
							temp = Vector3.Distance(this.transform.position, IngameMng.EU[i].transform.position);
							Drone1.TargetTransform = IngameMng.EU[i].transform;
							Drone2.TargetTransform = IngameMng.EU[i].transform;
						}
					}
					
					if(Drone1.TargetTransform == null)
					{
						Drone1.TurnEnd = true;
						Drone2.TurnEnd = true;
						IngameMng.TurnEndUnit += 2;
					}
				}
			
				// Active skills are applied once at the start of the turn and reverted in the
				// turn-close branch.
				for(int i = 0; i < SkillScript.UnitSkillList.Count; i++)
				{
					SkillScript.ActiveSkillApply(SkillScript.UnitSkillList[i]);
				}
				
				if(Accessory.EquipIndex != null)
				{
					int temp = 0;
						
					// Only the second basic effect is read here; the first is handled in Start.
					// These are per-turn effects that fire once at the start of each turn.
					switch(Accessory.EquipBasicEffect[1].Index)
					{
						// Effect "201" heals a percentage of MaxHealth, at most
						// Accessory.EquipMagazine times. For example, MaxHealth 200 at 10 percent
						// heals 20, but at 190 health only 10 is shown and added.
						case "201" 	: if(HealCount1 < Accessory.EquipMagazine)
									  {
									 	  HealCount1++;
									 	
									 	  Ingame_Sound_Manager.Audio_Play(anim.gameObject.GetComponent<AudioSource>(), Accessory.FireOnSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
										  foreach(ParticleSystem temp1 in this.transform.FindChild("TurnHeal").GetComponentsInChildren<ParticleSystem>())
										  {
												temp1.Play();
										  }

									 	  temp = Mathf.RoundToInt(MaxHealth * Accessory.EquipBasicEffect[1].Value * 0.01f);
									 	  if(CurrentHealth + temp > MaxHealth)
									 	  {
									 		  UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add("+ " + (MaxHealth - CurrentHealth).ToString(), Color.green, 0);
									 		  CurrentHealth = MaxHealth;
									 	  }
									 	  else
									 	  {
									 		  UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add("+ " + temp.ToString(), Color.green, 0);
									 		  CurrentHealth += temp;
									 	  }
						
									 	  if(CurrentHealth > MaxHealth)
									 	  {
									 	  	CurrentHealth = MaxHealth;
									 	  }
									  }
						 			  break;
					
						// Effect "204" heals a percentage of the damage taken since DamageGain was
						// last reset. For example, 50 damage at 20 percent heals 10. DamageGain is
						// then reset even when the heal was capped.
						case "204" 	: foreach(ParticleSystem temp1 in this.transform.FindChild("TurnHeal").GetComponentsInChildren<ParticleSystem>())
									  {
											temp1.Play();
									  }
					
									  temp = Mathf.RoundToInt(DamageGain * Accessory.EquipBasicEffect[1].Value * 0.01f);
					
									  if(CurrentHealth + temp > MaxHealth)
									  {
									 	  UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add("+ " + (MaxHealth - CurrentHealth).ToString(), Color.green, 0);
									 	  CurrentHealth = MaxHealth;
									  }
									  else
									  {
									 	  UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add("+ " + temp.ToString(), Color.green, 0);
									 	  CurrentHealth += temp;
									  }
					
						  			  DamageGain = 0;
						  			  break;
					
						// Effect "205" heals every unit in PU that lies within the effect's
						// Distance of this one, by a percentage of that unit's current health
						// rather than its maximum. For example, 80 health at 10 percent gains 8.
						case "205" 	: if(HealCount2 < Accessory.EquipMagazine)
									  {
									 	  HealCount2++;
									 	
									 	  for(int i = 0; i < IngameMng.PU.Count; i++)
									 	  {
									 		  if(Vector3.Distance(this.transform.position, IngameMng.PU[i].transform.position) <= Accessory.EquipBasicEffect[1].Distance)
									 		  {
												  foreach(ParticleSystem temp1 in IngameMng.PU[i].transform.FindChild("TurnHeal").GetComponentsInChildren<ParticleSystem>())
												  {
														temp1.Play();
												  }
									 			  temp = Mathf.RoundToInt(IngameMng.PU[i].CurrentHealth * Accessory.EquipBasicEffect[1].Value * 0.01f);
									 			  if(IngameMng.PU[i].CurrentHealth + temp > IngameMng.PU[i].MaxHealth)
									 			  {
									 				  IngameMng.PU[i].UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add("+ " + (IngameMng.PU[i].MaxHealth - IngameMng.PU[i].CurrentHealth).ToString(), Color.green, 0);
									 				  IngameMng.PU[i].CurrentHealth = IngameMng.PU[i].MaxHealth;
									 			  }
									 			  else
									 			  {
									 				  IngameMng.PU[i].UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add("+ " + temp.ToString(), Color.green, 0);
									 				  IngameMng.PU[i].CurrentHealth += temp;
									 			  }
									 		  }
									 	  }
									  }
						 			  break;
					
						// With KillUnit set, the agent speed is raised from DamageGain and the
						// effect value. Otherwise the speed is reset to MoveSpeed. DamageGain is
						// cleared in both cases.
						case "208" 	: if(KillUnit)
									  {
										  Agent.speed = MoveSpeed + MoveSpeed * Mathf.RoundToInt(DamageGain * Accessory.EquipBasicEffect[1].Value * 0.01f);
									  }
									  else
									  {
									 	  Agent.speed = MoveSpeed;
									  }
									  DamageGain = 0;
						  			  break;

						// Effect "212" adds a percentage of the damage taken to ItemDamageBuff,
						// which builds up from turn to turn. For example, 40 damage at 25 percent
						// adds 10.
						case "212"	: ItemDamageBuff += Mathf.RoundToInt(DamageGain * Accessory.EquipBasicEffect[1].Value * 0.01f);
					 				  DamageGain = 0;
						  			  break;
					}
				}
				SpecialCheck = true;
			}

			// Only one slot acts per frame. Slot 1 starts on the first frame after slot 0's action
			// has returned 0.
			if(TurnBehaviour[0] != 0) //첫번째 행동
			{
				// Carving is off while the unit acts and turned back on at turn close, when it
				// stands still.
				Obstacle.carving = false;
				AttackArea[1].UpdateArea(); //첫번째 공격방향을 지정해 줄 때, 전 벡터값을 초기화하지 않아 벡터값이 쌓여있는 예외 상황 방지
				
				switch(TurnBehaviour[0])
				{
					case 1 : AttackArea[0].gameObject.SetActive(false);
							 TurnBehaviour[0] = Attack_Action(1, 1);
							 break;

					case 2 : TurnBehaviour[0] = Attack_Action(2, 1);
							 break;

					// While moving, the pending second aim's line is redrawn from the move
					// destination, and the second supply line follows its target.
					case 3 : TurnBehaviour[0] = Move_Action(1);
							 if(TurnBehaviour[1] == 2)
							 {
								 AimingTarget_Circle[1].position = AimTarget[1].position;
								 LineRenderer line = AimingTarget_Circle[1].GetComponent<LineRenderer>();
								 line.SetVertexCount(2);
								 line.SetPosition(0, MoveTarget[0]);
								 line.SetPosition(1, AimTarget[1].position);
							 }
							 if(SupplyTarget[1] != null)
							 {
								  SupplyTarget_Circle[1].position = SupplyTarget[1].position;
								  LineRenderer line = SupplyTarget_Circle[1].GetComponent<LineRenderer>();
								  line.SetPosition(0, this.transform.position);
								  line.SetPosition(1, SupplyTarget[1].position);
							 }
							 break;

					case 4 : 
						// The reload sound plays only on the first frame, while Timer is still 0.
						// Timer then counts up to the weapon's ReloadTime.
						if(Timer == 0)
						{
							Ingame_Sound_Manager.Audio_Play(anim.gameObject.GetComponent<AudioSource>(), ReloadSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
						}
							 Timer += Time.deltaTime;

							 UnitUI.transform.FindChild("INGAME_EFFECT_TEXT_03").GetComponent<UILabel>().enabled = true;

							 // If the slot's reload weapon differs from the held one, the held
							 // weapon is switched first, through a WeaponChange call on the other
							 // weapon.
							 if(SelectWeapon != TurnReloadWeapon[0])
							 {
								 if(SelectWeapon == 1)
							 	 {
							 		 SubWeapon.WeaponChange(AimScript);
							 	 }
							 	 else if(SelectWeapon == 0)
							 	 {
							 		 MainWeapon.WeaponChange(AimScript);
							 	 }

							 	 SelectWeapon = TurnReloadWeapon[0];
							 }

							 if(SelectWeapon == 0 && Timer >= SubWeapon.ReloadTime)
							 {
								 // Sub weapon reloads normally cost nothing from reserve. For
								 // Index[5] '2' they draw from RemainMaxMagazine: 12 target, 4
								 // loaded and 5 in reserve gives 9 loaded and 0 in reserve.
								 int temp = SubWeaponReloadBullet - SubWeapon.Magazine;
								 if(Index[5] == '2')
								 {
									if(SubWeapon.RemainMaxMagazine >= temp)
									{
										SubWeapon.Magazine += temp;
										SubWeapon.RemainMaxMagazine -= temp;
									}
									else
									{
										SubWeapon.Magazine += SubWeapon.RemainMaxMagazine;
										SubWeapon.RemainMaxMagazine = 0;
									}
								 }
								 else
								 {
								 	SubWeapon.Magazine += temp;
								 }

								 UnitUI.transform.FindChild("INGAME_EFFECT_TEXT_03").GetComponent<UILabel>().enabled = false;

								 Timer = 0;
								 TurnBehaviour[0] = 0;
							 }
							 else if(SelectWeapon == 1 && Timer >= MainWeapon.ReloadTime)
							 {
								 // Main weapon reloads draw from RemainMaxMagazine and take only
								 // what is left if it holds too little. For example, a need of 8
								 // with 3 in reserve adds 3.
								 int temp = MainWeaponReloadBullet - MainWeapon.Magazine;
								 if(MainWeapon.RemainMaxMagazine >= temp)
								 {
								 	MainWeapon.Magazine += temp;
									 // In the level named "10005101N", the main weapon reserve is
									 // not reduced by a full reload.
									 if(Application.loadedLevelName != "10005101N")
									 {
								 		MainWeapon.RemainMaxMagazine -= temp;
									 }
								 }
								 else
								 {
								 	MainWeapon.Magazine += MainWeapon.RemainMaxMagazine;
								 	MainWeapon.RemainMaxMagazine = 0;
								 }

								 UnitUI.transform.FindChild("INGAME_EFFECT_TEXT_03").GetComponent<UILabel>().enabled = false;

								 Timer = 0;
								 TurnBehaviour[0] = 0;
							 }
							 break;
					
					// The supply lines are updated to follow their targets before each
					// SupplyAction frame.
					case 5 : if(SupplyTarget[0] != null)
							 {
							  	SupplyTarget_Circle[0].position = SupplyTarget[0].position;
							  	LineRenderer line = SupplyTarget_Circle[0].GetComponent<LineRenderer>();
							  	line.SetPosition(1, SupplyTarget[0].position);
						 	 }
						 	 if(SupplyTarget[1] != null)
						 	 {
							  	SupplyTarget_Circle[1].position = SupplyTarget[1].position;
							  	LineRenderer line = SupplyTarget_Circle[1].GetComponent<LineRenderer>();
							  	line.SetPosition(1, SupplyTarget[1].position);
						 	 }
							 TurnBehaviour[0] = SupplyAction(1);
							 break;
				}
			}
			else if(TurnBehaviour[1] != 0) //인게임에서는 0으로 초기화 되어있어 arr[1], 즉 두번째 항목으로 넘어감.
			{
				switch(TurnBehaviour[1])
				{
					case 1 : AttackArea[1].gameObject.SetActive(false);
							 TurnBehaviour[1] = Attack_Action(1, 2);
							 break;
					
					case 2 : TurnBehaviour[1] = Attack_Action(2, 2);
							 break;

					case 3 : TurnBehaviour[1] = Move_Action(2);
							 break;

					case 4 : 
						if(Timer == 0)
						{
							Ingame_Sound_Manager.Audio_Play(anim.gameObject.GetComponent<AudioSource>(), ReloadSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
						}
							 Timer += Time.deltaTime;
							 
							 UnitUI.transform.FindChild("INGAME_EFFECT_TEXT_03").gameObject.SetActive(true);

							 if(SelectWeapon != TurnReloadWeapon[1])
							 {
								 if(SelectWeapon == 1)
							 	 {
							 		 SubWeapon.WeaponChange(AimScript);
							 	 }
							 	 else if(SelectWeapon == 0)
							 	 {
							 		 MainWeapon.WeaponChange(AimScript);
							 	 }

							 	 SelectWeapon = TurnReloadWeapon[1];
							 }

							 if(SelectWeapon == 0 && Timer >= SubWeapon.ReloadTime)
							 {
								 int temp = SubWeaponReloadBullet - SubWeapon.Magazine;
								 if(Index[5] == '2')
								 {
									if(SubWeapon.RemainMaxMagazine >= temp)
									{
										SubWeapon.Magazine += temp;
										SubWeapon.RemainMaxMagazine -= temp;
									}
									else
									{
										SubWeapon.Magazine += SubWeapon.RemainMaxMagazine;
										SubWeapon.RemainMaxMagazine = 0;
									}
								 }
								 else
								 {
								 	SubWeapon.Magazine += temp;
								 }

								 UnitUI.transform.FindChild("INGAME_EFFECT_TEXT_03").gameObject.SetActive(false);
								
								 Timer = 0;
								 TurnBehaviour[1] = 0;
							 }
							 else if(SelectWeapon == 1 && Timer >= MainWeapon.ReloadTime)
							 {
								 int temp = MainWeaponReloadBullet - MainWeapon.Magazine;
								 if(MainWeapon.RemainMaxMagazine >= temp)
								 {
									MainWeapon.Magazine += temp;
								 	if(Application.loadedLevelName != "10005101N")
									 {
								 		MainWeapon.RemainMaxMagazine -= temp;
									 }
								 }
								 else
								 {
								 	MainWeapon.Magazine += MainWeapon.RemainMaxMagazine;
								 	MainWeapon.RemainMaxMagazine = 0;
								 }

								 UnitUI.transform.FindChild("INGAME_EFFECT_TEXT_03").gameObject.SetActive(false);
								
								 Timer = 0;
								 TurnBehaviour[1] = 0;
							 }
							 break;

					case 5 : if(SupplyTarget[1] != null)
							 {
							  	SupplyTarget_Circle[1].position = SupplyTarget[1].position;
							  	LineRenderer line = SupplyTarget_Circle[1].GetComponent<LineRenderer>();
							  	line.SetPosition(1, SupplyTarget[1].position);
						 	 }
							 TurnBehaviour[1] = SupplyAction(2);
							 break;

					// Code 9 clears itself on its first frame, so it only adds one frame before
					// the turn closes.
					case 9 : TurnBehaviour[1] = 0;
							 break;

	//9는 더미다.
				}
			}
			else //플레이어의 배열 순서에 영향을 받음 0이 끝났으면 1로 넘어가서 이 부분에서 계산하기 때문이다.
			{
				// Turn close runs on the first frame both slots are 0. It re-enables carving,
				// clamps statuses, ends the turn, counts it, and clears every plan field for the
				// next turn.
				Obstacle.carving = true;
				
				// Statuses above their thresholds are clamped, so the threshold is the highest
				// stored value.
				if(PanicStatus > PanicMaxStatus)
				{
					PanicStatus = PanicMaxStatus;
				}
				if(FractureStatus > FractureMaxStatus)
				{
					FractureStatus = FractureMaxStatus;
				}
				if(BleedStatus > BleedMaxStatus)
				{
					BleedStatus = BleedMaxStatus;
				}
				
				TurnEnd = true;
				IngameMng.TurnEndUnit++;
				SpecialCheck = false;
				
				// The plan vectors and targets are reset to their empty values of zero or null,
				// which the input modes read as an unset slot.
				MoveTarget[0] = MoveTarget[1] = SupplyVec3[0] = SupplyVec3[1] = Vector3.zero;
				AttackBullet[0] = AttackBullet[1] = 0;
				AimTarget[0] = AimTarget[1] = SupplyTarget[0] = SupplyTarget[1] = null;
				
				BreakUpdate(); //출혈 상태에서 데미지가 0라서 출혈 체크가 다음 번 턴에 누락되는 문제 방지차 이 위치에 삽입.
				
				// Bleed damage is queued into Damage and applied by the damage step on a later
				// frame.
				if(DotDamage != 0)
				{
					Damage = Mathf.RoundToInt(DotDamage);
				}
				
				// Each break counts down one turn close at a time. When it reaches 0 the debuffs
				// are lifted and the status restarts at half its threshold: a threshold of 7 gives
				// round(3.5), which is 4.
				if(PanicCheck > 0)
				{
					PanicCheck--;
					if(PanicCheck == 0)
					{
						ButtonMng.UnitTray[SlotNum].transform.FindChild("PanicIcon").GetComponent<UISprite>().color = Color.gray;
						if(MainWeapon != null) //넥사크로만 서브무장이 없으므로 추가처리 필요.
						{
							MainWeaponAngleDebuff = 0;
						}
						SubWeaponAngleDebuff = 0;
						PanicStatus = Mathf.RoundToInt(PanicMaxStatus * 0.5f);
					}
				}
				
				if(FractureCheck > 0)
				{
					FractureCheck--;
					if(FractureCheck == 0)
					{
						ButtonMng.UnitTray[SlotNum].transform.FindChild("FractureIcon").GetComponent<UISprite>().color = Color.gray;
						// Lifting the fracture adds the rounded DodgeDebuff back to DefaultDodge
						// and clears both fracture debuffs.
						DefaultDodge += Mathf.RoundToInt(DodgeDebuff);
						MoveSpeedDebuff = DodgeDebuff = 0;
						FractureStatus = Mathf.RoundToInt(FractureMaxStatus * 0.5f);
					}
				}
				
				if(BleedCheck > 0)
				{
					BleedCheck--;
					if(BleedCheck == 0)
					{
						ButtonMng.UnitTray[SlotNum].transform.FindChild("BleedIcon").GetComponent<UISprite>().color = Color.gray;
						DotDamage = 0;
						BleedStatus = Mathf.RoundToInt(BleedMaxStatus * 0.5f);
					}
				}
				
				// Undoes the active skills applied at the start of this turn.
				for(int i = 0; i < SkillScript.UnitSkillList.Count; i++)
				{
				SkillScript.ActiveSkillRevert(SkillScript.UnitSkillList[i]);
				}
			}
		}
	}
	/// <summary>
	/// Called at turn close, before the countdowns. A break triggers when its status has reached
	/// the threshold and it is not already running. Its counter is set to 2 and drops to 1 in the
	/// same close, so it runs until the next close. A bleed therefore deals two ticks.
	/// </summary>
	void BreakUpdate()
	{
		// Panic sets an aim-angle debuff of half the current angle on each weapon. For example, 40
		// degrees gives a debuff of 20.
		if(PanicCheck == 0 && PanicStatus >= PanicMaxStatus)
		{
			if(MainWeapon != null) //넥사크로만 서브무장이 없으므로 추가처리 필요.
			{
				MainWeaponAngleDebuff = MainWeapon.CurrentAngle * 0.5f;
			}
			
			SubWeaponAngleDebuff = SubWeapon.CurrentAngle * 0.5f;
			
			UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add(XmlSaveLoad.XmlScript.StringConvert("Resource_String_Game", "INGAME_EFFECT_BREAK_TEXT_01") + "!!", Color.red, 0);
			
			ButtonMng.UnitTray[SlotNum].transform.FindChild("PanicIcon").GetComponent<UISprite>().color = Color.white;
			PanicCheck = 2;
		}
		
		if(FractureCheck == 0 && FractureStatus >= FractureMaxStatus)
		{
			// Fracture halves the agent's current speed through MoveSpeedDebuff, which Update
			// subtracts each frame. For example, speed 6 gives a debuff of 3.
			MoveSpeedDebuff = Agent.speed * 0.5f;
			DodgeDebuff = (DefaultDodge + DodgeBuff) * 0.3f;
			
			UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add(XmlSaveLoad.XmlScript.StringConvert("Resource_String_Game", "INGAME_EFFECT_BREAK_TEXT_02") + "!!", Color.red, 0);
			DefaultDodge = DefaultDodge + DodgeBuff - Mathf.RoundToInt(DodgeDebuff);
			
			ButtonMng.UnitTray[SlotNum].transform.FindChild("FractureIcon").GetComponent<UISprite>().color = Color.white;
			FractureCheck = 2;
		}
		
		// Bleed sets a fixed DotDamage of 20, which turn close puts into Damage on each close
		// while it lasts.
		if(BleedCheck == 0 && BleedStatus >= BleedMaxStatus)
		{
			DotDamage = 20;
			
			UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add(XmlSaveLoad.XmlScript.StringConvert("Resource_String_Game", "INGAME_EFFECT_BREAK_TEXT_03") + "!!", Color.red, 0);
			
			ButtonMng.UnitTray[SlotNum].transform.FindChild("BleedIcon").GetComponent<UISprite>().color = Color.white;
			BleedCheck = 2;
		}
	}
	/// <summary>
	/// Builds the move previews. Sequence 1 paths from the unit to the first leg, then from that
	/// leg's end to the second leg. Sequence 2 paths only the second leg. Each line is drawn at the
	/// unit's height, and MoveTarget is written only when a path is found.
	/// </summary>
	void Move_Setting(int sequence, Transform turn_1, Transform turn_2, Vector3 tempvec1, Vector3 tempvec2)
	{
		Vector3 TempVector1 = tempvec1;
		Vector3 TempVector2 = tempvec2;
		//0~2번 까지의 번호 -> 이 다음 시퀀스
		if(sequence == 1)
		{
			// The area mask of -1 lets CalculatePath use every navmesh area. The first leg's
			// target is the path's last corner, which can differ from the clicked point.
			if(TempVector1 != Vector3.zero)
			{
				NavMeshPath path = new NavMeshPath();
				
				if(NavMesh.CalculatePath(this.transform.position, TempVector1, -1, path))
				{
					if(path.corners.Length >= 2)//2 이상이 되어야 제대로된 경로를 제공 하는 것, 1은 누른 곳만 지점으로 지정해줌,0은 경로가 안나옴.
					{
						MoveLine[0].SetVertexCount(path.corners.Length);
						MoveLine[0].SetPosition(0, this.transform.position);//시작점은 일의 자리부터 지정하는 것이 리뉴얼 이전과는 다른 점이다.(재계산 시점이 다른 곳이 벡터 값을 참조하지 않기 때문)
					
						// The unit's own position is always line point 0, and points 1 onward come
						// from the path corners.
						MoveTarget[0] = path.corners[path.corners.Length - 1];
						MoveObject[0].transform.position = new Vector3(MoveTarget[0].x, this.transform.position.y, MoveTarget[0].z);
					
						for(int i = 1; i < path.corners.Length; i++) //반복식
						{
							MoveLine[0].SetPosition(i, new Vector3(path.corners[i].x, this.transform.position.y, path.corners[i].z));
						}
					}
				}
				else
				{
					// With no path, the first leg is cleared and its marker is parked at y = 100.
					// A path with fewer than two corners leaves the previous preview as it was.
					MoveTarget[0] = Vector3.zero;
					MoveObject[0].transform.position = new Vector3(0, 100, 0);
					MoveLine[0].SetVertexCount(0);
				}
			}
			
			// The second leg is previewed only when the first leg has a valid target. Otherwise it
			// is cleared.
			if(TempVector1 != Vector3.zero && TempVector2 != Vector3.zero && MoveTarget[0] != Vector3.zero)
			{
				NavMeshPath path = new NavMeshPath();
				
				MoveLine[1].SetVertexCount(1);
				MoveLine[1].SetPosition(0, this.MoveObject[0].transform.position);
				if(NavMesh.CalculatePath(MoveTarget[0], TempVector2, -1, path))
				{
					if(path.corners.Length >= 2)
					{
						MoveLine[1].SetVertexCount(path.corners.Length);
						T2_MovePath = new Vector3[path.corners.Length];
							 
						T2_MovePath[0] = MoveTarget[0];
							 
						MoveTarget[1] = path.corners[path.corners.Length - 1];
						MoveObject[1].transform.position = new Vector3(MoveTarget[1].x, this.transform.position.y, MoveTarget[1].z);
					
						for(int i = 1; i < path.corners.Length; i++)
						{
							T2_MovePath[i] = new Vector3(path.corners[i].x, this.transform.position.y, path.corners[i].z);
							MoveLine[1].SetPosition(i, T2_MovePath[i]);
						}
					}
				}
				else
				{
					MoveTarget[1] = Vector3.zero;
					MoveObject[1].transform.position = new Vector3(0, 100, 0);
					MoveLine[1].SetVertexCount(0);
				}
			}
			else
			{
				MoveTarget[1] = Vector3.zero;
				MoveObject[1].transform.position = new Vector3(0, 100, 0);
				MoveLine[1].SetVertexCount(0);
			}
		}
		else if(sequence == 2)
		{
			// Sequence 2 ignores the passed second target and clamps the cursor to MoveDistance.
			// It measures from the first leg's end if one exists, otherwise from the unit.
			if(MoveTarget[0] != Vector3.zero)
			{
				float temp = Vector3.Distance(IngameMng.hit.point, MoveTarget[0]);
				
				if(temp < MoveDistance)
				{
					TempVector2 = IngameMng.hit.point;
				}
				else
				{
					TempVector2 = MoveTarget[0] + Vector3.Normalize(IngameMng.hit.point - MoveTarget[0]) * MoveDistance;
				}
				
				if(TempVector2 != Vector3.zero)
				{
					NavMeshPath path = new NavMeshPath();
				
					if(NavMesh.CalculatePath(MoveTarget[0], TempVector2, -1, path))
					{
						if(path.corners.Length >= 2)
						{
							MoveLine[1].SetVertexCount(path.corners.Length);
							T2_MovePath = new Vector3[path.corners.Length];
							MoveLine[1].SetPosition(0, this.MoveObject[0].transform.position);
						 
							T2_MovePath[0] = MoveTarget[0];
						 
							for(int i = 1; i < path.corners.Length; i++)
							{
								T2_MovePath[i] = new Vector3(path.corners[i].x, this.transform.position.y, path.corners[i].z);
								MoveLine[1].SetPosition(i, T2_MovePath[i]);
							}
						}
					
						// Unlike sequence 1, MoveTarget[1] here is the clamped point rather than
						// the path's last corner.
						MoveTarget[1] = TempVector2;
						MoveObject[1].transform.position = new Vector3(MoveTarget[1].x, this.transform.position.y, MoveTarget[1].z);
					}
				}
			}
			else
			{
				float temp = Vector3.Distance(IngameMng.hit.point, this.transform.position);
				
				if(temp < MoveDistance)
				{
					TempVector2 = IngameMng.hit.point;
				}
				else
				{
					TempVector2 = this.transform.position + Vector3.Normalize(IngameMng.hit.point - this.transform.position) * MoveDistance;
				}
				
				if(TempVector2 != Vector3.zero)
				{
				NavMeshPath path = new NavMeshPath();
					
					if(NavMesh.CalculatePath(this.transform.position, TempVector2, -1, path))
					{
						if(path.corners.Length >= 2)
						{
							MoveLine[1].SetVertexCount(path.corners.Length);
							T2_MovePath = new Vector3[path.corners.Length];
							MoveLine[1].SetPosition(0, this.transform.position);
						 
							T2_MovePath[0] = this.transform.position;
						 
							for(int i = 1; i < path.corners.Length; i++)
							{
								T2_MovePath[i] = new Vector3(path.corners[i].x, this.transform.position.y, path.corners[i].z);
								MoveLine[1].SetPosition(i, T2_MovePath[i]);
							}
						}
					
						MoveTarget[1] = TempVector2;
						MoveObject[1].transform.position = new Vector3(MoveTarget[1].x, this.transform.position.y, MoveTarget[1].z);
					}
				}
			}
		}
	}
	/// <summary>
	/// Returns 3 while moving and 0 on arrival or stop. The argument is the slot number (1 or 2),
	/// so turn - 1 indexes the slot's arrays.
	/// </summary>
	int Move_Action(int turn)
	{
		Timer += Time.deltaTime;
		
		// The obstacle is switched off and the agent on while moving. Both are reversed when the
		// move ends, so the unit carves only while it stands.
		Obstacle.enabled = false;
		Agent.enabled = true;
		
		if(Index == "2000103")
		{
			SkillScript.SkillActive(SkillScript.UnitSkillList[3]);
		}
		
		// For the first half second the method only records the position, so the speed estimate
		// starts from a settled value.
		if(Timer >= 0.5f)
		{
			if(turn == 0 && TurnBehaviour[1] == 5)
			{
				SupplyTarget_Circle[1].GetComponent<LineRenderer>().SetPosition(1, this.transform.position);
			}

			// Each enemy waypoint the unit comes within that waypoint's check distance of is
			// disabled.
			for(int i = 0; i < IngameMng.EnemyScript.WayPoint.Count; i++)
			{
				if(Vector3.Distance(IngameMng.EnemyScript.WayPoint[i].position, this.transform.position) < IngameMng.EnemyScript.WayPointCheckDistance[i])
				{
					IngameMng.EnemyScript.WayPointDisabled(IngameMng.EnemyScript.WayPoint[i]);
				}
			}
			
			Vector3 curPosition = this.transform.position;
			
			// Speed is estimated from movement per frame. For example, 0.2 units in a 0.02 s frame
			// gives 10 units per second.
			float distance = Vector3.Distance(lastposition, curPosition);
			lastposition = curPosition;// velocity check
			float agentVelocity = Mathf.Abs(distance) / Time.deltaTime;
			
			if(Index != "2000121")
			{
				anim.SetBool("Run", true);
			}
			
			// The destination is set every frame, and the preview line is redrawn from the agent's
			// live path.
			Agent.destination = MoveTarget[turn - 1];
			
			if(Agent.path.corners.Length >= 2)
			{
				for(int i = 1; i < Agent.path.corners.Length; i++)
				{
					if(i <= Agent.path.corners.Length - 1)
					{
						MoveLine[turn - 1].SetVertexCount(Agent.path.corners.Length);
						MoveLine[turn - 1].SetPosition(0, this.transform.position);//시작점은 일의 자리부터 지정하는 것이 리뉴얼 이전과는 다른 점이다.(재계산 시점이 다른 곳이 벡터 값을 참조하지 않기 때문)
						MoveLine[turn - 1].SetPosition(i, Agent.path.corners[i]);
					}
				}
			}
			
			// The stall check is armed only after the unit has once reached 0.5 units per second,
			// so a slow start is not taken for a stop.
			if(!velocity_check && agentVelocity >= 0.5f)
			{
				velocity_check = true;
			}
			
			// && binds tighter than ||, so the move ends when the unit is within 0.5 of the
			// target, or when it slows to 0.5 or less after having been armed.
			if((Vector3.Distance(this.transform.position, MoveTarget[turn - 1]) <= 0.5f) || velocity_check && agentVelocity <= 0.5f)
			{
				// When the first leg ends with no second leg planned, the spare second marker is
				// also parked at y = 100.
				if(turn == 1 && MoveTarget[turn] == Vector3.zero)
				{
					MoveObject[turn].transform.position = new Vector3(0, 100, 0);
				}
				
				velocity_check = Agent.enabled = false;
				Obstacle.enabled = true;
				
				MoveObject[turn - 1].transform.position = new Vector3(0, 100, 0);
				MoveLine[turn - 1].SetVertexCount(0);
				MoveTarget[turn - 1] = Vector3.zero;
				
				if(Index != "2000121")
				{
					anim.SetBool("Run", false);
				}
				
				Timer = 0;
				
				if(Index == "2000103")
				{
					SkillScript.SkillDeActive(SkillScript.UnitSkillList[3]);
				}
				
				return 0;
			}
		}
		else
		{
			// During the warm-up this keeps lastposition current, so the first real speed reading
			// covers a single frame.
			lastposition = this.transform.position;
		}
		
		return 3;
	}
	/// <summary>
	/// Places the direction helper 5.5 above the unit, or above the first move's destination for
	/// slot 2. It turns the helper toward the cursor on the horizontal plane and copies that
	/// rotation to the attack area, which sits 0.2 above the ground.
	/// </summary>
	void Attack_Setting(int turn)
	{
		if(turn == 2)
		{
			if(MoveTarget[0] != Vector3.zero)
			{
				AttackObject[1].transform.position = new Vector3(MoveTarget[0].x, 5.5f, MoveTarget[0].z);
				AttackObject[1].transform.LookAt(new Vector3(IngameMng.hit.point.x, AttackObject[1].transform.position.y, IngameMng.hit.point.z));
				AttackArea[1].transform.position = MoveTarget[0] + new Vector3(0.0f, 0.2f, 0.0f);
				AttackArea[1].transform.rotation = AttackObject[1].transform.rotation;
				AttackArea[1].UpdateArea();
			}
			else
			{
				AttackObject[1].transform.position = this.transform.position + new Vector3(0, 5.5f, 0);
				AttackObject[1].transform.LookAt(new Vector3(IngameMng.hit.point.x, AttackObject[1].transform.position.y, IngameMng.hit.point.z));
				AttackArea[1].transform.position = this.transform.position + new Vector3(0.0f, 0.2f, 0.0f);
				AttackArea[1].transform.rotation = AttackObject[1].transform.rotation;
				AttackArea[1].UpdateArea();
			}
		}
		else if(turn == 1)
		{
			AttackObject[0].transform.position = this.transform.position + new Vector3(0, 5.5f, 0);
			AttackObject[0].transform.LookAt(new Vector3(IngameMng.hit.point.x, AttackObject[0].transform.position.y, IngameMng.hit.point.z));
			AttackArea[0].transform.position = this.transform.position + new Vector3(0.0f, 0.2f, 0.0f);
			AttackArea[0].transform.rotation = AttackObject[0].transform.rotation;
			AttackArea[0].UpdateArea();
		}
	}
	/// <summary>
	/// Returns behaviour while the attack runs and 0 once the weapon's WeaponAttack returns true.
	/// The turn argument is the slot number (1 or 2).
	/// </summary>
	int Attack_Action(int behaviour, int turn) // 1 : 방향 공격 / 2 : 에이밍 공격
	{
		// Any attack ends invisibility first, with the same steps as the timed expiry in Update.
		if(InvisibleCheck)
		{
			SkillScript.SkillDeActive(SkillScript.UnitSkillList[1]);
			SkillScript.SkillDeActive(SkillScript.UnitSkillList[2]);
			
			InvisibleTimer = 0;
			
			this.transform.FindChild("Ghost").GetComponent<Renderer>().material.SetFloat("_SliceAmount", 0);
			this.transform.FindChild("Cloaking").GetComponent<ParticleSystem>().Play();
			
			InvisibleCheck = false;
		}
		
		if(behaviour == 1)
		{
			// If the planned weapon is not the held one, the held weapon is switched before
			// firing. SelectWeapon is updated here, so later reloads and the HUD see the change.
			if(AttackWeaponNum[turn - 1] == 0)
			{
				if(AttackWeaponNum[turn - 1] != SelectWeapon)
				{
					SelectWeapon = AttackWeaponNum[turn - 1];
					SubWeapon.WeaponChange(AimScript);
				}

				// The unit is turned to the chosen direction, and AimTarget is set to the weapon's
				// Distance along that direction.
				this.transform.rotation = AttackObject[turn-1].transform.rotation;

				// Finishing sets the helper's rotation back to identity, the value the input code
				// reads as no direction chosen.
				if(SubWeapon.WeaponAttack(AimScript, this, AttackBullet[turn - 1], IngameMng))
				{
					AttackObject[turn-1].transform.rotation = Quaternion.identity;
					return 0;
				}
				AimScript.AimTarget = AttackObject[turn-1].transform.position + AttackObject[turn-1].transform.forward * SubWeapon.Distance;
			}
			else if(AttackWeaponNum[turn - 1] == 1)
			{
				if(AttackWeaponNum[turn - 1] != SelectWeapon)
				{
					SelectWeapon = AttackWeaponNum[turn - 1];
					MainWeapon.WeaponChange(AimScript);
				}

				this.transform.rotation = AttackObject[turn-1].transform.rotation;

				if(MainWeapon.WeaponAttack(AimScript, this, AttackBullet[turn - 1], IngameMng))
				{					
					AttackObject[turn-1].transform.rotation = Quaternion.identity;
					return 0;
				}
				AimScript.AimTarget = AttackObject[turn-1].transform.position + AttackObject[turn-1].transform.forward * MainWeapon.Distance;
			}
		}
		else if(behaviour == 2)
		{
			// Unit "2000103" activates skill 3 while aiming. It is deactivated when the attack
			// finishes, as Move_Action does for moves.
			if(Index == "2000103")
			{
				SkillScript.SkillActive(SkillScript.UnitSkillList[3]);
			}
			
			// The second aim line is redrawn from the unit's current position every frame, so it
			// follows after a first-slot move.
			if(AimTarget[1] != null)
			{
				AimingTarget_Circle[1].position = AimTarget[1].position;
				LineRenderer line = AimingTarget_Circle[1].GetComponent<LineRenderer>();
				line.SetVertexCount(2);
				line.SetPosition(0, this.transform.position);
				line.SetPosition(1, AimTarget[1].position);
			}
			
			LineRenderer Line = AimingTarget_Circle[turn - 1].GetComponent<LineRenderer>();
			
			if(AttackWeaponNum[turn - 1] == 0)
			{
				if(AttackWeaponNum[turn - 1] != SelectWeapon)
				{
					SelectWeapon = AttackWeaponNum[turn - 1];
					SubWeapon.WeaponChange(AimScript);
				}

				// The unit turns to face the target on the horizontal plane. AimTarget[turn - 1]
				// must be set for every aim attack.
				this.transform.LookAt(new Vector3(AimTarget[turn-1].position.x, this.transform.position.y, AimTarget[turn-1].position.z));
				
				if(SubWeapon.WeaponAttack(AimScript, this, AttackBullet[turn - 1], IngameMng))
				{
					AimingTarget_Circle[turn - 1].position = new Vector3(0, 100, 0);
					
					Line.SetPosition(0, new Vector3(0, 100, 0));
					Line.SetPosition(1, new Vector3(0, 100, 0));
					
					AttackObject[turn-1].transform.rotation = Quaternion.identity;
					
					if(Index == "2000103")
					{
						SkillScript.SkillDeActive(SkillScript.UnitSkillList[3]);
					}
					
					return 0;
				}
				AimingTarget_Circle[turn - 1].position = AimTarget[turn-1].position;
				
				Line.SetPosition(0, this.transform.position);
				Line.SetPosition(1, AimTarget[turn - 1].position);
				
				// The aim point is the weapon's Distance straight ahead at a height of 5.5, not
				// the target's own position.
				Vector3 temp = this.transform.position + this.transform.forward * SubWeapon.Distance;
				
				AimScript.AimTarget = new Vector3(temp.x, 5.5f, temp.z);
			}
			else if(AttackWeaponNum[turn - 1] == 1)
			{
				if(AttackWeaponNum[turn - 1] != SelectWeapon)
				{
					SelectWeapon = AttackWeaponNum[turn - 1];
					MainWeapon.WeaponChange(AimScript);
				}

				this.transform.LookAt(new Vector3(AimTarget[turn-1].position.x, this.transform.position.y, AimTarget[turn-1].position.z));
				
				if(MainWeapon.WeaponAttack(AimScript, this, AttackBullet[turn - 1], IngameMng))
				{
					AimingTarget_Circle[turn - 1].position = new Vector3(0, 100, 0);
					
					Line.SetPosition(0, new Vector3(0, 100, 0));
					Line.SetPosition(1, new Vector3(0, 100, 0));
					
					AttackObject[turn-1].transform.rotation = Quaternion.identity;
					
					if(Index == "2000103")
					{
						SkillScript.SkillDeActive(SkillScript.UnitSkillList[3]);
					}
					
					return 0;
				}
				AimingTarget_Circle[turn - 1].position = AimTarget[turn-1].position;
				
				Line.SetPosition(0, this.transform.position);
				Line.SetPosition(1, AimTarget[turn - 1].position);
				Vector3 temp = this.transform.position + this.transform.forward * MainWeapon.Distance;
				
				AimScript.AimTarget = new Vector3(temp.x, 5.5f, temp.z);
			}
			
			// When the target's Enemy_Unit component has been disabled, the aim marker and line
			// are parked at y = 100 while the attack keeps running.
			if(AimTarget[turn - 1].GetComponent<Enemy_Unit>() != null && !AimTarget[turn - 1].GetComponent<Enemy_Unit>().enabled)
			{
				AimingTarget_Circle[turn - 1].position = new Vector3(0, 100, 0);
					
				Line.SetPosition(0, new Vector3(0, 100, 0));
				Line.SetPosition(1, new Vector3(0, 100, 0));
			}
		}
		
		return behaviour;
	}
	
	/// <summary>
	/// Returns 5 until the supply finishes, then 0. Timer advances at the very end, so work guarded
	/// by Timer == 0 runs on the first frame only. The item's effect fires once, and the wind-down
	/// finishes 1.5 s after EquipCurrentAimtime.
	/// </summary>
	int SupplyAction(int turn)
	{
		// The held weapon model is hidden for the use. Each branch ends by calling WeaponChange on
		// the held weapon.
		if(Timer == 0)
		{
			if(SelectWeapon == 0)
			{
				AimScript.SubWeaponObject.SetActive(false);
			}
			else if(SelectWeapon == 1)
			{
				AimScript.MainWeaponObject.SetActive(false);
			}
		}
		
		// Items "1000501" and "1000503" are thrown explosives. A C4 or FragGrenade prefab is
		// spawned 0.3 s after the aim time and flies from 5.5 above the unit to SupplyVec3.
		if(Supply.EquipIndex == "1000501" || Supply.EquipIndex == "1000503")
		{
			this.transform.LookAt(SupplyVec3[turn - 1]);
			
			if(Timer == 0)
			{
				anim.SetTrigger("ThrowTrigger");
				AimScript.Throw = true;
			}
			
			if(!SupplyIns && Timer >= Supply.EquipCurrentAimtime + 0.3f)
			{
				GameObject bullet = null;
				if(Supply.EquipIndex == "1000501")
				{
					bullet = Resources.Load("Prefab/InGame/C4") as GameObject;
				}
				else if(Supply.EquipIndex == "1000503")
				{
					bullet = Resources.Load("Prefab/InGame/FragGrenade") as GameObject;
				}
				Mine C4 = (Instantiate(bullet, anim.transform.position + new Vector3(0, 5.5f, 0), Quaternion.identity) as GameObject).GetComponent<Mine>();
				
				// p_interval is chosen from how far the throw is as a share of max range. For
				// example, 12 of 20 gives 0.6, which falls in the middle band and gives 0.037.
				float temp = Vector3.Distance(anim.transform.position, SupplyVec3[turn - 1]) / Supply.EquipDistance;
				if(temp < 0.33f)
				{
					C4.p_interval = 0.057f;
				}
				else if(temp < 0.66f)
				{
					C4.p_interval = 0.037f;
				}
				else
				{
					C4.p_interval = 0.017f;
				}
				C4.ObjIndex = Supply.EquipIndex;
				C4.Damage = Supply.EquipDamage;
				C4.Distance = Supply.EquipExplosionDistance;
				C4.FireOnSound = Supply.FireOnSound;
				C4.StartVec3 = this.transform.position + new Vector3(0, 5.5f, 0);
				C4.TargetVec3 = SupplyVec3[turn - 1];
				C4.InsUnit = SlotNum;
				SupplyIns = true;
			}
			else if(SupplyIns && Timer >= Supply.EquipCurrentAimtime + 1.5f)
			{
				// The wind-down switches the weapon back, hides the ground marker and resets Timer
				// and SupplyIns for the next action.
				if(SelectWeapon == 0)
				{
					SubWeapon.WeaponChange(AimScript);
				}
				else if(SelectWeapon == 1)
				{
					MainWeapon.WeaponChange(AimScript);
				}
				SupplyObject[turn - 1].transform.position = new Vector3(0, 100, 0);
				SupplyObject[turn - 1].SetActive(false);
				
				Timer = 0;
				AimScript.Throw = SupplyIns = false;
				return 0;
			}
		}
		else if(Supply.EquipIndex == "1000505" || Supply.EquipIndex == "1000506" || Supply.EquipIndex == "1000508")
		{
			// Items "1000505", "1000506" and "1000508" are effect grenades. They spawn 0.5 s after
			// the aim time and carry the whole Supply record.
			this.transform.LookAt(SupplyVec3[turn - 1]);
			
			if(Timer == 0)
			{
				anim.SetTrigger("ThrowTrigger");
				AimScript.Throw = true;
			}
			
			if(!SupplyIns && Timer >= Supply.EquipCurrentAimtime + 0.5f)
			{
				GameObject bullet = null;
				if(Supply.EquipIndex == "1000505")
				{
					bullet = Resources.Load("Prefab/InGame/EMPgrenade") as GameObject;
				}
				else if(Supply.EquipIndex == "1000506")
				{
					bullet = Resources.Load("Prefab/InGame/SmokeGrenade") as GameObject;
				}
				else if(Supply.EquipIndex == "1000508")
				{
					bullet = Resources.Load("Prefab/InGame/ElectricGrd") as GameObject;
				}
				
				EffectGrenade grenade = (Instantiate(bullet, anim.transform.position + new Vector3(0, 5.5f, 0), Quaternion.identity) as GameObject).GetComponent<EffectGrenade>();

				float temp = Vector3.Distance(anim.transform.position, SupplyVec3[turn - 1]) / Supply.EquipDistance;
				if(temp < 0.33f)
				{
					grenade.p_interval = 0.057f;
				}
				else if(temp < 0.66f)
				{
					grenade.p_interval = 0.037f;
				}
				else
				{
					grenade.p_interval = 0.017f;
				}
				grenade.Supply = Supply;
				// The grenade timer comes from the first basic effect's TurnTiming.
				grenade.Timer = Supply.EquipBasicEffect[0].TurnTiming;
				grenade.FireOnSound = Supply.FireOnSound;
				grenade.StartVec3 = this.transform.position + new Vector3(0, 5.5f, 0);
				grenade.TargetVec3 = SupplyVec3[turn - 1];
				grenade.InsUnit = SlotNum;
				SupplyIns = true;
			}
			else if(SupplyIns && Timer >= Supply.EquipCurrentAimtime + 1.5f)
			{
				if(SelectWeapon == 0)
				{
					SubWeapon.WeaponChange(AimScript);
				}
				else if(SelectWeapon == 1)
				{
					MainWeapon.WeaponChange(AimScript);
				}
				SupplyObject[turn - 1].transform.position = new Vector3(0, 100, 0);
				SupplyObject[turn - 1].SetActive(false);
				
				Timer = 0;
				AimScript.Throw = SupplyIns = false;
				return 0;
			}
		}
		else if(Supply.EquipIndex == "1000502")
		{
			// Item "1000502" heals the target by a flat amount at the aim time, capped at its
			// MaxHealth. The animation plays at 0.6 speed until the wind-down sets it back to 1.
			this.transform.LookAt(SupplyTarget[turn - 1]);
			
			if(Timer == 0)
			{
				anim.speed = 0.6f;
				anim.SetTrigger("SpecialTrigger");
				AimScript.Throw = true;
			}
			
			if(!SupplyIns && Timer >= Supply.EquipCurrentAimtime)
			{
				foreach(ParticleSystem temp in SupplyTarget[turn - 1].FindChild("Heal").GetComponentsInChildren<ParticleSystem>())
				{
					temp.Play();
				}
				
				Ingame_Sound_Manager.Audio_Play(anim.gameObject.GetComponent<AudioSource>(), Supply.FireOnSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
				
				Player_Unit temp1 = SupplyTarget[turn - 1].GetComponent<Player_Unit>();
				temp1.UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add(XmlSaveLoad.XmlScript.StringConvert("Resource_String_Game", "INGAME_EFFECT_TEXT_04") + Supply.EquipBasicEffect[0].Value + XmlSaveLoad.XmlScript.StringConvert("Resource_String_Game", "INGAME_EFFECT_TEXT_05"), new Color(2/255f, 247/255f, 198/255f), 0);
				
				// For example, 70 health at max 100 with a value of 40 ends at 100.
				temp1.CurrentHealth += Supply.EquipBasicEffect[0].Value;
				if(temp1.CurrentHealth > temp1.MaxHealth)
				{
					temp1.CurrentHealth = temp1.MaxHealth;
				}
				
				SupplyIns = true;
			}
			else if(SupplyIns && Timer >= Supply.EquipCurrentAimtime + 1.5f)
			{
				SupplyTarget_Circle[turn - 1].position = new Vector3(0, 100, 0);
				LineRenderer line = SupplyTarget_Circle[turn - 1].GetComponent<LineRenderer>();
				line.SetVertexCount(0);
				anim.speed = 1;
				if(SelectWeapon == 0)
				{
					SubWeapon.WeaponChange(AimScript);
				}
				else if(SelectWeapon == 1)
				{
					MainWeapon.WeaponChange(AimScript);
				}
				
				Timer = 0;
				AimScript.Throw = SupplyIns = false;
				return 0;
			}
		}
		else if(Supply.EquipIndex == "1000504")
		{
			this.transform.LookAt(SupplyTarget[turn - 1]);
			
			if(Timer == 0)
			{
				anim.SetTrigger("SpecialTrigger");
			}
			
			// Item "1000504" refills the target's main weapon reserve to MaxMagazine.
			// Sub-weapon-only targets only get the effects and text.
			if(!SupplyIns && Timer >= Supply.EquipCurrentAimtime)
			{
				foreach(ParticleSystem temp in SupplyTarget[turn - 1].FindChild("Reloading").GetComponentsInChildren<ParticleSystem>())
				{
					temp.Play();
				}
				
				Ingame_Sound_Manager.Audio_Play(anim.gameObject.GetComponent<AudioSource>(), Supply.FireOnSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
				
				Player_Unit temp1 = SupplyTarget[turn - 1].GetComponent<Player_Unit>();
				temp1.UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add(XmlSaveLoad.XmlScript.StringConvert("Resource_String_Game", "INGAME_EFFECT_TEXT_06"), new Color(2/255f, 247/255f, 198/255f), 0);
				if(temp1.MainWeapon != null)
				{
					temp1.MainWeapon.RemainMaxMagazine = temp1.MainWeapon.MaxMagazine;
				}
			
				SupplyIns = true;
			}
			else if(SupplyIns && Timer >= Supply.EquipCurrentAimtime + 1.5f)
			{
				SupplyTarget_Circle[turn - 1].position = new Vector3(0, 100, 0);
				LineRenderer line = SupplyTarget_Circle[turn - 1].GetComponent<LineRenderer>();
				line.SetVertexCount(0);
				
				if(SelectWeapon == 0)
				{
					SubWeapon.WeaponChange(AimScript);
				}
				else if(SelectWeapon == 1)
				{
					MainWeapon.WeaponChange(AimScript);
				}
				
				Timer = 0;
				AimScript.Throw = SupplyIns = false;
				return 0;
			}
		}
		else if(Supply.EquipIndex == "1000507")
		{
			this.transform.LookAt(SupplyTarget[turn - 1]);
			
			if(Timer == 0)
			{
				anim.speed = 0.6f;
				anim.SetTrigger("SpecialTrigger");
				AimScript.Throw = true;
			}
			
			if(!SupplyIns && Timer >= Supply.EquipCurrentAimtime)
			{
				foreach(ParticleSystem temp in SupplyTarget[turn - 1].FindChild("ElectricShield").GetComponentsInChildren<ParticleSystem>())
				{
					temp.Play();
				}
				
				Ingame_Sound_Manager.Audio_Play(anim.gameObject.GetComponent<AudioSource>(), Supply.FireOnSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
				
				Player_Unit temp1 = SupplyTarget[turn - 1].GetComponent<Player_Unit>();
				temp1.UnitUI.transform.FindChild("StatusHud").GetComponent<HUDText>().Add(XmlSaveLoad.XmlScript.StringConvert("Resource_String_Game", "INGAME_EFFECT_TEXT_07"), new Color(2/255f, 247/255f, 198/255f), 0);
				
				// Item "1000507" sets both shield values from the effect value and the countdown
				// from TurnTiming. The target's Update then drains the countdown by
				// Time.deltaTime.
				temp1.CurrentShield = temp1.MaxShield = Supply.EquipBasicEffect[0].Value;
				
				temp1.ShieldItemCheck = Supply.EquipBasicEffect[0].TurnTiming;
				
				SupplyIns = true;
			}
			else if(SupplyIns && Timer >= Supply.EquipCurrentAimtime + 1.5f)
			{
				SupplyTarget_Circle[turn - 1].position = new Vector3(0, 100, 0);
				LineRenderer line = SupplyTarget_Circle[turn - 1].GetComponent<LineRenderer>();
				line.SetVertexCount(0);
				anim.speed = 1;
				if(SelectWeapon == 0)
				{
					SubWeapon.WeaponChange(AimScript);
				}
				else if(SelectWeapon == 1)
				{
					MainWeapon.WeaponChange(AimScript);
				}
				
				Timer = 0;
				AimScript.Throw = SupplyIns = false;
				return 0;
			}
		}
		else if(Supply.EquipIndex == "1000509")
		{
			// Item "1000509" spawns a Mortar, moves it onto SupplyVec3 facing the unit's way, and
			// copies damage, radius, aim time, bullet speed and ammo from the Supply record.
			this.transform.LookAt(SupplyVec3[turn - 1]);
			
			if(Timer == 0)
			{
				anim.speed = 0.6f;
				anim.SetTrigger("SpecialTrigger");
				AimScript.Throw = true;
			}
			
			if(!SupplyIns && Timer >= Supply.EquipCurrentAimtime)
			{
				GameObject bullet = null;
				
				bullet = Resources.Load("Prefab/InGame/Mortar") as GameObject;
				
				Ingame_Sound_Manager.Audio_Play(anim.gameObject.GetComponent<AudioSource>(), Supply.FireOnSound, XmlSaveLoad.Status_Data.EffectSoundVolume);
				
				MortarScript mortar = (Instantiate(bullet, anim.transform.position + new Vector3(0, 5.5f, 0), Quaternion.identity) as GameObject).GetComponent<MortarScript>(); //폭격 방식만 다를뿐 이 인스턴시에이션 선언문은 그대로 적용되어야 하므로 함부로 삭제하지 말 것
				mortar.transform.position = SupplyVec3[turn - 1];
				mortar.transform.rotation = this.transform.rotation;
				mortar.Damage = Supply.EquipDamage;
				mortar.Distance = Supply.EquipExplosionDistance;
				mortar.ExplodeDistance = Mathf.RoundToInt(Supply.EquipShield);
				mortar.Aimtime = Supply.EquipCurrentAimtime;
				mortar.BulletSpeed = Supply.EquipBulletSpeed;
				mortar.Ammo = Supply.EquipMagazine;
				mortar.FireOnSound = Supply.FireStartSound;
				
				SupplyIns = true;
			}
			else if(SupplyIns && Timer >= Supply.EquipCurrentAimtime + 1.5f)
			{
				if(SelectWeapon == 0)
				{
					SubWeapon.WeaponChange(AimScript);
				}
				else if(SelectWeapon == 1)
				{
					MainWeapon.WeaponChange(AimScript);
				}
				SupplyObject[turn - 1].transform.position = new Vector3(0, 100, 0);
				SupplyObject[turn - 1].SetActive(false);
				
				Timer = 0;
				AimScript.Throw = SupplyIns = false;
				return 0;
			}
		}
		else if(Supply.EquipIndex == "1000510")
		{
			// Item "1000510" fades the cloak in over EquipCurrentAimtime. For example, an aim time
			// of 2 raises _SliceAmount by 0.5 per second, capped at 1.
			if(Timer < Supply.EquipCurrentAimtime)
			{
				InvisibleTime += 1 / Supply.EquipCurrentAimtime * Time.deltaTime;
			
				if(InvisibleTime >= 1)
				{
					InvisibleTime = 1;
				}
					
				this.transform.FindChild("Ghost").GetComponent<Renderer>().material.SetFloat("_SliceAmount", InvisibleTime);
			}
			else if(Timer >= Supply.EquipCurrentAimtime)
			{
				// The cloak then takes hold. InvisibleCheck starts Update's EquipReloadTime timer,
				// skills 1 and 2 are activated, and the action ends without the 1.5 s wind-down
				// the other items use.
				InvisibleTime = 0;
				
				this.transform.FindChild("Cloaking").GetComponent<ParticleSystem>().Play();
				
				InvisibleCheck = true;
				
				if(SelectWeapon == 0)
				{
					SubWeapon.WeaponChange(AimScript);
				}
				else if(SelectWeapon == 1)
				{
					MainWeapon.WeaponChange(AimScript);
				}
				
				SkillScript.SkillActive(SkillScript.UnitSkillList[1]);
				SkillScript.SkillActive(SkillScript.UnitSkillList[2]);
				
				SupplyTarget_Circle[turn - 1].position = new Vector3(0, 100, 0);
				LineRenderer line = SupplyTarget_Circle[turn - 1].GetComponent<LineRenderer>();
				line.SetVertexCount(0);
				
				Timer = 0;
				SupplyIns = false;
				return 0;
			}
		}
		
		// An EquipIndex that matches no branch only advances Timer and keeps returning 5.
		Timer += Time.deltaTime;
		return 5;
	}
}
