/*
 * Builds value records for ship skills, the weapons or spawned objects those skills use, enemy
 * item drops and random item stats. Each record is found by index in an XML text asset loaded from
 * Resources under XML/Ship. ShipSkillInfo is the entry point for skills: it finds the skill row,
 * parses it through SkillMainInfo and swaps table keys for localized text from a list the caller
 * passes in. It then takes damage, speed and range from SkillWeaponInfo or SkillObjInfo, or from
 * an effect slot when neither index is set. Every constructor reloads and reparses its asset on
 * each call and shares no state, so records are independent copies. When no node matches the
 * index, a record keeps the defaults its constructor assigned first.
 */
using System.Collections.Generic;
using System.Globalization;


/// <summary>
/// Flattened view of one skill. Top-level fields copy or cast values out of the three nested info
/// structs, so callers can read power, range, damage and localized text directly. The nested
/// structs are kept as well, and SkillMainInfo's name and description fields are rewritten with the
/// same localized text.
/// </summary>
public struct ShipSkillInfo
{
    /// <summary>
    /// Set from the parsed indexCode turned back into text, so leading zeros in the table's Index
    /// do not survive. Stays "0" when no row matched.
    /// </summary>
    public string		SkillIndex;					// 고유 번호
    public bool			SkillResearchType;			// 연구대상스킬 여부
    /// <summary>
    /// Holds the raw lookup key from the skill table until an element of the localization list has
    /// inner XML equal to it. Then it holds that element's Kor attribute. The four language
    /// variants stay "0" if no element matched.
    /// </summary>
    public string		SkillUseName;				// 스킬 이름
    public string		SkillUseName_Eng;			// 스킬 이름(영문)
    public string		SkillUseName_Dch;			// 스킬 이름(독문)
    public string		SkillUseName_Rus;			// 스킬 이름(러시아어)
    public string		SkillUseName_Ukr;			// 스킬 이름(우크라이나어)
                               
    /// <summary>
    /// Uses the same key-then-text scheme as SkillUseName: a key from the SkillName element,
    /// replaced by the Kor text when a localization element matches.
    /// </summary>
    public string		SkillName;					// 스킬 이름
    public string		SkillName_Eng;				// 스킬 이름(영문)
    public string		SkillName_Dch;				// 스킬 이름(독문)
    public string		SkillName_Rus;				// 스킬 이름(러시아어)
    public string		SkillName_Ukr;				// 스킬 이름(우크라이나어)
    /// <summary>
    /// Uses the same key-then-text scheme, starting from the row's Description element.
    /// </summary>
    public string		SkillDescription;			// 스킬 설명
    public string		SkillDescription_Eng;		// 스킬 설명(영문)
    public string		SkillDescription_Dch;		// 스킬 설명(독문)
    public string		SkillDescription_Rus;		// 스킬 설명(러시아어)
    public string		SkillDescription_Ukr;		// 스킬 설명(우크라이나어)
                               
    /// <summary>
    /// Copied from DefaultWeaponType. It is null when the row lacks that element, and the weapon
    /// test treats null like "0".
    /// </summary>
    public string		SkillWeaponIndex;			// 활용 무기 인덱스
    /// <summary>
    /// Copied from the row's SkillObjectIndex text. It is null when the row lacks that element.
    /// </summary>
    public string		SkillObjectIndex;			// 활용 오브젝트 인덱스

    public int			SkillPower;					// 스킬 시전 파워 소비
    public int			SkillPowerUse;				// 스킬 작동 시 파워 소비
    /// <summary>
    /// This field and the range, duration and aim fields below come from float table values through
    /// an int cast, which truncates toward zero. For example, a PowerUseTime of 1.9 becomes 1 here.
    /// </summary>
    public int			SkillPowerUseTime;			// 스킬 작동 파워 소비 시간 간격
    public float		SkillCoolTime;				// 스킬 쿨타임
    public int			SkillUseRange;				// 스킬 적용 거리
    public int			SkillEffectRange;			// 스킬 효과 범위
    public int			SkillDurationTime;			// 스킬 지속 시간
    public int			SkillAimTime;				// 스킬 조준 시간

    /// <summary>
    /// Both object counts are truncated from floats as well: a SkillObjectMaxCount of 2.5 in the
    /// table gives 2.
    /// </summary>
    public int			SkillObjectMaxCount;		// 스킬 오브젝트 최대 생산 개수
    public int			SkillObjectChargeTime;		// 스킬 오브젝트 생산 시간
                                                                      
    /// <summary>
    /// Filled from the weapon table when a weapon index is set, otherwise from the skill-object
    /// table when an object index is set. When neither is set, only WeaponDamage can change,
    /// through an effect of type 13. All four stay zero otherwise.
    /// </summary>
    public float		WeaponBulletSpeed;
    public int			WeaponDamage;
    public int			WeaponRange;
    public float		WeaponTime;

    /// <summary>
    /// Set only by the skill-object path and the type-13 effect path. ObjectDamage mirrors
    /// WeaponDamage after its int cast, so it never carries a fraction.
    /// </summary>
    public float		ObjectDamage;
    public float		ObjectWeaponBulletSpeed;

    /// <summary>
    /// Only the nested struct whose table was actually read holds data. The others stay
    /// default-constructed, with null strings and zero numbers.
    /// </summary>
    public SkillMainInfo		SkillMainInfo;			// 스킬 정보
    public SkillWeaponInfo		SkillWeaponInfo;		// 무기 정보
    public SkillObjInfo			SkillObjInfo;			// 오브젝트 정보


