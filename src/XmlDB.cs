/*
 * Loads game data from XML text assets in Resources and turns each matching element into a data
 * object held in public lists. SkillOBJ reads one element's child values into fields. WeaponDB and
 * ShipDB do all their loading inside their constructors, swapping in infinity-mode files when
 * XmlSaveLoad.Game_Data is set and InfinityModeCheck is true. ShipDB also picks random ship names
 * and localizes enemy ship names by XmlSaveLoad.Status_Data.GameLanguage, so that static state
 * must be ready before a ShipDB is built. Each constructor sets loadEnd only after all of its
 * lists are filled.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 무기 1개의 정보값들
/// </summary>
[System.Serializable]
public class SkillOBJ
{
    public string Index;
    public string NameKor;
    public float LifeTime;
    public float Speed;
    public float Height;
    public float MinHeight;
    public float MaxHeight;
    public float AimTime;          // 유도탄 조준시간
    public float WeaponBulletSpeed;
    public float WeaponTime;
    public float UseDamage;
    public float ViewRange;        // 시야거리
    public float MaxAngle;         // 최대 각도

    public float BulletSpeed;      // 내부 탄속
    public float BreakeType01;     // 내부 추밀도
    public float BreakeType02;     // 내부 파괴력
    public float BreakeType03;     // 내부 모듈 데미지 확률/양 X

    /// <summary>
    /// Every listed child element must exist, or the indexer returns null and reading InnerText
    /// throws. Decimals such as "1.5" are read with the invariant culture, whatever the locale.
    /// </summary>
    public SkillOBJ(XmlNode _OBJNode)
    {
        // Index stays text because the skill script in this document switches on it as a string
        // such as "1101" or "1303", so any extra spaces or leading zeros in the XML would stop it
        // matching.
        Index = _OBJNode["Index"].InnerText;
        NameKor = _OBJNode["NameKor"].InnerText;
        LifeTime = float.Parse(_OBJNode["LifeTime"].InnerText, CultureInfo.InvariantCulture);
        Speed = float.Parse(_OBJNode["Speed"].InnerText, CultureInfo.InvariantCulture);
        Height = float.Parse(_OBJNode["Height"].InnerText, CultureInfo.InvariantCulture);
        MinHeight = float.Parse(_OBJNode["MinHeight"].InnerText, CultureInfo.InvariantCulture);
        MaxHeight = float.Parse(_OBJNode["MaxHeight"].InnerText, CultureInfo.InvariantCulture);
        AimTime = float.Parse(_OBJNode["AimTime"].InnerText, CultureInfo.InvariantCulture);
        WeaponBulletSpeed = float.Parse(_OBJNode["WeaponBulletSpeed"].InnerText, CultureInfo.InvariantCulture);
        WeaponTime = float.Parse(_OBJNode["WeaponTime"].InnerText, CultureInfo.InvariantCulture);
        UseDamage = float.Parse(_OBJNode["UseDamage"].InnerText, CultureInfo.InvariantCulture);
        ViewRange = float.Parse(_OBJNode["ViewRange"].InnerText, CultureInfo.InvariantCulture);
        MaxAngle = float.Parse(_OBJNode["MaxAngle"].InnerText, CultureInfo.InvariantCulture);

        BulletSpeed = float.Parse(_OBJNode["BulletSpeed"].InnerText, CultureInfo.InvariantCulture);
        BreakeType01 = float.Parse(_OBJNode["BreakeType01"].InnerText, CultureInfo.InvariantCulture);
        BreakeType02 = float.Parse(_OBJNode["BreakeType02"].InnerText, CultureInfo.InvariantCulture);
        BreakeType03 = float.Parse(_OBJNode["BreakeType03"].InnerText, CultureInfo.InvariantCulture);                     
    }

    /// <summary>
    /// Leaves every field at its default: Index and NameKor null and every number 0.
    /// </summary>
    public SkillOBJ()
    { }
}

/// <summary>
/// 무기 정보 파싱
/// </summary>
public class WeaponDB
{
    public List<User_Ship_Weapon_Data> UserWeaponDataList;
    public List<User_Ship_Weapon_Data> EnemyWeaponDataList;

    public XmlNodeList elem_UserWeapon;
    public XmlNodeList elem_EnemyWeapon;

    public bool loadEnd;

    public WeaponDB()
    {
        // The default file is loaded first and replaced only when both Game_Data is non-null and
        // InfinityModeCheck is true.
        TextAsset textAsset = Resources.Load("XML/Ship/Inship_User_Vessel_Weapon") as TextAsset;
        if (XmlSaveLoad.Game_Data != null)
        {
            if (XmlSaveLoad.InfinityModeCheck)
            {
                textAsset = Resources.Load("XML/Infinity/Infinite_Inship_User_Vessel_Weapon") as TextAsset;
            }
        }
        XmlDocument doc = new XmlDocument();
        // The "as" cast yields null if the resource is missing or is not a TextAsset, and reading
        // .text then throws before any list is built.
        doc.LoadXml(textAsset.text);

        // GetElementsByTagName finds every element with this name at any depth, in document order,
        // so list positions follow the order in the file.
        elem_UserWeapon = doc.GetElementsByTagName("UserVesselWeapon");

        UserWeaponDataList = new List<User_Ship_Weapon_Data>();
        foreach (XmlNode node in elem_UserWeapon)
        {
            UserWeaponDataList.Add(new User_Ship_Weapon_Data(node));
        }

        textAsset = Resources.Load("XML/Ship/Inship_Enemy_Vessel_Weapon") as TextAsset;
        if (XmlSaveLoad.Game_Data != null)
        {
            if (XmlSaveLoad.InfinityModeCheck)
            {
                textAsset = Resources.Load("XML/Infinity/Infinite_Inship_Enemy_Vessel_Weapon") as TextAsset;
            }
        }
        // A fresh document is used for the enemy file so the user weapon node list keeps pointing
        // at the first file's nodes.
        doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        elem_EnemyWeapon = doc.GetElementsByTagName("EnemyVesselWeapon");

        EnemyWeaponDataList = new List<User_Ship_Weapon_Data>();
        foreach (XmlNode node in elem_EnemyWeapon)
        {
            EnemyWeaponDataList.Add(new User_Ship_Weapon_Data(node));
        }

        // Set last, so it is true only once both weapon lists are complete.
        loadEnd = true;

        // Unloads the asset textAsset currently holds, which at this point is the enemy weapon
        // file.
        Resources.UnloadAsset(textAsset);
    }
}

/// <summary>
/// 함선 정보 파싱
/// </summary>
public class ShipDB
{
    public List<User_Ship_Data> UserShipDataList;
    public List<AI_MoveScript> UserAIDataList;
    public List<AI_SkillScript> UserSkillAIDataList;

    public List<Enemy_Ship_Data> EnemyShipDataList;
    public List<List<Enemy_Ship_Data>> EnemyRandomShipDataList;
    public List<AI_MoveScript> EnemyAIDataList;
    public List<AI_SkillScript> EnemySkillAIDataList;

    public List<TextInfoData> ShipInfoDataList;

    public List<string> ShipRandomName;

    public XmlNodeList elem_UserShip;
    public XmlNodeList elem_UserShipAI;
    public XmlNodeList elem_UserShipSkill;
    public XmlNodeList elem_EnemyShip;
    public XmlNodeList elem_EnemyRandomPartsShip;
    public XmlNodeList elem_EnemyShipAI;
    public XmlNodeList elem_EnemyShipSkill;
    public XmlNodeList elem_ShipRandomName;

    public bool loadEnd;

    /// <summary>
    /// 함선 생성 시 기본 정보 (시작 생성자)
    /// </summary>
    public ShipDB()
    {
        TextAsset textAsset = Resources.Load("XML/Ship/Inship_User_Vessel_Status") as TextAsset;
        // Only the user and enemy status files have infinity variants; the AI, skill AI, random
        // parts and name files are always read from the default paths.
        if (XmlSaveLoad.Game_Data != null) if(XmlSaveLoad.InfinityModeCheck) textAsset = Resources.Load("XML/Infinity/Infinite_Inship_User_Vessel_Status") as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        elem_UserShip = doc.GetElementsByTagName("UserVesselStatus");

        textAsset = Resources.Load("XML/Ship/Inship_User_Vessel_AI_Status") as TextAsset;
        doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        // The AI and skill AI files both use "Status" elements, and each is parsed into its own
        // document, so the four node lists stay separate.
        elem_UserShipAI = doc.GetElementsByTagName("Status");

        textAsset = Resources.Load("XML/Ship/Inship_User_Vessel_AI_SkillStatus") as TextAsset;
        doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        elem_UserShipSkill = doc.GetElementsByTagName("Status");

        textAsset = Resources.Load("XML/Ship/Inship_Enemy_Vessel_Status") as TextAsset;
        if (XmlSaveLoad.Game_Data != null) if (XmlSaveLoad.InfinityModeCheck) textAsset = Resources.Load("XML/Infinity/Infinite_Inship_Enemy_Vessel_Status") as TextAsset;
        doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        elem_EnemyShip = doc.GetElementsByTagName("EnemyVesselStatus");

        textAsset = Resources.Load("XML/Ship/Inship_Enemy_Random_Vessel_Parts") as TextAsset;
        doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        elem_EnemyRandomPartsShip = doc.GetElementsByTagName("RandomVessel");

        textAsset = Resources.Load("XML/Ship/Inship_Enemy_Vessel_AI_Status") as TextAsset;
        doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        elem_EnemyShipAI = doc.GetElementsByTagName("Status");

        textAsset = Resources.Load("XML/Ship/Inship_Enemy_Vessel_AI_SkillStatus") as TextAsset;
        doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        elem_EnemyShipSkill = doc.GetElementsByTagName("Status");

        textAsset = Resources.Load("XML/Enemy/Game_Enemy_RandomName") as TextAsset;
        doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        // The root is taken as the document's last child, and each of its child nodes is expected
        // to carry one attribute per language.
        elem_ShipRandomName = doc.LastChild.ChildNodes;

        ShipRandomName = new List<string>();

        foreach (XmlNode node in elem_ShipRandomName)
        {
            // A language code other than the five listed adds nothing, so with an unknown code
            // such as "Jpn" the name list stays empty.
            switch (XmlSaveLoad.Status_Data.GameLanguage)
            {
                case "Kor" : 
                    ShipRandomName.Add(node.Attributes["Kor"].InnerText);
                    break;
                case "Eng":
                    ShipRandomName.Add(node.Attributes["Eng"].InnerText);
                    break;
                case "Dch":
                    ShipRandomName.Add(node.Attributes["Dch"].InnerText);
                    break;
                case "Rus":
                    ShipRandomName.Add(node.Attributes["Rus"].InnerText);
                    break;
                case "Ukr":
                    ShipRandomName.Add(node.Attributes["Ukr"].InnerText);
                    break;
            }

        }

        UserShipDataList = new List<User_Ship_Data>();

        // Node lists are turned into data objects only after every file has been parsed.
        foreach (XmlNode node in elem_UserShip)
        {
            UserShipDataList.Add(new User_Ship_Data(node));
        }

        UserAIDataList = new List<AI_MoveScript>();
        
        foreach (XmlNode node in elem_UserShipAI)
        {
            UserAIDataList.Add(new AI_MoveScript(node));
        }

        UserSkillAIDataList = new List<AI_SkillScript>();

        foreach (XmlNode node in elem_UserShipSkill)
        {
            UserSkillAIDataList.Add(new AI_SkillScript(node));
        }

        EnemyAIDataList = new List<AI_MoveScript>();

        foreach (XmlNode node in elem_EnemyShipAI)
        {
            EnemyAIDataList.Add(new AI_MoveScript(node));
        }

        EnemySkillAIDataList = new List<AI_SkillScript>();

        foreach (XmlNode node in elem_EnemyShipSkill)
        {
            EnemySkillAIDataList.Add(new AI_SkillScript(node));
        }

        EnemyShipDataList = new List<Enemy_Ship_Data>();

        textAsset = Resources.Load("XML/Text/Resource_String_Ship_Status") as TextAsset;
        // This reloads the random-name document; elem_EnemyShip is unaffected because its nodes
        // belong to the document created for the enemy status file.
        doc.LoadXml(textAsset.text);

        XmlNodeList elem_name = doc.LastChild.ChildNodes;

        foreach (XmlNode node in elem_EnemyShip)
        {
            for (int i = 0; i < elem_name.Count; i++)
            {
                // A match compares the ship's NameKor text with the entry's inner XML, then
                // overwrites NameKor in place with the chosen language's attribute. The loop keeps
                // going after a match, so a later entry whose text equals the new name would
                // replace it again.
                if (node["NameKor"].InnerText == elem_name[i].InnerXml)
                {
                    switch (XmlSaveLoad.Status_Data.GameLanguage)
                    {
                        case "Kor":
                            node["NameKor"].InnerText = elem_name[i].Attributes["Kor"].InnerText;
                            break;
                        case "Eng":
                            node["NameKor"].InnerText = elem_name[i].Attributes["Eng"].InnerText;
                            break;
                        case "Dch":
                            node["NameKor"].InnerText = elem_name[i].Attributes["Dch"].InnerText;
                            break;
                        case "Rus":
                            node["NameKor"].InnerText = elem_name[i].Attributes["Rus"].InnerText;
                            break;
                        case "Ukr":
                            node["NameKor"].InnerText = elem_name[i].Attributes["Ukr"].InnerText;
                            break;
                    }
                }
            }

            // Every enemy node is added, and a ship with no matching entry keeps its name as
            // written in the status file.
            EnemyShipDataList.Add(new Enemy_Ship_Data(node));
        }

        EnemyRandomShipDataList = new List<List<Enemy_Ship_Data>>();

        // Three buckets are made: 0 for front parts, 1 for middle parts, 2 for everything else.
        for (int i = 0; i < 3; i++)
        {
            EnemyRandomShipDataList.Add(new List<Enemy_Ship_Data>());
        }

        foreach (XmlNode node in elem_EnemyRandomPartsShip)
        {
            Enemy_Ship_Data listvalue = new Enemy_Ship_Data(node);

            // The checks run in order, so a node with both front and middle part types goes only
            // to bucket 0, and a node with neither goes to bucket 2.
            if (listvalue.FrontPartsType != null)
            {
                EnemyRandomShipDataList[0].Add(listvalue);
            }
            else if (listvalue.MiddlePartsType != null)
            {
                EnemyRandomShipDataList[1].Add(listvalue);
            }
            else
            {
                EnemyRandomShipDataList[2].Add(listvalue);
            }
        }

        // Set last, after the random part buckets are filled.
        loadEnd = true;

        // textAsset last held the ship status text file, so that is the asset unloaded here.
        Resources.UnloadAsset(textAsset);

    }

    /// <summary>
    /// Holds one line of script text keyed by its ScriptIndex element.
    /// </summary>
    public class TextInfoData
    {
        public string Index;
        public string Contents;

        public TextInfoData(XmlNode xn)
        {
            Index = xn["ScriptIndex"].InnerText;
            // Contents is always read from the Kor element, whatever GameLanguage is set to.
            Contents = xn["Kor"].InnerText;
        }
    }

}
