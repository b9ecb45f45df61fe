/*
 * Turns XML nodes and a reward resource into event data, and adds or removes ship research and
 * equipment bonuses in the shared save data. EventRate reads one node. SpaceEvent reads an event
 * node, builds its RewardInfo, and swaps its title and description keys for localized text from a
 * node list. RewardInfo looks up its reward in a resource it parses itself, then localizes the
 * name the same way. On the Bridge_Manager side, ShipItemApply and ShipItemRelease read a ship
 * from XmlSaveLoad.Game_Data.ShipInfo, change its stats by the equipped item's effect codes, and
 * write it back, so a release needs the same item still in the slot to undo an apply.
 */
using UnityEngine;
using System.Xml;
using System.Text;

/// <summary>
/// Each field is filled from one child element of the node. If an element is missing, the XmlNode
/// indexer returns null and reading InnerText throws, and int.Parse throws on text that is not a
/// whole number.
/// </summary>
public struct EventRate               //Event확률에 관한 구조체
{
    public string           Index;                                    //Event 고유 인덱스
    public int              MaxLevelParsec;                           //목표 파섹
    public int              Level;                                    //Event 난이도
    /// <summary>
    /// Holds exactly three rates, read from EventRate01 to EventRate03 into indices 0 to 2.
    /// </summary>
    public int[]            LevelEventRate;                           //Event 발생확률
    public int              SpaceStationWarpCount;                    //우주정거장 워프 횟수
    public int              SpaceStationInitCount;                    //우주정거장 초기 출현 횟수
    public string           SpaceStationIndex;                        //우주정거장 스크립트 인덱스
    public string           EventEndIndex;                            //이벤트 엔딩 스크립트 인덱스

    //생성자
    public EventRate(XmlNode xn)
    {
        // The array is created first so the three rate slots below have somewhere to go.
        LevelEventRate          = new int[3];
        Index                   = xn["Index"].InnerText;
        // The XML element names differ from the field names: ObjectiveParsec feeds MaxLevelParsec
        // and EventDifficultyType feeds Level.
        MaxLevelParsec          = int.Parse(xn["ObjectiveParsec"].InnerText);
        Level                   = int.Parse(xn["EventDifficultyType"].InnerText);
        LevelEventRate[0]       = int.Parse(xn["EventRate01"].InnerText);
        LevelEventRate[1]       = int.Parse(xn["EventRate02"].InnerText);
        LevelEventRate[2]       = int.Parse(xn["EventRate03"].InnerText);
        // FixEventWarpCount and FixEventCount feed the two space station counters, and
        // SpaceEventIndex and StrongholdEventIndex feed the two script indices below.
        SpaceStationWarpCount   = int.Parse(xn["FixEventWarpCount"].InnerText);
        SpaceStationInitCount   = int.Parse(xn["FixEventCount"].InnerText);
        SpaceStationIndex       = xn["SpaceEventIndex"].InnerText;
        EventEndIndex           = xn["StrongholdEventIndex"].InnerText;
    }
}

/// <summary>
/// Built from an event node plus a list of localization elements. The title, description and reward
/// name start as lookup keys and are replaced by localized text wherever a matching element exists.
/// </summary>
public struct SpaceEvent                //우주 이벤트에 관한 구조체
{
    public string           Index;                              //Event 고유 인덱스
    public string           EventTitle;                         //Event 제목
    public string           EventTitle_Eng;
    public string           EventTitle_Dch;
    public string EventTitle_Rus;
    public string EventTitle_Ukr;
    public string           EventDescription;                   //Event 설명
    public string EventDescription_Eng;
    public string EventDescription_Dch;
    public string EventDescription_Rus;
    public string EventDescription_Ukr;
    /// <summary>
    /// TextType and ScriptIndex are copied as raw text with no parsing.
    /// </summary>
    public string           TextType;                           //대화창 타입
    public string           ScriptIndex;                        //Event 스크립트 인덱스
    public int              MinForwardParsec;                   //최소 이동 파섹 수
    public int              MaxForwardParsec;                   //최대 이동 파섹 수
    public int              BasicRewardRate;                    //기본 보상 지급 확률
    /// <summary>
    /// Holds a fully resolved RewardInfo, not just the key. It is built during construction from
    /// EventRewardIndex.
    /// </summary>
    public RewardInfo       BasicRewardIndex;                   //Event 보상 인덱스
    /// <summary>
    /// Starts at zero here, and no code in this struct sets it afterwards.
    /// </summary>
    public int              ParsecResult;                       //이동 이후 위치
    public string           ObjectResourceName;                 //Event별 오브젝트 리소스 이름
    public string           IconResourceName;                   //Event별 아이콘 리소스 이름
    public string           WarpDialogueIndex;                  //워프 이벤트별 발생 대사 스크립트
    public int              EventLimit;                         //이벤트 제한 횟수
    public string           NextEventIndex;                     //다음 스크립트 번호

