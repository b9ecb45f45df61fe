/*
 * Holds one mission record from the mission database: its identity, battle and mission types,
 * target, enemy setup, and the success and fail conditions with their values and times. A record
 * can be created empty, read from a Mission XML node, or copied from another record. It is
 * serializable, so Unity can show it in the inspector.
 */
#region Standard Dependencies
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;
#endregion
#region Custom Dependencies
#endregion
[System.Serializable]
public class MissionDBStatus
{
    public string MissionIndex;         // 임무의 번호
    public string Title;                // 임무의 타이틀
    public string NextStageIndex;       // 다음 임무 번호
    public int BattleType;              // 전투 타입. 0순수 임무. 1공략. 3방어. 4보스
    public int MissionType;             // 임무타입. 0완전파괴, 1생존, 2지정폭파, 3지정방어
    public int EventTarget;             // 임무의 대상 오브젝트. 0없음, 5총알, 6유도탄, 7기뢰, 8소행성, 11외계인

    public int EnemyType;               // 적 등장 방식 타입. 0초기고정, 1중반이후 생성, 2전체
    public int DifficultyType;          // 0~ 

    public int Num;                     // 이벤트 1개에 등장하는 타겟의 숫자
    public string SuccessCondition01;
    public int SuccessValue;
    public int SuccessValueTime01;
    public int SuccessObjectValueCount;

    public string FailCondition01;
    public int FailValue;
    public int FailValueTime01;
    public int FailObjectValueCount;    

    // NULL
    public MissionDBStatus()
    {
        MissionIndex = null;
        Title = null;
        NextStageIndex = null;
        BattleType = 0;
        MissionType = 0;
        EventTarget = 0;
        EnemyType = 0;
        DifficultyType = 0;
        Num = 0;
        SuccessCondition01 = null;
        SuccessValue = 0;
        SuccessValueTime01 = 0;
        SuccessObjectValueCount = 0;
        FailCondition01 = null;
        FailValue = 0;
        FailValueTime01 = 0;
        FailObjectValueCount = 0;
    }

    // XML 읽기
    public MissionDBStatus(XmlNode xn)
    {
        // Every named child element must be present: a missing one makes the indexer return null
        // and throws NullReferenceException. int.Parse throws FormatException on text that is not
        // a whole number, so one bad node stops the whole mission file from loading.
        MissionIndex = xn["MissionIndex"].InnerText;
        Title = xn["Title"].InnerText;
        NextStageIndex = xn["NextStageIndex"].InnerText;
        BattleType = int.Parse(xn["BattleType"].InnerText);
        MissionType = int.Parse(xn["MissionType"].InnerText);
        EventTarget = int.Parse(xn["EventTarget"].InnerText);
        EnemyType = int.Parse(xn["EnemyType"].InnerText);
        DifficultyType = int.Parse(xn["DifficultyType"].InnerText);
        Num = int.Parse(xn["Num"].InnerText);
        SuccessCondition01 = xn["SuccessCondition01"].InnerText;
        SuccessValue = int.Parse(xn["SuccessValue"].InnerText);
        SuccessValueTime01 = int.Parse(xn["SuccessValueTime01"].InnerText);
        // The two object-value counts are not read from the XML and start at 0 for every record
        // built this way.
        SuccessObjectValueCount = 0;
        FailCondition01 = xn["FailCondition01"].InnerText;
        FailValue = int.Parse(xn["FailValue"].InnerText);
        FailValueTime01 = int.Parse(xn["FailValueTime01"].InnerText);
        FailObjectValueCount = 0;
    }

    /// <summary>
    /// All fields are strings or ints, so this field-by-field copy leaves the new record
    /// independent of the source and carries over the current count values. A null argument throws.
    /// </summary>
    public MissionDBStatus(MissionDBStatus _MissionDBStatus)
    {
        MissionIndex = _MissionDBStatus.MissionIndex;
        Title = _MissionDBStatus.Title;
        NextStageIndex = _MissionDBStatus.NextStageIndex;
        BattleType = _MissionDBStatus.BattleType;
        MissionType = _MissionDBStatus.MissionType;
        EventTarget = _MissionDBStatus.EventTarget;
        EnemyType = _MissionDBStatus.EnemyType;
        DifficultyType = _MissionDBStatus.DifficultyType;
        Num = _MissionDBStatus.Num;
        SuccessCondition01 = _MissionDBStatus.SuccessCondition01;
        SuccessValue = _MissionDBStatus.SuccessValue;
        SuccessValueTime01 = _MissionDBStatus.SuccessValueTime01;
        SuccessObjectValueCount = _MissionDBStatus.SuccessObjectValueCount;
        FailCondition01 = _MissionDBStatus.FailCondition01;
        FailValue = _MissionDBStatus.FailValue;
        FailValueTime01 = _MissionDBStatus.FailValueTime01;
        FailObjectValueCount = _MissionDBStatus.FailObjectValueCount;
    }
}