    /// <summary>
    /// Index is compared as text with each VesselSkill node's Index element, so "7" and "07" are
    /// different keys. Elem is the localization list: each node's inner XML is a key, and its Kor,
    /// Eng, Dch, Rus and Ukr attributes hold the texts. All five attributes must exist on any node
    /// that matches a key.
    /// </summary>
    public ShipSkillInfo(string Index, System.Xml.XmlNodeList Elem)
    {
        // 초기화
        this.SkillUseName = this.SkillUseName_Eng = this.SkillUseName_Dch = this.SkillUseName_Rus = this.SkillUseName_Ukr =
            this.SkillName = this.SkillName_Eng = this.SkillName_Dch = this.SkillName_Rus = this.SkillName_Ukr =
            this.SkillDescription = this.SkillDescription_Eng = this.SkillDescription_Dch = this.SkillDescription_Rus = this.SkillDescription_Ukr =
            this.SkillWeaponIndex = this.SkillObjectIndex = this.SkillIndex = "0";
        // Together with the strings set to "0" above, these assignments give every field a value
        // before any lookup, as a struct constructor requires. They are also the values a caller
        // sees when no skill row matches.
        this.SkillResearchType		= false;
        this.SkillUseRange			= this.SkillEffectRange			= this.SkillDurationTime
        = this.SkillAimTime			= this.SkillObjectMaxCount		= this.SkillObjectChargeTime
        = this.SkillPowerUseTime	= this.SkillPowerUse			= this.SkillPower
        = this.WeaponRange			= this.WeaponDamage				= 0;
        this.SkillCoolTime
        = this.WeaponBulletSpeed	= this.WeaponTime
        = this.ObjectDamage			= this.ObjectWeaponBulletSpeed = 0.0f;
        // Parameterless construction leaves every nested field null, zero or false.
        // SkillMainInfo's XML constructor differs: it starts reuseCheck and toggleCondition at
        // true.
        this.SkillMainInfo			= new SkillMainInfo();
        this.SkillWeaponInfo		= new SkillWeaponInfo();
        this.SkillObjInfo			= new SkillObjInfo();

        // 해당 인덱스에 맞는 스킬 정보 로드
        UnityEngine.TextAsset TA	= UnityEngine.Resources.Load(@"XML/Ship/Inship_Vessel_Skill") as UnityEngine.TextAsset;
        System.Xml.XmlDocument xmlDoc_Ship	= new System.Xml.XmlDocument();
        // Resources.Load with an as-cast yields null if the asset is missing or is not a
        // TextAsset, and reading TA.text would then throw. The asset must therefore be present in
        // the build.
        xmlDoc_Ship.LoadXml(TA.text);
        // Collects every VesselSkill element in document order, at any depth. Only the first one
        // whose Index matches is used.
        System.Xml.XmlNodeList nodes		= xmlDoc_Ship.GetElementsByTagName(@"VesselSkill");
        foreach(System.Xml.XmlNode node in nodes)
        {
            // Every VesselSkill node needs an Index child. Without one, the indexer returns null
            // and reading InnerText throws.
            if(node[@"Index"].InnerText == Index)
            {
                // 스킬 메인 데이터 로딩
                this.SkillMainInfo			= new SkillMainInfo(node);
                // Round trip through int: an Index cell of "012" parses to 12 and is stored as
                // "12".
                this.SkillIndex				= this.SkillMainInfo.indexCode			.ToString();
                this.SkillResearchType		= this.SkillMainInfo.ResearchType;
                this.SkillUseName			= this.SkillMainInfo.skillUseName;
                this.SkillName				= this.SkillMainInfo.skillName;
                this.SkillDescription		= this.SkillMainInfo.skillDescription;
                this.SkillWeaponIndex		= this.SkillMainInfo.weaponType;

                this.SkillPower				= this.SkillMainInfo.usePower;
                this.SkillPowerUse			= this.SkillMainInfo.usePowerInterval;
                // Casts truncate. A PowerUseTime of 2.75 becomes 2, and a SkillUseRange of 149.9
                // becomes 149 in SkillUseRange below.
                this.SkillPowerUseTime		= (int)this.SkillMainInfo.usePowerTimeInterval;
                this.SkillCoolTime			= this.SkillMainInfo.coolTimeInterval;
                this.SkillUseRange			= (int)this.SkillMainInfo.useRange;
                this.SkillEffectRange		= (int)this.SkillMainInfo.effRange;
                this.SkillDurationTime		= (int)this.SkillMainInfo.durationTimeInterval;
                this.SkillAimTime			= (int)this.SkillMainInfo.channalTimeInterval;
                // May be null when the row has no SkillObjectIndex. The object branch further down
                // then finds no matching node.
                this.SkillObjectIndex		= this.SkillMainInfo.ObjectIndex;
                this.SkillObjectMaxCount	= (int)this.SkillMainInfo.ObjectMaxCount;
                this.SkillObjectChargeTime	= (int)this.SkillMainInfo.ObjectChargeTimeInterval;

                // 스킬 명칭 및 설명 로딩
                int Count = 0;
                // Scans the list in order. Each element is tested against the three keys in turn,
                // and because of the else-if chain it can replace at most one of them.
                for(int i2 = 0; i2 < Elem.Count; i2++)
                {
                    // After a replacement, this field holds Korean text. Later elements are
                    // compared with that text, not with the original key.
                    if(this.SkillUseName == Elem[i2].InnerXml)
                    {
                        this.SkillUseName		= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Kor"]).InnerText;
                        this.SkillUseName_Eng	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Eng"]).InnerText;
                        this.SkillUseName_Dch	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Dch"]).InnerText;
                        this.SkillUseName_Rus	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Rus"]).InnerText;
                        this.SkillUseName_Ukr	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Ukr"]).InnerText;

                        // 스킬 명칭 대입
                        this.SkillMainInfo.skillUseName			= this.SkillUseName;
                        this.SkillMainInfo.skillUseName_Eng		= this.SkillUseName_Eng;
                        this.SkillMainInfo.skillUseName_Dch		= this.SkillUseName_Dch;
                        this.SkillMainInfo.skillUseName_Rus		= this.SkillUseName_Rus;
                        this.SkillMainInfo.skillUseName_Ukr		= this.SkillUseName_Ukr;

                        ++Count;
                    }

                    else if(this.SkillName == Elem[i2].InnerXml)
                    {
                        this.SkillName		= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Kor"]).InnerText;
                        this.SkillName_Eng	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Eng"]).InnerText;
                        this.SkillName_Dch	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Dch"]).InnerText;
                        this.SkillName_Rus	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Rus"]).InnerText;
                        this.SkillName_Ukr	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Ukr"]).InnerText;

                        // 스킬 명칭 대입
                        this.SkillMainInfo.skillName			= this.SkillName;
                        this.SkillMainInfo.skillName_Eng		= this.SkillName_Eng;
                        this.SkillMainInfo.skillName_Dch		= this.SkillName_Dch;
                        this.SkillMainInfo.skillName_Rus		= this.SkillName_Rus;
                        this.SkillMainInfo.skillName_Ukr		= this.SkillName_Ukr;

                        ++Count;
                    }

                    else if(this.SkillDescription == Elem[i2].InnerXml)
                    {
                        this.SkillDescription		= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Kor"]).InnerText;
                        this.SkillDescription_Eng	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Eng"]).InnerText;
                        this.SkillDescription_Dch	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Dch"]).InnerText;
                        this.SkillDescription_Rus	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Rus"]).InnerText;
                        this.SkillDescription_Ukr	= ((System.Xml.XmlNode)Elem[i2].Attributes[@"Ukr"]).InnerText;

                        // 스킬 설명 대입
                        this.SkillMainInfo.skillDescription			= this.SkillDescription;
                        this.SkillMainInfo.skillDescription_Eng		= this.SkillDescription_Eng;
                        this.SkillMainInfo.skillDescription_Dch		= this.SkillDescription_Dch;
                        this.SkillMainInfo.skillDescription_Rus		= this.SkillDescription_Rus;
                        this.SkillMainInfo.skillDescription_Ukr		= this.SkillDescription_Ukr;

                        ++Count;
                    }

                    // Three matches mean every key was found. For example, if the keys match at
                    // positions 4, 9 and 20, the loop ends right after position 20.
                    if(Count > 2) break;
                }

                // Stops at the first matching skill row even if later rows share the same index.
                break;
            }
            continue;
        }


        // 스킬 무기 정보
        if(this.SkillWeaponIndex != "0" && !string.IsNullOrEmpty(this.SkillWeaponIndex))
        {
            // Reuses TA, xmlDoc_Ship and nodes, since the skill document is no longer needed once
            // the row has been read.
            TA						= UnityEngine.Resources.Load(@"XML/Ship/Inship_User_Vessel_Weapon") as UnityEngine.TextAsset;
            xmlDoc_Ship				= new System.Xml.XmlDocument();
            xmlDoc_Ship.LoadXml(TA.text);
            nodes					= xmlDoc_Ship.GetElementsByTagName(@"UserVesselWeapon");
            foreach(System.Xml.XmlNode node in nodes)
            {
                // Matches on raw text, unlike SkillIndex, which went through int parsing.
                if(node[@"Index"].InnerText == this.SkillWeaponIndex)
                {
                    this.SkillWeaponInfo	= new SkillWeaponInfo(node);
                    // Bullet_to_Bullet_Speed, not Bullet_Speed, feeds WeaponBulletSpeed. Damage
                    // and view distance are truncated, so a UseDamage of 35.9 gives WeaponDamage
                    // 35.
                    this.WeaponBulletSpeed	= this.SkillWeaponInfo.Bullet_to_Bullet_Speed;
                    this.WeaponDamage		= (int)this.SkillWeaponInfo.Weapon_Damage;
                    this.WeaponRange		= (int)this.SkillWeaponInfo.Weapon_View_Distance;
                    this.WeaponTime			= this.SkillWeaponInfo.Weapon_Time;
                    break;
                }
                continue;
            }
        }

        // 스킬 오브젝트 정보
        else if(this.SkillObjectIndex != "0" && this.SkillObjectIndex != string.Empty)
        {
            TA						= UnityEngine.Resources.Load(@"XML/Ship/Inship_Vessel_SkillObject") as UnityEngine.TextAsset;
            xmlDoc_Ship				= new System.Xml.XmlDocument();
            xmlDoc_Ship.LoadXml(TA.text);
            nodes					= xmlDoc_Ship.GetElementsByTagName(@"SkilllObject");
            foreach(System.Xml.XmlNode node in nodes)
            {
                if(node[@"Index"].InnerText == this.SkillObjectIndex)
                {
                    // SkillObjInfo reads each element directly, so the matched node must carry all
                    // of them or this line throws.
                    this.SkillObjInfo				= new SkillObjInfo(node);
                    this.WeaponBulletSpeed			= this.SkillObjInfo.WeaponBulletSpeed;
                    this.WeaponDamage				= (int)this.SkillObjInfo.UseDamage;
                    this.WeaponRange				= (int)this.SkillObjInfo.ViewRange;
                    this.WeaponTime					= this.SkillObjInfo.WeaponTime;

                    // Mirrors the truncated value. For example, UseDamage 12.8 gives WeaponDamage
                    // 12 and then ObjectDamage 12.0.
                    this.ObjectDamage				= this.WeaponDamage;
                    this.ObjectWeaponBulletSpeed	= this.WeaponBulletSpeed;

                    break;
                }
                continue;
            }
        }

        // 스킬 효과 대입
        else
        {
            // Reached only when neither index is set. That includes the case where no skill row
            // matched: every effect type is then 0 and nothing here changes.
            int Type = 0;
            float Value = 0.0f;

            // Each pass loads an effect type and value from the slots picked by the first switch,
            // then tests the type.
            for(int i = 0; i < 3; i++)
            {
                switch(i)
                {
                    case 0:
                        Type		= this.SkillMainInfo.effType01;
                        Value		= this.SkillMainInfo.effValue01;
                        break;
                    case 1:
                        Type		= this.SkillMainInfo.effType02;
                        Value		= this.SkillMainInfo.effValue02;
                        break;
                    case 3:
                        Type		= this.SkillMainInfo.effType03;
                        Value		= this.SkillMainInfo.effValue03;
                        break;
                }

                // Only type 13 is acted on. Its value, truncated to int, becomes the damage, and
                // the constructor returns at once, so later passes do not run. For example,
                // effType01 not 13 with effType02 = 13 and effValue02 = 40.5 gives WeaponDamage 40
                // and ObjectDamage 40.
                switch(Type)
                {
                    case 13:
                        this.WeaponDamage		= (int)Value;
                        this.ObjectDamage		= this.WeaponDamage;
                        return;
                }
            }

        }
    }

