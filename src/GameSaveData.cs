using System.Collections.Generic;

/// <summary>
/// Snapshot of an in-progress run; list fields start empty rather than null so a fresh save can be
/// iterated without checks.
/// </summary>
public class GameSaveData
{
    public string FinalPlayDate;                //마지막 플레이 시간 

    public int Score;                               //게임 스코어(점수)
    public int PlayDistance;                       //플레이 거리(이동파섹)
    public int PlayTime;                                //플레이 시간
    public int RecoveryGold;						//재고징수에서 변환된 골드
    public int Gold;                  //보유한 골드(충전금액)
    public int Particles;                   //보유한 입자 수
    public int Level;                   //스테이지 단계
    public int CurrentWarpCount;           //현재 워프횟수
    public int CurrentRemainParsec;           //현재 남은 파섹
	public RewardInfo EventReward;		//마지막 이벤트 보상 정보
    public int RewardParticle;           //보상 파티클
    public int RewardGold;           //보상 골드
    public int ShipDamage;           //함선 피해
    public int MoveParsec;           //이동 파섹
	public string WinDialogue;					//현재 나온 승리 시 대사
	public string LoseDialogue;					//현재 나온 패배 시 대사
    public SpaceEvent FinalEvent;           //마지막으로 발생한 이벤트
    public string InShipMissionNumber;    //이벤트 미션 넘버 
    public bool InShipEndCheck;          //이벤트 종료 체크
    public string NextEventIndex;    //다음 발생될 이벤트 번호     
    public bool AppPauseCheck;        //앱 잠수 체크
	/// <summary>
	/// Defaults to 1 so an unset difficulty leaves values unscaled.
	/// </summary>
	public float DifficultFactor = 1f;	//난이도 계수
	public List<ShipInfomation> ShipInfo = new List<ShipInfomation>();		//보유 함선 정보;
    public List<UnitInfomation> UnitInfo = new List<UnitInfomation>();		//보유 유닛 정보
    public List<ShipItemStatus> ShipItemInventory = new List<ShipItemStatus>();         //보유 함선 강화 아이템 리스트(스냅숏)    
    public List<Equip> Inventory = new List<Equip>();     //보유 유닛 강화 아이템(스냅숏)
    /// <summary>
    /// -1 marks an empty deployment slot; each array holds three slots.
    /// </summary>
    public int[] FinalShip = { -1, -1, -1 };           //최종 배치된 함선
    public int[] FinalUnit = { -1, -1, -1 };             //최종 배치된 유닛
    /// <summary>
    /// Starts at 1, unlike Level, which defaults to 0.
    /// </summary>
    public int CurrentLevel = 1;		//배속용(커렌트레벨엔 1부터)
	public bool UnitDead;			// 인자유닛 사망 상황
    public List<int> RewardShipIndex = new List<int>();   //보상 함선
    public List<int> RewardUnitIndex = new List<int>();	//보상 유닛

    public List<RecordStatus> RecordList = new List<RecordStatus>();        //전투 기록
    
    //우주정거장
    public List<SpaceStationLoungeProduct> SpaceLoungeProduct = new List<SpaceStationLoungeProduct>();        //보유 라운지 구매 리스트(스냅숏)
    public List<SpaceStationItemProduct> SpaceUnitItemProductList = new List<SpaceStationItemProduct>();        //보유 유닛 강화 아이템 리스트(스냅숏)
    public List<SpaceStationItemProduct> SpaceShipItemProductList = new List<SpaceStationItemProduct>();        //보유 함선 강화 아이템 리스트(스냅숏)
    //연구소
	public int ResearchCount;
    public List<Researching> CurrentResearchingList = new List<Researching>();        //연구
	/// <summary>
	/// Empty array rather than null so code can read Length before any event is stored.
	/// </summary>
	public SpaceEvent[] CurrentEvent = new SpaceEvent[0];
	public bool StationCheck;								//우주정거장 구매 체크
	//나인모스 던간 체크
	public bool CatrinGetCheck;
	public bool LaceyGetCheck;
	public bool CloraGetCheck;
}