    //생성자
    public SpaceEvent(XmlNode xn, XmlNodeList elem)
    {
        // At this point EventTitle and EventDescription hold keys. The loop further down compares
        // them with each element's InnerXml.
        Index               = xn["EventIndex"].InnerText;
        EventTitle          = xn["EventTitle"].InnerText;
        EventDescription    = xn["EventDescription"].InnerText;
        TextType            = xn["TextType"].InnerText;
        ScriptIndex         = xn["ScriptIndex"].InnerText;

        // "0" is the value each language keeps when no localization element matches. A struct
        // constructor also has to assign every field before it returns.
        EventTitle_Eng = EventDescription_Eng = "0";
        EventTitle_Dch = EventDescription_Dch = "0";
        EventTitle_Rus = EventDescription_Rus = "0";
        EventTitle_Ukr = EventDescription_Ukr = "0";

        MinForwardParsec    = int.Parse(xn["ForwardMinParsec"].InnerText);
        MaxForwardParsec    = int.Parse(xn["ForwardMaxParsec"].InnerText);
        BasicRewardRate     = int.Parse(xn["EventRewardRate"].InnerText);
        // Each SpaceEvent loads and parses the reward resource again through the RewardInfo
        // constructor, so building many events repeats that work once per event.
        BasicRewardIndex    = new RewardInfo(xn["EventRewardIndex"].InnerText,elem);
        ParsecResult        = 0;
        ObjectResourceName  = xn["EventObjectResource"].InnerText;
        IconResourceName    = xn["EventIconResource"].InnerText;
        WarpDialogueIndex   = xn["EventWarpScriptIndex"].InnerText;
        // Parsed as an int like the parsec and rate fields, so a non-numeric LimitEventCount
        // throws during construction.
        EventLimit          = int.Parse(xn["LimitEventCount"].InnerText);
        NextEventIndex      = xn["NextEventIndex"].InnerText;

        // k counts the successful matches of either kind. Once two are found, normally one title
        // and one description, the scan stops early.
        int k = 0;

        for (int i = 0; i < elem.Count; i++)
        {
            // A match means the element's whole inner XML equals the key. After a match,
            // EventTitle holds the Kor text, so later elements are compared against that text, not
            // the original key.
            if (EventTitle == elem[i].InnerXml)
            {
                // The element must carry all five attributes (Kor, Eng, Dch, Rus, Ukr). A missing
                // one returns null, and reading its InnerText throws.
                EventTitle          = elem[i].Attributes["Kor"].InnerText;
                EventTitle_Eng      = elem[i].Attributes["Eng"].InnerText;
                EventTitle_Dch      = elem[i].Attributes["Dch"].InnerText;
                EventTitle_Rus      = elem[i].Attributes["Rus"].InnerText;
                EventTitle_Ukr      = elem[i].Attributes["Ukr"].InnerText;
                k++;
            }
            else if (EventDescription == elem[i].InnerXml)
            {
                EventDescription    = elem[i].Attributes["Kor"].InnerText;
                EventDescription_Eng = elem[i].Attributes["Eng"].InnerText;
                EventDescription_Dch = elem[i].Attributes["Dch"].InnerText;
                EventDescription_Rus = elem[i].Attributes["Rus"].InnerText;
                EventDescription_Ukr = elem[i].Attributes["Ukr"].InnerText;
                k++;
            }
            // If a key has no matching element, the loop runs to the end of the list and that text
            // keeps its key or "0" defaults.
            if (k >= 2) break;
        }
    }
}

/// <summary>
/// Resolves a reward index into a name, localized names and a value range. It reads a resource file
/// for the numbers and a localization list for the names.
/// </summary>
public struct RewardInfo                //Event 보상에 대한 구조체
{
    public string           Index;                              //Event 보상 인덱스
    public string           Name;                               //Event 보상 이름
    public string           Name_Eng;
    public string           Name_Dch;
    public string           Name_Rus;
    public string           Name_Ukr;
    public int              MinValue;                           //보상 최소값
    public int              MaxValue;                           //보상 최대값

