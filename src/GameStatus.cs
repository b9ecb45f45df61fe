/*
 * Holds the player's settings and lasting progress: graphics and sound options, infinite research
 * unlocks and levels, upgrade counters, high score and win and loss totals, language and a review
 * flag. The constructor supplies first-run defaults.
 */
using UnityEngine; 

public class GameStatus
{
    public int GraphicLevel;    //그래픽 설정
    public float SensitiveLevel; //감도 설정
    public float MusicVolume;    //음악 사운드 크기
    public float EffectSoundVolume; //효과 사운드 크기

	//무한연구소
	public int ResearchCount;
	public int InfinityCost;
	public int InfinityRewardGrade;
	public bool[] InfinityUnitUnLock;
	public bool[] InfinityShipUnLock;
	public int[] InfinityResearchLevel;
	       
	//무한연구 성장
	public int UpgradeUnitHealth;
	public int UpgradeUnitDamage;
	public int UpgradeUnitDodge;
	public int UpgradeUnitCritical;
	public int UpgradeUnitMoveDistance;	
	public int UpgradeShipHealth;
	public int UpgradeShipEnergyRecovery;
	public int UpgradeShipCannonDamage;
	public int UpgradeShipMissileDamage;	
	public int UpgradeShipDroneDamage;
	public int UpgradeShipDroneTime;	
	public int GameHighScore;  //최대점수 
	public int GameWinCount;   //게임승리카운터
	public int GameLoseCount; //게임패배카운터

    //게임 언어
    public string GameLanguage;

    public bool GameReview;

	//인자유닛 데드 방지
	public int UnitNoDeadCount;
	
	public int TechneDeadCount;

    public GameStatus()
    {
        this.GraphicLevel = 0;
        this.SensitiveLevel = 0.5f;
        this.MusicVolume = 1;
        this.EffectSoundVolume = 1; 

		this.InfinityCost = 10;	
		// Chained assignment sets both ResearchCount and InfinityRewardGrade to zero.
		this.ResearchCount = this.InfinityRewardGrade = 0;
		// The arrays have fixed lengths of 11, 16 and 12, so any index outside those ranges
		// throws.
		this.InfinityUnitUnLock = new bool[11];
		this.InfinityShipUnLock = new bool[16];
		this.InfinityResearchLevel = new int[12];
		// Only the first two unit slots and the first ship slot start unlocked, and every other
		// slot stays false.
		this.InfinityUnitUnLock[0] = this.InfinityUnitUnLock[1] = this.InfinityShipUnLock[0] = true;
		
		// Research levels start at 1 rather than 0 for each of the 12 entries.
		for (int i = 0; i < this.InfinityResearchLevel.Length; i++)
			this.InfinityResearchLevel[i] = 1;

		this.UpgradeUnitHealth = this.UpgradeUnitDamage = this.UpgradeUnitDodge = this.UpgradeUnitCritical = this.UpgradeUnitMoveDistance =
		this.UpgradeShipHealth = this.UpgradeShipEnergyRecovery = this.UpgradeShipCannonDamage = this.UpgradeShipMissileDamage =
		this.UpgradeShipDroneDamage = this.UpgradeShipDroneTime = 0;
		this.GameHighScore = this.GameWinCount = this.GameLoseCount = 0;
		// The language starts as an empty string rather than null.
		this.GameLanguage = string.Empty;
		this.GameReview = false;
		this.UnitNoDeadCount = 0;
    }
}