    /// <summary>
    /// Copies every field one by one. Strings are shared but immutable, and the three nested
    /// structs are copied by value, so changing the copy's nested fields leaves the source
    /// untouched. Plain assignment of a ShipSkillInfo has the same effect.
    /// </summary>
    public ShipSkillInfo(ShipSkillInfo data)
    {
        this.SkillIndex								= data.SkillIndex;
        this.SkillResearchType						= data.SkillResearchType;

        this.SkillUseName							= data.SkillUseName;
        this.SkillUseName_Eng						= data.SkillUseName_Eng;
        this.SkillUseName_Dch						= data.SkillUseName_Dch;
        this.SkillUseName_Rus						= data.SkillUseName_Rus;
        this.SkillUseName_Ukr						= data.SkillUseName_Ukr;

        this.SkillName								= data.SkillName;
        this.SkillName_Eng							= data.SkillName_Eng;
        this.SkillName_Dch							= data.SkillName_Dch;
        this.SkillName_Rus							= data.SkillName_Rus;
        this.SkillName_Ukr							= data.SkillName_Ukr;

        this.SkillDescription						= data.SkillDescription;
        this.SkillDescription_Eng					= data.SkillDescription_Eng;
        this.SkillDescription_Dch					= data.SkillDescription_Dch;
        this.SkillDescription_Rus					= data.SkillDescription_Rus;
        this.SkillDescription_Ukr					= data.SkillDescription_Ukr;

        this.SkillWeaponIndex						= data.SkillWeaponIndex;
        this.SkillObjectIndex						= data.SkillObjectIndex;

        this.SkillPower								= data.SkillPower;
        this.SkillPowerUse							= data.SkillPowerUse;
        this.SkillPowerUseTime						= data.SkillPowerUseTime;
        this.SkillCoolTime							= data.SkillCoolTime;
        this.SkillUseRange							= data.SkillUseRange;
        this.SkillEffectRange						= data.SkillEffectRange;
        this.SkillDurationTime						= data.SkillDurationTime;
        this.SkillAimTime							= data.SkillAimTime;
                                                                             
        this.SkillObjectMaxCount					= data.SkillObjectMaxCount;
        this.SkillObjectChargeTime					= data.SkillObjectChargeTime;
                                                                             
        this.WeaponBulletSpeed						= data.WeaponBulletSpeed;
        this.WeaponDamage							= data.WeaponDamage;
        this.WeaponRange							= data.WeaponRange;
        this.WeaponTime								= data.WeaponTime;
                                                                             
        this.ObjectDamage							= data.ObjectDamage;
        this.ObjectWeaponBulletSpeed				= data.ObjectWeaponBulletSpeed;
                                                                             
        this.SkillMainInfo							= data.SkillMainInfo;
        this.SkillWeaponInfo						= data.SkillWeaponInfo;
        this.SkillObjInfo							= data.SkillObjInfo;
    }
};