    /// <summary>
    /// Every field starts at "0" or zero, so an index with no match in the resource produces a
    /// reward with those defaults and no exception.
    /// </summary>
    public RewardInfo(string Index, XmlNodeList Elem)
    {
        this.Index = "0";
        Name = Name_Eng = Name_Dch = Name_Rus = Name_Ukr = "0";
        MinValue = MaxValue = 0;

        // The path is relative to a Resources folder. If the asset is missing or is not a
        // TextAsset, the as-cast gives null and reading .text throws.
        TextAsset EventReward = Resources.Load("XML/Bridge/Bridge_EventReward") as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(EventReward.text);

        // Collects every EventReward element anywhere in the document, at any depth.
        XmlNodeList ERList = doc.GetElementsByTagName("EventReward");

        // The loop has no break, so if several rewards share an index the last one in the document
        // wins.
        foreach (XmlNode Reward in ERList)
        {
            // The Index parameter hides the field of the same name, which is why the assignment
            // below uses this.Index.
            if (Reward["EventRewardIndex"].InnerText == Index)
            {
                this.Index = Reward["EventRewardIndex"].InnerText;
                // Name holds the name key at this point. The loop below swaps it for the localized
                // Kor text.
                Name = Reward["EventRewardNameIndex"].InnerText;
                // MinValue and MaxValue are stored as given, and nothing here checks that MinValue
                // is at most MaxValue.
                MinValue = int.Parse(Reward["MinValue"].InnerText);
                MaxValue = int.Parse(Reward["MaxValue"].InnerText);
            }
        }

        // Unlike the reward search, this loop stops at the first match. If no reward matched, Name
        // is still "0" and is compared against the elements as is.
        for (int i = 0; i < Elem.Count; i++)
        {
            if (Name == Elem[i].InnerXml)
            {
                Name                = Elem[i].Attributes["Kor"].InnerText;
                Name_Eng            = Elem[i].Attributes["Eng"].InnerText;
                Name_Dch            = Elem[i].Attributes["Dch"].InnerText;
                Name_Rus            = Elem[i].Attributes["Rus"].InnerText;
                Name_Ukr            = Elem[i].Attributes["Ukr"].InnerText;
                break;
            }
        }
    }
}