/// <summary>
/// One VesselSkill row parsed into typed fields. Fields with no matching element name in the
/// constructor's switch keep the defaults the constructor gives them. Among these are
/// conjunctCondition, reuseCheck, toggleCondition, powerCheck, channalTimeRate and the non-interval
/// time fields.
/// </summary>
public struct SkillMainInfo
{
    public int			indexCode;					// 고유번호
    public bool			conjunctCondition;			// 조건부 사용
    public bool			reuseCheck;					// 연속 적용 체크
    public bool			ResearchType;				// 연구대상스킬 여부
    public string		skillUseName;				// 스킬명칭
    public string		skillUseName_Eng;			// 스킬명칭_영문
    public string		skillUseName_Dch;			// 스킬명칭_독문
    public string		skillUseName_Rus;			// 스킬명칭_로시아어
    public string		skillUseName_Ukr;			// 스킬명칭_우크라이나어
    public string		skillName;					// 스킬명칭
    public string		skillName_Eng;				// 스킬명칭_영문
    public string		skillName_Dch;				// 스킬명칭_독문
    public string		skillName_Rus;				// 스킬명칭_로시아어
    public string		skillName_Ukr;				// 스킬명칭_우크라이나어
    public string		skillDescription;			// 스킬설명
    public string		skillDescription_Eng;		// 스킬설명_영문
    public string		skillDescription_Dch;		// 스킬설명_독문
    public string		skillDescription_Rus;		// 스킬설명_로시아어
    public string		skillDescription_Ukr;		// 스킬설명_우크라이나어
    public string		weaponType;					// 기본무기종류
    public int			colorType;					// UI색상타입
    public string		OnEffectText;				// on 효과텍스트
    public string		OffEffectText;				// off 효과텍스트
    public bool			toggleType;					// 토글형 스킬
    public bool			toggleCondition;			// 토글형 상태
    public bool			chargeType;					// 충전형
    public float		coolTime;					// 스킬쿨타임 (미사용)
    public float		coolTimeInterval;			// 스킬쿨타임 (초)
    public bool			powerCheck;					// 최초 발동 시 파워 소비 가능 체크
    public int			usePower;					// 최초 발동 시 파워 소비
    public int			usePowerInterval;			// 작동시간 당 파워 소비
    public float		usePowerTime;				// (미사용)
    public float		usePowerTimeInterval;		// 파워 소비 시간(초)
    public float		useRange;					// 사용범위
    public float		useAngle;					// 사용각도
    public float		effRange;					// 영향 범위
    public float		waitTime;					// (미사용)
    public float		waitTimeInterval;			// 적용 대기 시간(초)
    public float		effSpeed;					// 영향 속도
    public int			useTarget;					// 사용 대상
    public int			effTarget;					// 영향 대상
    public bool			channalCheck;				// 사용 조준선 체크
    public float		channalTime;				// (미사용)
    public float		channalTimeInterval;		// 사용 조준선 유지(초)
    public float		channalTimeRate;			// 조준선 유지 시간(조준선의 크기 계산 시 사용)
    public float		durationTime;				// (미사용)
    public float		durationTimeInterval;		// 지속 시간
    public int			effType01;					// 효과 종류 01
    public float		effValue01;					// 효과 수치 01
    public float		effTime01;					// (미사용)
    public float		effTimeInterval01;			// 효과 지속 시간 01
    public int			effType02;					// 효과 종류 02
    public float		effValue02;					// 효과 수치 02
    public float		effTime02;					// (미사용)
    public float		effTimeInterval02;			// (미사용)
    public int			effType03;					// (미사용)
    public float		effValue03;					// (미사용)
    public float		effTime03;					// (미사용)
    public float		effTimeInterval03;			// (미사용)
    public string		ObjectIndex;				// 스킬 오브젝트 인덱스 번호
    public float		ObjectMaxCount;				// 스킬 오브젝트 최대 생산 가능 수
    public float		ObjectChargeTimeInterval;	// 스킬 오브젝트 생산 쿨타임