public partial class Bridge_Manager : MonoBehaviour
{
    //===============================================================================================================//
    // 함 수 명 : TumblebugShipResearch
    // 파라매터 : ShipInfomation Ship, int ResearchSlotNum, string _ResearchIndex
    //---------------------------------------------------------------------------------------------------------------//
    // 함수기능 : 연구 완료시 연구효과를 적용시키는 함수
    //===============================================================================================================//
    private ShipInfomation TumblebugShipResearch(ShipInfomation Ship, int ResearchSlotNum, string _ResearchIndex)
    {
        // sub counts how many skills were changed, and each case stops its loop once it reaches
        // the expected count: 1 for the cases that search by SkillIndex, 3 for "1021603" and 2 for
        // "1021604" to "1021606". Only one case runs per call, so the shared counter starts at
        // zero for each.
        int sub = 0;
        // An unknown research index matches no case and the ship comes back unchanged. Nothing
        // records that a research was already applied, so a second call with the same index
        // applies the additive effects again.
        switch (_ResearchIndex)
        {
            // "1021501" to "1021505", "1021601" and "1021602" share one body. It finds the skill
            // whose SkillIndex equals the text form of Effect[0] in this research slot and sets
            // both research flags on it.
            case "1021501":
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    // The comparison is exact string equality, so the text form of Effect[0] must
                    // match SkillIndex character for character.
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        // Builds a new entry from the current one, changes it, and stores it back
                        // at the same position.
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        temp.SkillMainInfo.ResearchType = true;
                        temp.SkillResearchType = true;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }
                    // The check comes after the match test, so the loop ends right after the first
                    // matching skill, and any later skills with the same index are left alone.
                    if (sub == 1) break;
                }
                break;
            case "1021502":
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        temp.SkillMainInfo.ResearchType = true;
                        temp.SkillResearchType = true;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }
                    if (sub == 1) break;
                }
                break;
            case "1021503":
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        temp.SkillMainInfo.ResearchType = true;
                        temp.SkillResearchType = true;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }
                    if (sub == 1) break;
                }
                break;
            case "1021504":
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        temp.SkillMainInfo.ResearchType = true;
                        temp.SkillResearchType = true;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }
                    if (sub == 1) break;
                }
                break;
            case "1021505":
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        temp.SkillMainInfo.ResearchType = true;
                        temp.SkillResearchType = true;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }
                    if (sub == 1) break;
                }
                break;
            case "1021601":
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        temp.SkillMainInfo.ResearchType = true;
                        temp.SkillResearchType = true;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }
                    if (sub == 1) break;
                }
                break;
            case "1021602":
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        temp.SkillMainInfo.ResearchType = true;
                        temp.SkillResearchType = true;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }
                    if (sub == 1) break;
                }
                break;
            case "1021603":                                 //어뢰 증강장치 1,2,3 탄수 증가
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    // Here skills are matched by indexCode, not SkillIndex. Up to three skills,
                    // with codes 22201, 22202 and 22203, can be changed.
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 22201 || Ship.ShipSkill[i].SkillMainInfo.indexCode == 22202 || Ship.ShipSkill[i].SkillMainInfo.indexCode == 22203)
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        // Effect[0] is added to the main info count, then the int copy is
                        // refreshed from it. For example, a count of 4 with Effect[0] = 2 gives 6
                        // in both, and any fractional part of the sum is dropped by the cast.
                        temp.SkillMainInfo.ObjectMaxCount += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        temp.SkillObjectMaxCount = (int)temp.SkillMainInfo.ObjectMaxCount;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }

                    if (sub == 3) break;
                }
                break;
            case "1021604"://기뢰 증강장치 1,2 사정거리 증가
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    // Cases "1021604" to "1021606" all target the two skills with indexCode 22204
                    // or 22205, so each loop stops after two matches.
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 22204 || Ship.ShipSkill[i].SkillMainInfo.indexCode == 22205)
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        // The range is raised on SkillMainInfo first, and SkillUseRange is then
                        // rebuilt from it as an int so the two fields agree.
                        temp.SkillMainInfo.useRange += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        temp.SkillUseRange = (int)temp.SkillMainInfo.useRange;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }

                    if (sub == 2) break;
                }
                break;
            case "1021605": //기뢰 증강장치 1,2 탄수 증가
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 22204 || Ship.ShipSkill[i].SkillMainInfo.indexCode == 22205)
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        // This is the same count update as in "1021603", applied to the two-skill
                        // group.
                        temp.SkillMainInfo.ObjectMaxCount += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        temp.SkillObjectMaxCount = (int)temp.SkillMainInfo.ObjectMaxCount;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }

                    if (sub == 2) break;
                }
                break;
            case "1021606": //기뢰 증강장치 1,2 파괴력 증가
                for (int i = 0; i < Ship.ShipSkill.Count; i++)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 22204 || Ship.ShipSkill[i].SkillMainInfo.indexCode == 22205)
                    {
                        ShipSkillInfo temp = new ShipSkillInfo(Ship.ShipSkill[i]);

                        // Unlike the other cases, this one changes ObjectDamage on the entry
                        // itself, then copies the truncated value into SkillObjInfo.UseDamage.
                        temp.ObjectDamage += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        temp.SkillObjInfo.UseDamage = (int)temp.ObjectDamage;

                        Ship.ShipSkill[i] = temp;
                        sub++;
                    }

                    if (sub == 2) break;
                }
                break;

        }


        // The caller gets the updated ship through this return value.
        return Ship;
    }

    //===============================================================================================================//
    // 함 수 명 : ShipItemApply
    // 파라매터 : int ShipSlotNum, int itemNum
    //---------------------------------------------------------------------------------------------------------------//
    // 함수기능 : 유닛 장비 효과를 적용시키는 함수
    //===============================================================================================================//

    public void ShipItemApply(int ShipSlotNum, int itemNum)
    {
        // The ship is read from the global save data, and the changes below only reach that data
        // through the write-back at the end of the method.
        ShipInfomation Ship = XmlSaveLoad.Game_Data.ShipInfo[ShipSlotNum];
        // ItemEffectCondition and Value are read as parallel arrays: entry effectNum of one gives
        // the code, and the same entry of the other gives its amount.
        ShipItemStatus ItemDescrip = Ship.ShipEquip[itemNum]; ;

        // Effects are applied in array order. An item with several codes changes the ship once per
        // code.
        for (int effectNum = 0; effectNum < ItemDescrip.ItemEffectCondition.Length; effectNum++)
        {
            // A code with no case here is ignored, and "118" to "120" are explicit no-ops.
            switch (ItemDescrip.ItemEffectCondition[effectNum])
            {
                case "101":     //최대 체력이 상승한다.
                    // The amount is cast to int before it is added, so a fractional Value loses
                    // its fraction for health, speed, energy, energy recovery and break recovery
                    // time.
                    Ship.ShipMaxHealth += (int)ItemDescrip.Value[effectNum];
                    break;
                case "102":     //기본 속도(이동 시)가 상승한다.
                    Ship.ShipSpeed += (int)ItemDescrip.Value[effectNum];
                    break;
                case "103":     //기본 가속도(이동 시)가 상승한다.
                    Ship.ShipAccel += ItemDescrip.Value[effectNum];
                    break;
                case "104":     //최대 회전속도(이동 시)가 상승한다.
                    Ship.ShipMaxRotateAccel += ItemDescrip.Value[effectNum];
                    break;
                case "105":     //회전 가속도(이동 시)가 상승한다.
                    Ship.ShipRotateAccel += ItemDescrip.Value[effectNum];
                    break;

                case "106":     // 무기 스킬들의 이동 딜레이 타입(소형, 중형, 대형)이 감소한다.
                    // Code "106" reaches every skill that has a weapon (SkillWeaponIndex not "0")
                    // and adds the same amount to all three BreakeType values.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            temp.SkillWeaponInfo.BreakeType01 += ItemDescrip.Value[effectNum];
                            temp.SkillWeaponInfo.BreakeType02 += ItemDescrip.Value[effectNum];
                            temp.SkillWeaponInfo.BreakeType03 += ItemDescrip.Value[effectNum];

                            Ship.ShipSkill[i] = temp;
                        }
                    }
                    break;
                case "107":     //근접 무기 스킬들의 시전 시간이 감소한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            // The character at index 4 of SkillWeaponIndex picks the group: "1"
                            // for codes 107, 109 and 111, "2" for 108, 110 and 112, and "3" for
                            // 113 and 114. A weapon index shorter than five characters throws
                            // here.
                            if (temp.SkillWeaponIndex[4].ToString() == "1")
                            {
                                // Value is added as is, so its sign decides whether the cast time
                                // goes up or down. Release subtracts the same amount.
                                temp.SkillWeaponInfo.Weapon_Time += ItemDescrip.Value[effectNum];
                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "108":     //원거리 무기 스킬들의 시전 시간이 감소한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "2")
                            {
                                temp.SkillWeaponInfo.Weapon_Time += ItemDescrip.Value[effectNum];
                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "109":     //근접 무기 스킬들의 시전 유효거리가 상승한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "1")
                            {
                                temp.SkillWeaponInfo.Weapon_View_Distance += ItemDescrip.Value[effectNum];
                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "110":     //원거리 무기 스킬들의 시전 유효거리가 상승한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "2")
                            {
                                temp.SkillWeaponInfo.Weapon_View_Distance += ItemDescrip.Value[effectNum];
                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "111":     //근접 무기 스킬들의 피해량이 증가한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "1")
                            {
                                // This is a percentage multiplier, not an addition. A damage of 50
                                // with Value 20 becomes 50 × 120 / 100 = 60, and WeaponDamage
                                // takes the int part of the result.
                                temp.SkillWeaponInfo.Weapon_Damage = temp.SkillWeaponInfo.Weapon_Damage * (100f + ItemDescrip.Value[effectNum]) / 100f;
                                temp.WeaponDamage = (int)temp.SkillWeaponInfo.Weapon_Damage;

                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "112":     //원거리 무기 스킬들의 피해량이 증가한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "2")
                            {
                                // This is the same percentage formula as code 111, applied to
                                // group "2".
                                temp.SkillWeaponInfo.Weapon_Damage = temp.SkillWeaponInfo.Weapon_Damage * (100f + ItemDescrip.Value[effectNum]) / 100f;
                                temp.WeaponDamage = (int)temp.SkillWeaponInfo.Weapon_Damage;

                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "113":     //유도 무기 스킬들의 피해량이 증가한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "3")
                            {
                                // This is the same percentage formula as code 111, applied to
                                // group "3".
                                temp.SkillWeaponInfo.Weapon_Damage = temp.SkillWeaponInfo.Weapon_Damage * (100f + ItemDescrip.Value[effectNum]) / 100f;
                                temp.WeaponDamage = (int)temp.SkillWeaponInfo.Weapon_Damage;

                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "114":     //유도 무기 스킬들의 유도 시간이 증가한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "3")
                            {
                                // Guide time is changed only for group "3" weapons.
                                temp.SkillWeaponInfo.Guide_Time += ItemDescrip.Value[effectNum];

                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "115":     //최대 스킬 에너지가 상승한다.
                    Ship.ShipEnergy += (int)ItemDescrip.Value[effectNum];
                    break;
                case "116":     //스킬 에너지 회복 속도가 상승한다.
                    Ship.ShipEnergyRecovery += (int)ItemDescrip.Value[effectNum];
                    break;
                case "117":     //보유한 모든 스킬이 사용하는 에너지가 감소한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        // Integer arithmetic truncates. A cost of 15 with Value 30 gives 15 × 70 /
                        // 100 = 10, not 10.5. Unlike the weapon codes, this applies to every
                        // skill, weapon or not.
                        temp.SkillPowerUse = temp.SkillPowerUse * (100 - (int)ItemDescrip.Value[effectNum]) / 100;
                        // usePowerInterval is kept equal to SkillPowerUse so both fields agree
                        // after the cut.
                        temp.SkillMainInfo.usePowerInterval = temp.SkillPowerUse;
                        
                        Ship.ShipSkill[i] = temp;
                    }
                    break;
                case "118":
                    break;
                case "119":
                    break;
                case "120":
                    break;
                case "121":     //브레이크에 대한 저항력이 상승한다
                    Ship.ShipBreakResist += ItemDescrip.Value[effectNum];
                    break;
                case "122":     //브레이크가 걸렸을 때 브레이크 시간이 짧아진다.
                    // The sign is reversed compared with the neighbouring codes: the amount is
                    // subtracted here and added back on release.
                    Ship.BreakRecoveryTime -= (int)ItemDescrip.Value[effectNum];
                    break;
                case "123":     //유닛 파괴에 의한 스킬 에너지 소진에 대한 저항력이 상승한다.
                    Ship.ShipDestroyEnergyResist += ItemDescrip.Value[effectNum];
                    break;
            }
        }

        // Storing the modified ship back into its slot is what makes the changes persist in the
        // save data.
        XmlSaveLoad.Game_Data.ShipInfo[ShipSlotNum] = Ship;

        // If a skill description is open, it is redrawn. The character at index 1 of the object's
        // name is parsed as a digit and lowered by one to get a zero-based skill slot, so a '3'
        // there gives slot 2, and a non-digit throws.
        if (ButtonMng.CurrentSkillObj != null)
            ButtonMng.SkillDescription(ShipSlotNum, int.Parse(ButtonMng.CurrentSkillObj.name[1].ToString()) - 1);
    }

    //===============================================================================================================//
    // 함 수 명 : ShipItemRelease
    // 파라매터 : int ShipSlotNum, int itemNum
    //---------------------------------------------------------------------------------------------------------------//
    // 함수기능 : 유닛 장비 해제시 효과를 제거시키는 함수
    //===============================================================================================================//

    public void ShipItemRelease(int ShipSlotNum, int itemNum)
    {
        // This mirrors ShipItemApply code by code. Because it reads the effects from
        // ShipEquip[itemNum], it must run while the item being removed is still in that slot.
        ShipInfomation Ship = XmlSaveLoad.Game_Data.ShipInfo[ShipSlotNum];
        ShipItemStatus ItemDescrip = Ship.ShipEquip[itemNum];

        for (int effectNum = 0; effectNum < ItemDescrip.ItemEffectCondition.Length; effectNum++)
        {
            switch (ItemDescrip.ItemEffectCondition[effectNum])
            {
                case "101":     //최대 체력이 상승한다.
                    Ship.ShipMaxHealth -= (int)ItemDescrip.Value[effectNum];
                    // Current health is clamped only after max health is lowered. For example,
                    // current 120 with max dropping from 130 to 110 ends at 110, and no other stat
                    // is clamped this way.
                    Ship.ShipCurrentHealth = Mathf.Clamp(Ship.ShipCurrentHealth, 0, Ship.ShipMaxHealth);
                    break;
                case "102":     //기본 속도(이동 시)가 상승한다.
                    Ship.ShipSpeed -= (int)ItemDescrip.Value[effectNum];
                    break;
                case "103":     //기본 가속도(이동 시)가 상승한다.
                    Ship.ShipAccel -= ItemDescrip.Value[effectNum];
                    break;
                case "104":     //최대 회전속도(이동 시)가 상승한다.
                    Ship.ShipMaxRotateAccel -= ItemDescrip.Value[effectNum];
                    break;
                case "105":     //회전 가속도(이동 시)가 상승한다.
                    Ship.ShipRotateAccel -= ItemDescrip.Value[effectNum];
                    break;

                case "106":     // 무기 스킬들의 이동 딜레이 타입(소형, 중형, 대형)이 감소한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            // Subtracting the same amount that apply added brings all three
                            // BreakeType values back to their earlier values.
                            temp.SkillWeaponInfo.BreakeType01 -= ItemDescrip.Value[effectNum];
                            temp.SkillWeaponInfo.BreakeType02 -= ItemDescrip.Value[effectNum];
                            temp.SkillWeaponInfo.BreakeType03 -= ItemDescrip.Value[effectNum];

                            Ship.ShipSkill[i] = temp;
                        }
                    }
                    break;
                case "107":     //근접 무기 스킬들의 시전 시간이 감소한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "1")
                            {
                                // This undoes code 107 by subtracting what apply added, for group
                                // "1" weapons only.
                                temp.SkillWeaponInfo.Weapon_Time -= ItemDescrip.Value[effectNum];
                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "108":     //원거리 무기 스킬들의 시전 시간이 감소한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "2")
                            {
                                temp.SkillWeaponInfo.Weapon_Time -= ItemDescrip.Value[effectNum];
                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "109":     //근접 무기 스킬들의 시전 유효거리가 상승한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "1")
                            {
                                temp.SkillWeaponInfo.Weapon_View_Distance -= ItemDescrip.Value[effectNum];
                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "110":     //원거리 무기 스킬들의 시전 유효거리가 상승한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "2")
                            {
                                temp.SkillWeaponInfo.Weapon_View_Distance -= ItemDescrip.Value[effectNum];
                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "111":     //근접 무기 스킬들의 피해량이 증가한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "1")
                            {
                                // Dividing by (100 + Value) reverses the apply multiplier: 60 ×
                                // 100 / 120 = 50. WeaponDamage is rebuilt from the float, not from
                                // the old int, so the apply truncation does not build up.
                                temp.SkillWeaponInfo.Weapon_Damage = temp.SkillWeaponInfo.Weapon_Damage * 100f / (100f + ItemDescrip.Value[effectNum]);
                                temp.WeaponDamage = (int)temp.SkillWeaponInfo.Weapon_Damage;

                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "112":     //원거리 무기 스킬들의 피해량이 증가한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "2")
                            {
                                // This reverses the code 112 multiplier the same way.
                                temp.SkillWeaponInfo.Weapon_Damage = temp.SkillWeaponInfo.Weapon_Damage * 100f / (100f + ItemDescrip.Value[effectNum]);
                                temp.WeaponDamage = (int)temp.SkillWeaponInfo.Weapon_Damage;

                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "113":     //유도 무기 스킬들의 피해량이 증가한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "3")
                            {
                                // This reverses the code 113 multiplier the same way.
                                temp.SkillWeaponInfo.Weapon_Damage = temp.SkillWeaponInfo.Weapon_Damage * 100f / (100f + ItemDescrip.Value[effectNum]);
                                temp.WeaponDamage = (int)temp.SkillWeaponInfo.Weapon_Damage;

                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "114":     //유도 무기 스킬들의 유도 시간이 증가한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        if (temp.SkillWeaponIndex != "0")
                        {
                            if (temp.SkillWeaponIndex[4].ToString() == "3")
                            {
                                // This undoes code 114 for group "3" weapons only.
                                temp.SkillWeaponInfo.Guide_Time -= ItemDescrip.Value[effectNum];

                                Ship.ShipSkill[i] = temp;
                            }
                        }
                    }
                    break;
                case "115":     //최대 스킬 에너지가 상승한다.
                    // The energy maximum is lowered, and no current-energy clamp follows, unlike
                    // health under code 101.
                    Ship.ShipEnergy -= (int)ItemDescrip.Value[effectNum];
                    break;
                case "116":     //스킬 에너지 회복 속도가 상승한다.
                    Ship.ShipEnergyRecovery -= (int)ItemDescrip.Value[effectNum];
                    break;
                case "117":     //보유한 모든 스킬이 사용하는 에너지가 감소한다.
                    for (int i = 0; i < Ship.ShipSkill.Count; i++)
                    {
                        ShipSkillInfo temp = Ship.ShipSkill[i];

                        // This inverts the percentage reduction, rounding up what apply cut off.
                        // For example, 80 with a value of 20 gives 80 × 100 / 80 = 100, and 10
                        // with 30 gives 15. A value of 100 would divide by zero.
                        temp.SkillPowerUse = (temp.SkillPowerUse * 100 + 99 - (int)ItemDescrip.Value[effectNum]) / (100 - (int)ItemDescrip.Value[effectNum]);

                        // This keeps usePowerInterval equal to the restored cost.
                        temp.SkillMainInfo.usePowerInterval = temp.SkillPowerUse;

                        Ship.ShipSkill[i] = temp;
                    }
                    break;
                case "118":
                    break;
                case "119":
                    break;
                case "120":
                    break;
                case "121":     //브레이크에 대한 저항력이 상승한다
                    Ship.ShipBreakResist -= ItemDescrip.Value[effectNum];
                    break;
                case "122":     //브레이크가 걸렸을 때 브레이크 시간이 짧아진다.
                    // Adding the amount back undoes the subtraction made by code 122 in
                    // ShipItemApply.
                    Ship.BreakRecoveryTime += (int)ItemDescrip.Value[effectNum];
                    break;
                case "123":     //유닛 파괴에 의한 스킬 에너지 소진에 대한 저항력이 상승한다.
                    Ship.ShipDestroyEnergyResist -= ItemDescrip.Value[effectNum];
                    break;
            }
        }

        // Without this write-back, the reverted stats would never reach the save data.
        XmlSaveLoad.Game_Data.ShipInfo[ShipSlotNum] = Ship;

        if (ButtonMng.CurrentSkillObj != null)
            ButtonMng.SkillDescription(ShipSlotNum, int.Parse(ButtonMng.CurrentSkillObj.name[1].ToString()) - 1);
    }

    /// <summary>
    /// Clamps negative gold and particles to zero in the save data, reports achievements once
    /// thresholds are reached, and refreshes the two top-bar labels.
    /// </summary>
    public void GoldParticleRefresh()
    {
        // The clamp writes straight into Game_Data, so any later reads also see zero instead of a
        // negative amount.
        if (XmlSaveLoad.Game_Data.Gold < 0) XmlSaveLoad.Game_Data.Gold = 0;
        if (XmlSaveLoad.Game_Data.Particles < 0) XmlSaveLoad.Game_Data.Particles = 0;

        // 구글 업적테스트용 코드
        if (Platform_Manager.PM != null)
        {
            // Nothing records that an achievement was already reported, so every refresh at 10000
            // gold or more reports it again.
            if (XmlSaveLoad.Game_Data.Gold >= 10000)
                Platform_Manager.PM.Platform_ReportAchievement( "ACHIEVEMENT_ID_GOLD" );

            // RecoveryGold is checked but, unlike Gold, it is never clamped.
            if (XmlSaveLoad.Game_Data.RecoveryGold >= 20000)
                Platform_Manager.PM.Platform_ReportAchievement( "ACHIEVEMENT_ID_RECOVERY_GOLD" );
        }

        // FindChild returns null for a wrong path, and GetComponent on it then throws. "n0"
        // formats with no decimals and the current culture's group separator, so 12345 shows as
        // "12,345" under English settings.
        ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/GoldIcon/DGoldLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.Gold.ToString("n0");
        ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/ParticleIcon/DParticleLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.Particles.ToString("n0");
    }

    /// <summary>
    /// Rewrites a script string: each '$' becomes a newline, and each '%' is dropped together with
    /// the two characters after it.
    /// </summary>
    private string ScriptConversion(string ScriptIndex)
    {
        string _Script = ScriptIndex;
        StringBuilder sb = new StringBuilder();

        // Tracing "A%1Bc$D": 'A' is kept, then at '%' i jumps by two and the loop's own increment
        // skips '1' and 'B', 'c' is kept, '$' becomes a newline and 'D' is kept, giving "Ac", a
        // newline, then "D". A '%' within two characters of the end just ends the loop.
        for (int i = 0; i < _Script.Length; i++)
        {
            if (_Script[i] == '$')
                sb.Append('\n');
            else if (_Script[i] == '%')
                i += 2;
            else
                sb.Append(_Script[i]);
        }

        return sb.ToString();
    }
}