    /// <summary>
    /// Visits each child in document order and dispatches on its name, ignoring names not listed as
    /// well as comment or text nodes. Each value is read back through the indexer, which returns
    /// the first child element with that name. A repeated element therefore yields the first copy's
    /// value every time it is met.
    /// </summary>
    public SkillMainInfo(System.Xml.XmlNode _SkillNode)
    {
        // Every field is set first because a struct constructor must assign all of them. These
        // values remain for absent elements: text fields stay null, and reuseCheck and
        // toggleCondition stay true.
        indexCode					= 0;
        conjunctCondition			= false;
        reuseCheck					= true;
        ResearchType				= false;
        skillUseName				= null;
        skillName					= null;
        skillDescription			= null;
        skillUseName_Eng			= null;
        skillUseName_Dch			= null;
        skillUseName_Rus			= null;
        skillUseName_Ukr			= null;
        skillName_Eng				= null;
        skillName_Dch				= null;
        skillName_Rus				= null;
        skillName_Ukr				= null;
        skillDescription_Eng		= null;
        skillDescription_Dch		= null;
        skillDescription_Rus		= null;
        skillDescription_Ukr		= null;
        weaponType					= null;
        colorType					= 0;
        OnEffectText				= null;
        OffEffectText				= null;
        toggleType					= false;
        toggleCondition				= true;
        chargeType					= false;
        coolTime					= 0.0f;
        coolTimeInterval			= 0.0f;
        powerCheck					= false;
        usePower					= 0;
        usePowerInterval			= 0;
        usePowerTime				= 0.0f;
        usePowerTimeInterval		= 0.0f;
        useRange					= 0.0f;
        useAngle					= 0.0f;
        effRange					= 0.0f;
        waitTime					= 0.0f;
        waitTimeInterval			= 0.0f;
        effSpeed					= 0.0f;
        useTarget					= 0;
        effTarget					= 0;
        channalCheck				= false;
        channalTime					= 0.0f;
        channalTimeInterval			= 0.0f;
        channalTimeRate				= 0.0f;
        durationTime				= 0.0f;
        durationTimeInterval		= 0.0f;
        effType01					= 0;
        effValue01					= 0.0f;
        effTime01					= 0.0f;
        effTimeInterval01			= 0.0f;
        effType02					= 0;
        effValue02					= 0.0f;
        effTime02					= 0.0f;
        effTimeInterval02			= 0.0f;
        effType03					= 0;
        effValue03					= 0.0f;
        effTime03					= 0.0f;
        effTimeInterval03			= 0.0f;
        ObjectIndex					= null;
        ObjectMaxCount				= 0.0f;
        ObjectChargeTimeInterval	= 0.0f;

        /////////////////////////////////////////////////////////////////////////////////////

        for(int i = 0; i < _SkillNode.ChildNodes.Count; i++)
        {
            switch(_SkillNode.ChildNodes[i].Name)
            {
                case @"Index":
                    // int.Parse uses the current culture and throws a FormatException on
                    // non-numeric text. The same applies to the other integer elements below.
                    indexCode					= int.Parse(_SkillNode[@"Index"].InnerText);
                    break;

                case @"ResearchType":
                    // bool.Parse accepts "true" or "false" in any letter case, with surrounding
                    // whitespace, and throws on anything else, such as "1" or "0".
                    ResearchType				= bool.Parse(_SkillNode[@"ResearchType"].InnerText);
                    break;

                case @"SkillUseName":
                    skillUseName				= _SkillNode[@"SkillUseName"].InnerText;
                    break;

                case @"SkillName":
                    skillName					= _SkillNode[@"SkillName"].InnerText;
                    break;

                case @"Description":
                    skillDescription			= _SkillNode[@"Description"].InnerText;
                    break;

                case @"DefaultWeaponType":
                    // Kept as raw text for a text match against the weapon table. It stays null
                    // when the row has no DefaultWeaponType.
                    weaponType					= _SkillNode[@"DefaultWeaponType"].InnerText;
                    break;

                case @"UIColorType":
                    colorType					= int.Parse(_SkillNode[@"UIColorType"].InnerText);
                    break;

                case @"OnEffectText":
                    OnEffectText				= _SkillNode[@"OnEffectText"].InnerText;
                    break;

                case @"OffEffectText":
                    OffEffectText				= _SkillNode[@"OffEffectText"].InnerText;
                    break;

                case @"ToggleType":
                    toggleType					= bool.Parse(_SkillNode[@"ToggleType"].InnerText);
                    break;

                // Read as an int, so a decimal cell such as "5.5" makes int.Parse throw.
                case @"Power":
                    usePower					= int.Parse(_SkillNode[@"Power"].InnerText);
                    break;

                case @"PowerUseTime":
                    // The tables write decimals with a point, so they are read with the invariant
                    // culture whatever the culture the game runs under.
                    usePowerTimeInterval		= float.Parse(_SkillNode[@"PowerUseTime"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // PowerUse feeds usePowerInterval, while PowerUseTime above feeds
                // usePowerTimeInterval. ShipSkillInfo copies them into SkillPowerUse and a
                // truncated SkillPowerUseTime.
                case @"PowerUse":
                    usePowerInterval			= int.Parse(_SkillNode[@"PowerUse"].InnerText);
                    break;

                // CoolTime fills coolTimeInterval, and coolTime is never read from XML.
                // ShipSkillInfo keeps this value as a float, so fractions survive there.
                case @"CoolTime":
                    coolTimeInterval			= float.Parse(_SkillNode[@"CoolTime"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"ChargeType":
                    chargeType					= bool.Parse(_SkillNode[@"ChargeType"].InnerText);
                    break;

                // AimTime lands in channalTimeInterval, which ShipSkillInfo truncates into
                // SkillAimTime.
                case @"AimTime":
                    channalTimeInterval			= float.Parse(_SkillNode[@"AimTime"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"SkillUseRange":
                    useRange					= float.Parse(_SkillNode[@"SkillUseRange"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"SkillUseAngle":
                    useAngle					= float.Parse(_SkillNode[@"SkillUseAngle"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"SkillEffectRange":
                    effRange					= float.Parse(_SkillNode[@"SkillEffectRange"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // SkillTime fills waitTimeInterval, not waitTime.
                case @"SkillTime":
                    waitTimeInterval			= float.Parse(_SkillNode[@"SkillTime"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"SkillEffectSpeed":
                    effSpeed					= float.Parse(_SkillNode[@"SkillEffectSpeed"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"SkillUseTarget":
                    useTarget					= int.Parse(_SkillNode[@"SkillUseTarget"].InnerText);
                    break;

                case @"SkillEffectTarget":
                    effTarget					= int.Parse(_SkillNode[@"SkillEffectTarget"].InnerText);
                    break;

                case @"SkillDurationTime":
                    durationTimeInterval		= float.Parse(_SkillNode[@"SkillDurationTime"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // Effect types are integer codes. In this document, only code 13 is acted on, by
                // ShipSkillInfo.
                case @"SkillEffect01":
                    effType01					= int.Parse(_SkillNode[@"SkillEffect01"].InnerText);
                    break;

                case @"Value01":
                    effValue01					= float.Parse(_SkillNode[@"Value01"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // ValueTime elements fill the effTimeInterval fields. The effTime fields are never
                // read from XML.
                case @"ValueTime01":
                    effTimeInterval01			= float.Parse(_SkillNode[@"ValueTime01"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"SkillEffect02":
                    effType02					= int.Parse(_SkillNode[@"SkillEffect02"].InnerText);
                    break;

                case @"Value02":
                    effValue02					= float.Parse(_SkillNode[@"Value02"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"ValueTime02":
                    effTimeInterval02			= float.Parse(_SkillNode[@"ValueTime02"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"SkillEffect03":
                    effType03					= int.Parse(_SkillNode[@"SkillEffect03"].InnerText);
                    break;

                case @"Value03":
                    effValue03					= float.Parse(_SkillNode[@"Value03"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"ValueTime03":
                    effTimeInterval03			= float.Parse(_SkillNode[@"ValueTime03"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // Kept as raw text and matched as text against the skill-object table's Index.
                case @"SkillObjectIndex":
                    ObjectIndex					= _SkillNode[@"SkillObjectIndex"].InnerText;
                    break;

                // Parsed as a float, so "2.5" is accepted here and becomes 2 when ShipSkillInfo
                // casts it.
                case @"SkillObjectMaxCount":
                    ObjectMaxCount				= float.Parse(_SkillNode[@"SkillObjectMaxCount"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"SkillObjectChargeTime":
                    ObjectChargeTimeInterval	= float.Parse(_SkillNode[@"SkillObjectChargeTime"].InnerText, CultureInfo.InvariantCulture);
                    break;
            }
            continue;
        }
    }
};

/// <summary>
/// One UserVesselWeapon row, built only when a skill names a weapon. ShipSkillInfo copies out only
/// the bullet-to-bullet speed, weapon time, damage and view distance.
/// </summary>
public struct SkillWeaponInfo
{
    public string Weapon_Index { get; set; }
    public float Weapon_Aimtime { get; set; }				// 폐기용
    public float Bullet_to_Bullet_Speed { get; set; }		// 탄 간 발사 속도
    public float Weapon_Time { get; set; }					// 한발당 발사 지속 시간
    public float Weapon_Damage { get; set; }				// 유효 데미지
    public float Weapon_IncreaseDamgeFactor { get; set; }	// 데미지 감쇄값
    public float Weapon_View_Distance { get; set; }		// 가시거리
    public float Weapon_HAngle { get; set; }				// 최대 사각
    public float Weapon_Angle_Speed { get; set; }			// 내장유도탄 회전각
    public float Bullet_Speed { get; set; }				// 탄속
    public float Guide_Time { get; set; }					// 내장유도탄의 유도 시간
    public float Destroy_Time { get; set; }				// 내장유도탄의 소멸 시간
    public float DestroyPower { get; set; }				// 파괴력(미사용)
    public float BreakeType01 { get; set; }				// 특수 효과
    public float BreakeType02 { get; set; }				// 미사용
    public float BreakeType03 { get; set; }				// 미사용
    public int FireOnSoundIndex { get; set; }				// 발사음 라벨값
    public int HitNormalSoundIndex { get; set; }			// 일반 히트음 라벨값
    public int HitCrackSoundIndex { get; set; }			// 방탄유리 피격음 라벨값
    public int HitShieldSoundIndex { get; set; }			// 실드 히트음 라벨값
    public int MissileIdleSoundIndex { get; set; }			// 비행음 라벨값

    /// <summary>
    /// Zeroes every property, then overlays each child element found by name. Absent elements keep
    /// zero, and Weapon_Index stays empty rather than null.
    /// </summary>
    public SkillWeaponInfo(System.Xml.XmlNode xn)
    {
        this.Weapon_Index					= string.Empty;
        this.Weapon_Aimtime					= 0.0f;
        this.Bullet_to_Bullet_Speed			= 0.0f;
        this.Weapon_Time					= 0.0f;
        this.Weapon_Damage					= 0.0f;
        this.Weapon_IncreaseDamgeFactor		= 0.0f;
        this.Weapon_View_Distance			= 0.0f;
        this.Weapon_HAngle					= 0.0f;
        this.Weapon_Angle_Speed				= 0.0f;
        this.Bullet_Speed					= 0.0f;
        this.Guide_Time						= 0.0f;
        this.Destroy_Time					= 0.0f;
        this.DestroyPower					= 0.0f;
        this.BreakeType01					= 0.0f;
        this.BreakeType02					= 0.0f;
        this.BreakeType03					= 0.0f;
        this.FireOnSoundIndex				= 0;
        this.HitNormalSoundIndex			= 0;
        this.HitCrackSoundIndex				= 0;
        this.HitShieldSoundIndex			= 0;
        this.MissileIdleSoundIndex			= 0;
        for(int i = 0; i < xn.ChildNodes.Count; i++)
        {
            switch(xn.ChildNodes[i].Name)
            {
                case @"Index":
                    Weapon_Index			= xn[@"Index"].InnerText;
                    break;

                case @"AimTime":
                    Weapon_Aimtime			= float.Parse(xn[@"AimTime"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // The table's WeaponBulletSpeed element is stored as Bullet_to_Bullet_Speed. It is
                // separate from the BulletSpeed element, which maps to Bullet_Speed below.
                case @"WeaponBulletSpeed":
                    Bullet_to_Bullet_Speed	= float.Parse(xn[@"WeaponBulletSpeed"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"WeaponTime":
                    Weapon_Time				= float.Parse(xn[@"WeaponTime"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // UseDamage becomes Weapon_Damage, which ShipSkillInfo truncates into
                // WeaponDamage.
                case @"UseDamage":
                    Weapon_Damage			= float.Parse(xn[@"UseDamage"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"IncreaseDamgeFactor":
                    Weapon_IncreaseDamgeFactor	= float.Parse(xn[@"IncreaseDamgeFactor"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // ViewRange becomes Weapon_View_Distance, which ShipSkillInfo truncates into
                // WeaponRange.
                case @"ViewRange":
                    Weapon_View_Distance	= float.Parse(xn[@"ViewRange"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"MaxAngle":
                    Weapon_HAngle			= float.Parse(xn[@"MaxAngle"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"BulletRotate":
                    Weapon_Angle_Speed		= float.Parse(xn[@"BulletRotate"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"BulletSpeed":
                    Bullet_Speed			= float.Parse(xn[@"BulletSpeed"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // BulletInduce fills Guide_Time, and BulletLifeTime below fills Destroy_Time.
                case @"BulletInduce":
                    Guide_Time				= float.Parse(xn[@"BulletInduce"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"BulletLifeTime":
                    Destroy_Time			= float.Parse(xn[@"BulletLifeTime"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"DestroyPower":
                    DestroyPower			= float.Parse(xn[@"DestroyPower"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"BreakeType01":
                    BreakeType01			= float.Parse(xn[@"BreakeType01"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"BreakeType02":
                    BreakeType02			= float.Parse(xn[@"BreakeType02"].InnerText, CultureInfo.InvariantCulture);
                    break;

                case @"BreakeType03":
                    BreakeType03			= float.Parse(xn[@"BreakeType03"].InnerText, CultureInfo.InvariantCulture);
                    break;

                // Sound indices are parsed as ints with the current culture and throw on
                // non-numeric text.
                case @"FireOnSoundIndex":
                    FireOnSoundIndex		= int.Parse(xn[@"FireOnSoundIndex"].InnerText);
                    break;

                case @"HitNormalSoundIndex":
                    HitNormalSoundIndex		= int.Parse(xn[@"HitNormalSoundIndex"].InnerText);
                    break;

                case @"HitCrackSoundIndex":
                    HitCrackSoundIndex		= int.Parse(xn[@"HitCrackSoundIndex"].InnerText);
                    break;

                case @"HitShieldSoundIndex":
                    HitShieldSoundIndex		= int.Parse(xn[@"HitShieldSoundIndex"].InnerText);
                    break;

                case @"MissileIdleSoundIndex":
                    MissileIdleSoundIndex	= int.Parse(xn[@"MissileIdleSoundIndex"].InnerText);
                    break;
            }
            continue;
        }
    }
};


/// <summary>
/// One skill-object row, read with fixed lookups rather than a name switch. Every listed element
/// must be present: a missing one makes the indexer return null and the constructor throw. No
/// defaults are needed because each field is assigned directly from its element.
/// </summary>
public struct SkillObjInfo
{
    public string Index;
    public string NameKor;
    public float LifeTime;
    public float Speed;
    public float Height;
    public float MinHeight;
    public float MaxHeight;
    public float AimTime;
    public float WeaponBulletSpeed;
    public float WeaponTime;
    public float UseDamage;
    public float ViewRange;
    public float MaxAngle;
    public float BulletSpeed;
    public float BreakeType01;
    public float BreakeType02;
    public float BreakeType03;

    public SkillObjInfo(System.Xml.XmlNode _OBJNode)
    {
        // Kept as text, the same form ShipSkillInfo uses to find this row.
        Index			= _OBJNode[@"Index"].InnerText;
        NameKor			= _OBJNode[@"NameKor"].InnerText;
        LifeTime		= float.Parse(_OBJNode[@"LifeTime"].InnerText, CultureInfo.InvariantCulture);
        Speed			= float.Parse(_OBJNode[@"Speed"].InnerText, CultureInfo.InvariantCulture);
        Height			= float.Parse(_OBJNode[@"Height"].InnerText, CultureInfo.InvariantCulture);
        MinHeight		= float.Parse(_OBJNode[@"MinHeight"].InnerText, CultureInfo.InvariantCulture);
        MaxHeight		= float.Parse(_OBJNode[@"MaxHeight"].InnerText, CultureInfo.InvariantCulture);
        AimTime			= float.Parse(_OBJNode[@"AimTime"].InnerText, CultureInfo.InvariantCulture);
        // ShipSkillInfo copies out only WeaponBulletSpeed, WeaponTime, UseDamage and ViewRange,
        // truncating damage and range to ints.
        WeaponBulletSpeed	= float.Parse(_OBJNode[@"WeaponBulletSpeed"].InnerText, CultureInfo.InvariantCulture);
        WeaponTime		= float.Parse(_OBJNode[@"WeaponTime"].InnerText, CultureInfo.InvariantCulture);
        UseDamage		= float.Parse(_OBJNode[@"UseDamage"].InnerText, CultureInfo.InvariantCulture);
        ViewRange		= float.Parse(_OBJNode[@"ViewRange"].InnerText, CultureInfo.InvariantCulture);
        MaxAngle		= float.Parse(_OBJNode[@"MaxAngle"].InnerText, CultureInfo.InvariantCulture);
        BulletSpeed		= float.Parse(_OBJNode[@"BulletSpeed"].InnerText, CultureInfo.InvariantCulture);
        BreakeType01	= float.Parse(_OBJNode[@"BreakeType01"].InnerText, CultureInfo.InvariantCulture);
        BreakeType02	= float.Parse(_OBJNode[@"BreakeType02"].InnerText, CultureInfo.InvariantCulture);
        BreakeType03	= float.Parse(_OBJNode[@"BreakeType03"].InnerText, CultureInfo.InvariantCulture);
    }
};

// 아이템 자원 드랍 DB
public struct RandomShipItemDropDB
{
    /// <summary>
    /// Holds the matched node's EnemyIndex text, or null when no Enemy node matched.
    /// </summary>
    public string EnemyIndex;
    /// <summary>
    /// Number of index and rate pairs read from the node. After a match it equals the length of
    /// both lists.
    /// </summary>
    public int DropItemCount;
    public List<string> DropItemIndex;
    /// <summary>
    /// Read from the node as an integer; the constructor applies no range check to it.
    /// </summary>
    public int DropRate;
    public List<int> DropItemRate;

    /// <summary>
    /// Loads the drop table and uses the first Enemy node whose EnemyIndex text equals Index. With
    /// no match, both lists are empty rather than null and both counts are zero.
    /// </summary>
    public RandomShipItemDropDB(string Index)
    {
        this.EnemyIndex				= null;
        this.DropItemCount			= this.DropRate
        = 0;
        this.DropItemIndex			= new List<string>();
        this.DropItemRate			= new List<int>();

        UnityEngine.TextAsset TA	= UnityEngine.Resources.Load(@"XML/Ship/Inship_ItemRandomDrop_Enemy") as UnityEngine.TextAsset;
        System.Xml.XmlDocument xmlDoc_Planet	= new System.Xml.XmlDocument();
        xmlDoc_Planet.LoadXml(TA.text);
        System.Xml.XmlNodeList nodes			= xmlDoc_Planet.GetElementsByTagName(@"Enemy");
        foreach(System.Xml.XmlNode node in nodes)
        {
            if(node[@"EnemyIndex"].InnerText == Index)
            {
                this.EnemyIndex		= node[@"EnemyIndex"].InnerText;
                this.DropItemCount	= int.Parse(node[@"DropItemCount"].InnerText);
                this.DropRate		= int.Parse(node[@"DropRate"].InnerText);
                // Element names are built from the 1-based position with a "0" in front. For
                // example, DropItemCount 3 reads DropItemIndex01 to DropItemIndex03 and
                // DropItemRate01 to DropItemRate03, and every such pair must exist.
                for(int i = 0; i < this.DropItemCount; i++)
                {
                    // Both lists are filled in the same pass, so DropItemRate[i] belongs to
                    // DropItemIndex[i].
                    this.DropItemIndex.Add(node["DropItemIndex0" + (i + 1)].InnerText);
                    this.DropItemRate.Add(int.Parse(node["DropItemRate0" + (i + 1)].InnerText));
                }
                break;
            }
            continue;
        }
    }
}

// 아이템 능력치 대입 DB
public struct RandomShipItemStatusDB
{
    /// <summary>
    /// Holds the matched node's StatusIndex text, or null when no node matched.
    /// </summary>
    public string StatusIndex;
    /// <summary>
    /// Starts at 1, and a matching node adds its random roll on top. It stays 1 when nothing
    /// matched.
    /// </summary>
    public int StatusValue;

    /// <summary>
    /// Loads the status table and rolls a value for the first ItemRandomStatus node whose
    /// StatusIndex text equals Index.
    /// </summary>
    public RandomShipItemStatusDB(string Index)
    {
        this.StatusIndex			= null;
        this.StatusValue			= 1;

        UnityEngine.TextAsset TA	= UnityEngine.Resources.Load(@"XML/Ship/Inship_ItemRandomStatus") as UnityEngine.TextAsset;
        System.Xml.XmlDocument xmlDoc_Planet	= new System.Xml.XmlDocument();
        xmlDoc_Planet.LoadXml(TA.text);
        System.Xml.XmlNodeList nodes			= xmlDoc_Planet.GetElementsByTagName(@"ItemRandomStatus");
        foreach(System.Xml.XmlNode node in nodes)
        {
            if(node[@"StatusIndex"].InnerText == Index)
            {
                this.StatusIndex	= node[@"StatusIndex"].InnerText;
                int Min = int.Parse(node[@"MinStatus"].InnerText);
                int Max = int.Parse(node[@"MaxStatus"].InnerText);
                // UnityEngine.Random.Range with int arguments excludes Max. With MinStatus 3 and
                // MaxStatus 7, the roll is 3 to 6, so StatusValue ends between 4 and 7. Each
                // construction rolls again, so two records built from the same index can differ.
                this.StatusValue	+= UnityEngine.Random.Range(Min, Max);
                break;
            }
            continue;
        }
    }
}
