/*
 * Keeps the game's save data and account status in static fields, writes them to and reads them
 * from XML files under the app's persistent data path, and fills them from bundled XML resources
 * when a new game starts. It also loads the event scripts with their translated texts and puts
 * translated strings into UI labels and text meshes. Awake runs one instance across scenes: it
 * loads GameStatus.xml, then GameSaveData.xml, then the event list. Each save or load first sets
 * FileName and fills G_data or S_data, because CreateXML and LoadXML read those fields. Saves
 * happen in GameData_Save, on app pause and on quit; the mode flag picks which save file is
 * written.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Xml.Serialization;

using System.Text;

using System;

/// <summary>
/// A persistent component that owns both data objects. Other code reaches it through the static
/// XmlScript field and reads Game_Data and Status_Data directly.
/// </summary>
public class XmlSaveLoad : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance whose Awake ran. Any later copy sees it set and destroys its own
    /// GameObject.
    /// </summary>
    private static XmlSaveLoad XSL;
    /// <summary>
    /// Current run data. DataReset, Infinity_DataReset, DataLoad, InfinityMode, InfinityModeBack
    /// and LoadXML replace the whole object, so a reference kept elsewhere still points at the old
    /// one afterward.
    /// </summary>
    public static GameSaveData Game_Data;
    public static GameStatus Status_Data;
    /// <summary>
    /// Set in Awake only by the instance that survives the duplicate check.
    /// </summary>
    public static XmlSaveLoad XmlScript;
    /// <summary>
    /// When true, saves go to Infinite_GameSaveData.xml instead of GameSaveData.xml, and
    /// EventDataLoad reads the infinite event list.
    /// </summary>
    public static bool InfinityModeCheck;
    /// <summary>
    /// While this and InfinityModeCheck are both true, GameData_Save, pause and quit still write
    /// the status file but skip writing game data.
    /// </summary>
    public static bool InfiSettingCheck = false;
    public static bool GameEndCheck = false;

    /// <summary>
    /// Filled by EventDataLoad. It is cleared before each reload, so calling the load again
    /// replaces the entries rather than adding to them.
    /// </summary>
    public List<EventScript> EventScriptList = new List<EventScript>();
    /// <summary>
    /// The Resource_String_Game table, parsed once by the one-argument StringConvert and reused
    /// after that; XmldocCheck records that it has been loaded.
    /// </summary>
    private XmlDocument IngameXmldoc = new XmlDocument();

    /// <summary>
    /// Directory prefix ending in "/". CreateXML and LoadXML join it with FileName to build the
    /// full path.
    /// </summary>
    private string FileLocation;
    /// <summary>
    /// Each save or load sets this just before calling CreateXML or LoadXML. Its value stays until
    /// the next such call.
    /// </summary>
    private string FileName;
    /// <summary>
    /// Serialized XML of Game_Data. CreateXML writes it for the "GSD" and "IGSD" types, so it must
    /// be refreshed by SerializeObject before each write.
    /// </summary>
    public string G_data;
    /// <summary>
    /// Serialized XML of Status_Data, written by CreateXML for the "GST" type.
    /// </summary>
    public string S_data;
    private bool AppPauseCheck;
    /// <summary>
    /// Reset to false every time EventDataLoad rebuilds the list.
    /// </summary>
    public bool EventScriptInjectionCheck = false;
    /// <summary>
    /// Guards the one-time load of IngameXmldoc in StringConvert(string).
    /// </summary>
    private bool XmldocCheck;

    /// <summary>
    /// Builds a new normal-mode run in memory without writing it to disk. It sets level 1 and zero
    /// gold and particles, takes the starting parsec count from the event-rate row matching the
    /// level, and picks starting ships and three starting units from the resource tables.
    /// </summary>
    public void DataReset()
    {
        Game_Data = new GameSaveData();
        // Default value kept if no EventRate row matches the level. In that case
        // CurrentRemainParsec takes that default's MaxLevelParsec.
        EventRate temper = new EventRate();

        Game_Data.CurrentLevel =  1;
        Game_Data.Level = 1;

        Game_Data.Gold = 0;
        Game_Data.Particles = 0;

        Game_Data.DifficultFactor = 1.0f;
        Game_Data.NextEventIndex = "0";
        Game_Data.AppPauseCheck = false;
        Game_Data.InShipEndCheck = false;
        Game_Data.ResearchCount = 0;

        TextAsset textXML = Resources.Load("XML/Bridge/Bridge_EventRate") as TextAsset;
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(textXML.text);
        XmlNodeList elem = xmldoc.GetElementsByTagName("EventRate");

        foreach(XmlNode xn in elem)
        {
            // Takes the first row whose EventDifficultyType equals Level. Level was set to 1 just
            // above, so the row for difficulty 1 is used.
            if(int.Parse(xn["EventDifficultyType"].InnerText) == Game_Data.Level)
            {
                temper = new EventRate(xn);
                break;
            }
        }

        Game_Data.CurrentRemainParsec = temper.MaxLevelParsec;

        // The same XmlDocument is reused. LoadXml replaces its content, so elem must be fetched
        // again after each load.
        textXML = Resources.Load("XML/Ship/Inship_User_Vessel_Status") as TextAsset;
        xmldoc.LoadXml(textXML.text);
        elem = xmldoc.GetElementsByTagName("UserVesselStatus");

        foreach (XmlNode xn in elem)
        {
            // The first vessel node is always added, because the list starts empty. After that,
            // only nodes whose Index is "10110" are added. If the first node is itself 10110, it
            // is added once by the first test.
            if(Game_Data.ShipInfo.Count < 1 || xn["Index"].InnerText == "10110")
            {
                Game_Data.ShipInfo.Add(new ShipInfomation(xn));
            }
        }

        // Slots 0 and 1 refer to ShipInfo entries 0 and 1, which exist only if a 10110 node was
        // found after the first node. Slot 2 is set to -1.
        Game_Data.FinalShip[0] = 0;
        Game_Data.FinalShip[1] = 1;
        Game_Data.FinalShip[2] = -1;

        textXML = Resources.Load("XML/Unit/Ingame_User_Status") as TextAsset;
        xmldoc.LoadXml(textXML.text);
        elem = xmldoc.GetElementsByTagName("Status");
        foreach (XmlNode xn in elem)
        {
            // Only the first three Status nodes are taken. This matches FinalUnit slots 0 to 2 set
            // below.
            if (Game_Data.UnitInfo.Count < 3)
            {
                Game_Data.UnitInfo.Add(new UnitInfomation(xn));
            }
        }

        Game_Data.FinalUnit[0] = 0;
        Game_Data.FinalUnit[1] = 1;
        Game_Data.FinalUnit[2] = 2;

        // Later saves then go to GameSaveData.xml, and EventDataLoad uses the normal event list.
        InfinityModeCheck = false;
    }

    /// <summary>
    /// Starts a new infinity run. It carries over gold, particles and the CurrentEvent array from
    /// the current Game_Data and resets everything else to GameSaveData defaults. It also changes
    /// Status_Data in place: research levels 0 and 1 go back to 1 and the reward grade to 0. Units
    /// are then appended from the infinite status table.
    /// </summary>
    public void Infinity_DataReset()
    {
        int SaveGold = Game_Data.Gold;
        int SaveParticles = Game_Data.Particles;
        // Arrays are references, so the new save object shares this same array rather than a copy.
        SpaceEvent[] SaveEvent = Game_Data.CurrentEvent;

        Game_Data = new GameSaveData();

        Game_Data.CurrentEvent = SaveEvent;

        Game_Data.CurrentLevel = 1;
        Game_Data.Level = 1;

        Game_Data.Gold = SaveGold;
        Game_Data.Particles = SaveParticles;

        Game_Data.AppPauseCheck = false;

        Status_Data.InfinityResearchLevel[1] = Status_Data.InfinityResearchLevel[0] = 1;
        Status_Data.InfinityRewardGrade = 0;

        // Infinity runs start with 0 remaining parsecs, unlike DataReset, which reads the count
        // from the event-rate table.
        Game_Data.CurrentRemainParsec = 0;
        

        TextAsset textXML = Resources.Load("XML/Infinity/Infinite_Ingame_User_Status") as TextAsset;
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(textXML.text);
        XmlNodeList elem = xmldoc.GetElementsByTagName("Status");
        // Every Status node is added, with no cap, unlike the three-unit limit in DataReset.
        foreach (XmlNode xn in elem)
        {
            Game_Data.UnitInfo.Add(new UnitInfomation(xn));
        }
    }

    /// <summary>
    /// Appends infinite-mode vessels until ShipInfo holds 16 entries. The list is not cleared
    /// first, so existing ships count toward the cap; for example, with 3 already present, at most
    /// 13 are added.
    /// </summary>
    public void Infinity_ShipDataReset()
    {
        TextAsset textXML = Resources.Load("XML/Infinity/Infinite_Inship_User_Vessel_Status") as TextAsset;
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(textXML.text);
        XmlNodeList elem = xmldoc.GetElementsByTagName("UserVesselStatus");

        foreach (XmlNode xn in elem)
        {
            if (Game_Data.ShipInfo.Count < 16)
            {
                Game_Data.ShipInfo.Add(new ShipInfomation(xn));
            }
        }
    }

    /// <summary>
    /// Resets infinity-mode account progress on Status_Data: cost 1000, unit slots 0 and 1 and ship
    /// slot 0 unlocked, all others locked, research levels 1, and all upgrade counters 0. Nothing
    /// is written to disk until the next save.
    /// </summary>
    public void AccountReset()
    {
        Status_Data.InfinityCost = 1000;

        // The chained assignment sets all three elements to true. The loops below then start after
        // these indices, so they stay unlocked.
        Status_Data.InfinityUnitUnLock[0] = Status_Data.InfinityUnitUnLock[1] = Status_Data.InfinityShipUnLock[0] = true;
        for (int i = 2; i < Status_Data.InfinityUnitUnLock.Length; i++)
        {
            Status_Data.InfinityUnitUnLock[i] = false;
        }
        for (int i = 1; i < Status_Data.InfinityShipUnLock.Length; i++)
        {
            Status_Data.InfinityShipUnLock[i] = false;
        }

        for (int i = 0; i < Status_Data.InfinityResearchLevel.Length; i++)
        {
            Status_Data.InfinityResearchLevel[i] = 1;
        }

        Status_Data.UpgradeUnitHealth = Status_Data.UpgradeUnitDamage = Status_Data.UpgradeUnitDodge = Status_Data.UpgradeUnitCritical = Status_Data.UpgradeUnitMoveDistance = Status_Data.UpgradeShipHealth = Status_Data.UpgradeShipEnergyRecovery = Status_Data.UpgradeShipCannonDamage = Status_Data.UpgradeShipMissileDamage = Status_Data.UpgradeShipDroneDamage = Status_Data.UpgradeShipDroneTime = 0;
    }

    /// <summary>
    /// Loads a save from the named file under FileLocation. A fresh Game_Data is created first
    /// because, when the file does not exist, LoadXML writes this default object to the new file
    /// and reads it back.
    /// </summary>
    public void DataLoad(string Name)
    {
        Game_Data = new GameSaveData();

        FileName = Name;
        LoadXML("GSD");

        // Cleared after loading, so whatever mission number the file held is not carried into the
        // session.
        Game_Data.InShipMissionNumber = null;
    }

    void Awake()
    {
        // Called before the duplicate check. A duplicate is still destroyed below, so only the
        // first instance survives scene loads.
        DontDestroyOnLoad(gameObject);
        if (XSL == null)
        {
            XSL = this;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }

        XmlScript = this;

        // Both objects must exist before LoadXML. A missing file is created by serializing
        // whatever object is in memory at that moment.
        Game_Data = new GameSaveData();
        Status_Data = new GameStatus();
        FileLocation = Application.persistentDataPath + "/";
        FileName = "GameStatus.xml";
        LoadXML("GST");

        FileName = "GameSaveData.xml";

        LoadXML("GSD");
        // The flag is saved as true only by OnApplicationPause. When a launch reads it back,
        // pending rewards (gold, particles, ship and unit indexes) are dropped and the flag
        // cleared.
        if (Game_Data.AppPauseCheck)
        {
            Game_Data.RewardGold = Game_Data.RewardParticle = 0;
            Game_Data.RewardShipIndex.Clear();
            Game_Data.RewardUnitIndex.Clear();
            Game_Data.AppPauseCheck = false;
        }

        // Covers a status file that deserialized to null. The file is deleted so that LoadXML
        // takes its missing-file path and writes, then reloads, a default GameStatus.
        if(Status_Data == null)
        {
            Status_Data = new GameStatus();
            FileName = "GameStatus.xml";
            FileInfo fi = new FileInfo(FileLocation + FileName);
            fi.Delete();

            LoadXML("GST");
        }

        // Unity runs the coroutine at once up to its only yield, so the event list is built before
        // Awake returns.
        StartCoroutine(EventDataLoad());
    }

    /// <summary>
    /// Reloads the event list for the current mode. InfinityModeCheck must already be set;
    /// InfinityMode sets it.
    /// </summary>
    public void InfinityModeStart()
    {
        StartCoroutine(EventDataLoad());
    }

    /// <summary>
    /// Builds EventScriptList from the normal or infinite event list. It then replaces each entry's
    /// Title and Description keys with Korean text and fills the other language fields from the
    /// string tables. Keys with no match keep their key text. All of the work happens before the
    /// single yield.
    /// </summary>
    IEnumerator EventDataLoad()
    {
        XmlDocument xmldoc = new XmlDocument();
        TextAsset textXML;

        if (!InfinityModeCheck)
        {
            EventScriptList.Clear();
            EventScriptInjectionCheck = false;
            textXML = Resources.Load("XML/Bridge/Bridge_Event_List") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            XmlNodeList elem = xmldoc.GetElementsByTagName("EventList");
            foreach (XmlNode xn in elem)
            {
                EventScriptList.Add(new EventScript(xn));
            }
        }
        else
        {
            EventScriptList.Clear();
            EventScriptInjectionCheck = false;
            textXML = Resources.Load("XML/Infinity/Infinite_Bridge_Event_List") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            XmlNodeList elem = xmldoc.GetElementsByTagName("EventList");
            foreach (XmlNode xn in elem)
            {
                EventScriptList.Add(new EventScript(xn));
            }
        }


        // In each string table, a child node's inner text is the lookup key, and its Kor, Eng,
        // Dch, Rus and Ukr attributes hold the translations. After a match, Title holds the Korean
        // text, not the key.
        textXML = Resources.Load("XML/Text/Resource_String_Event_Title") as TextAsset;
        xmldoc.LoadXml(textXML.text);
        // LastChild of the document is taken as the root element, so its child nodes are the
        // string entries.
        XmlNodeList StringElem_1 = xmldoc.LastChild.ChildNodes;
        // The asset can be unloaded here because the parsed nodes no longer need it.
        Resources.UnloadAsset(textXML);
        for (int j = 0; j < EventScriptList.Count; j++)
        {
            for (int i = 0; i < StringElem_1.Count; i++)
            {
                if (EventScriptList[j].Title == StringElem_1[i].InnerXml)
                {
                    // The entry is copied out, changed, and stored back by index. This updates the
                    // list whether EventScript is a struct or a class.
                    EventScript tempes = EventScriptList[j];
                    tempes.Title = StringElem_1[i].Attributes["Kor"].InnerText;
                    tempes.Title_Eng = StringElem_1[i].Attributes["Eng"].InnerText;
                    tempes.Title_Dch = StringElem_1[i].Attributes["Dch"].InnerText;
                    tempes.Title_Rus = StringElem_1[i].Attributes["Rus"].InnerText;
                    tempes.Title_Ukr = StringElem_1[i].Attributes["Ukr"].InnerText;
                    EventScriptList[j] = tempes;
                    break;
                }
            }
        }


        // Six description tables, loaded from Resource_String_Event_List_01 to _06 into indices 0
        // to 5.
        XmlNodeList[] ElemList = new XmlNodeList[6];

        for(int i=1; i<=6; i++)
        {
            textXML = Resources.Load("XML/Text/Resource_String_Event_List_0" + i.ToString()) as TextAsset;
            xmldoc.LoadXml(textXML.text);
            ElemList[i-1] = xmldoc.LastChild.ChildNodes;
            Resources.UnloadAsset(textXML);
        }

        for (int j = 0; j < EventScriptList.Count; j++)
        {
            // The first character of each Description key selects its table. For example, a key
            // starting with '3' is searched in ElemList[2], which came from
            // Resource_String_Event_List_03. Every key must therefore start with a digit 1 to 6.
            for(int i=0; i<ElemList[int.Parse(EventScriptList[j].Description[0].ToString()) - 1].Count; i++)
            {
                if(EventScriptList[j].Description == ElemList[int.Parse(EventScriptList[j].Description[0].ToString()) - 1][i].InnerXml)
                {
                    EventScript tempes = EventScriptList[j];
                    tempes.Description = ElemList[int.Parse(EventScriptList[j].Description[0].ToString()) - 1][i].Attributes["Kor"].InnerText;
                    tempes.Description_Eng = ElemList[int.Parse(EventScriptList[j].Description[0].ToString()) - 1][i].Attributes["Eng"].InnerText;
                    tempes.Description_Dch = ElemList[int.Parse(EventScriptList[j].Description[0].ToString()) - 1][i].Attributes["Dch"].InnerText;
                    tempes.Description_Rus = ElemList[int.Parse(EventScriptList[j].Description[0].ToString()) - 1][i].Attributes["Rus"].InnerText;
                    tempes.Description_Ukr = ElemList[int.Parse(EventScriptList[j].Description[0].ToString()) - 1][i].Attributes["Ukr"].InnerText;
                    EventScriptList[j] = tempes;
                    break;
                }
            }
        }

        yield return null;
    }

    /// <summary>
    /// Switches to infinity mode and loads Infinite_GameSaveData.xml; if the file is missing,
    /// LoadXML creates it from an empty GameSaveData. It then sets up the new-game and continue
    /// buttons under Trans, depending on whether a run exists.
    /// </summary>
    public void InfinityMode(Transform Trans)
    {
        InfinityModeCheck = true;

        Game_Data = new GameSaveData();
        FileName = "Infinite_GameSaveData.xml";
        LoadXML("IGSD");

        // No ships in the loaded infinity save means there is no run to continue.
        if(Game_Data.ShipInfo.Count == 0)
        {
            // The label's name is the string key that TextUIConvert looks up. Renaming
            // "DynamicLabel", which TextUIConvert skips because it starts with 'D', is what gives
            // it text. The null check stops the renaming from repeating once the label already
            // carries the key.
            if (Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityNewGame/Frame/MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_01") == null)
            {
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityNewGame/Frame/DynamicLabel").name = "MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_01";
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/Frame/DynamicLabel").name = "MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_01";
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/TITLE_INFINITE_BUTTON_NEWGAME").GetComponent<UILabel>().color = new Color(0.43137255f,0.43137255f,0.43137255f);
                UISprite SetSprite = Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame").GetComponent<UISprite>();
                // The same grey is applied to the continue button's sprite and its icon.
                Color Tempcolor = new Color(0.39215687f, 0.39215687f, 0.39215687f);
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/Icon").GetComponent<UISprite>().color = Tempcolor;
                SetSprite.color = Tempcolor;
            }
            
        }
        else
        {
            // Run present: the labels get the 02 and 03 keys, and the continue button is tinted
            // red and white.
            if(Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityNewGame/Frame/MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_02") == null)
            {
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityNewGame/Frame/DynamicLabel").name = "MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_02";
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/Frame/DynamicLabel").name = "MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_03";
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/TITLE_INFINITE_BUTTON_NEWGAME").GetComponent<UILabel>().color = Color.white;
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame").GetComponent<UISprite>().color = Color.red;
                Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/Icon").GetComponent<UISprite>().color = Color.white;
            }
        }
        // Runs after the renaming, so the labels are looked up under their new key names.
        TextUIConvert(Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityNewGame").gameObject);
        TextUIConvert(Trans.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame").gameObject);
    }
    /// <summary>
    /// Leaves infinity mode and reloads GameSaveData.xml into a fresh Game_Data. If that file was
    /// deleted, a default file is created.
    /// </summary>
    public void InfinityModeBack()
    {
        InfinityModeCheck = false;

        Game_Data = new GameSaveData();
        FileName = "GameSaveData.xml";
        LoadXML("GSD");
    }

    public void EffectVolumeControl()
    {
        // Applies the effect volume to everything under the "UI Root" object. If no such object
        // exists, nothing changes.
        EffectVolumeControl(GameObject.Find("UI Root"));
    }

    /// <summary>
    /// Sets each UIPlaySound under Obj, including inactive ones is not requested, to
    /// Status_Data.EffectSoundVolume. A null Obj does nothing.
    /// </summary>
    public void EffectVolumeControl(GameObject Obj)
    {
        GameObject TempObj = Obj;
        if (TempObj != null)
        {
            foreach (UIPlaySound Sounds in TempObj.GetComponentsInChildren<UIPlaySound>())
            {
                Sounds.volume = Status_Data.EffectSoundVolume;
            }
        }
    }

    /// <summary>
    /// With null, looks for a child named "BGM" under "UI Root" and does nothing if either is
    /// absent. A non-null object must carry an AudioSource.
    /// </summary>
    public void MusicVolumeControl(GameObject BGMObj)
    {
        if (BGMObj == null)
        {
            GameObject TempObj = GameObject.Find("UI Root");
            if (TempObj != null)
            {
                Transform TempTrans = TempObj.transform.FindChild("BGM");
                if (TempTrans != null)
                {
                    BGMObj = TempTrans.gameObject;
                    BGMObj.GetComponent<AudioSource>().volume = Status_Data.MusicVolume;
                }
            }
        }

        else
        {
            BGMObj.GetComponent<AudioSource>().volume = Status_Data.MusicVolume;
        }
    }

    /// <summary>
    /// Writes GameStatus.xml every time. It then writes game data to the file for the current mode,
    /// except in infinity mode while InfiSettingCheck is true.
    /// </summary>
    public void GameData_Save()
    {
        // Local date in year.month.day form. It is set even when the game-data write below is
        // skipped.
        Game_Data.FinalPlayDate = System.DateTime.Now.ToString("yyyy.MM.dd");
        // Serialized before FileName is set. CreateXML uses the FileName value at the moment it is
        // called.
        S_data = SerializeObject(Status_Data, "GST");
        FileName = "GameStatus.xml";
        CreateXML("GST");
        if(InfinityModeCheck)
        {
            if(!InfiSettingCheck)
            {
                G_data = SerializeObject(Game_Data, "GSD");
                FileName = "Infinite_GameSaveData.xml";
                CreateXML("IGSD");
            }
        }
        else
        {
            G_data = SerializeObject(Game_Data, "GSD");
            FileName = "GameSaveData.xml";
            CreateXML("GSD");
        }
    }

    /// <summary>
    /// Unity passes true here when the app goes to the background. This branch saves then; the
    /// other branch runs when the app resumes.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        // Going to background: the status file is always written.
        if (pause)
        {
            S_data = SerializeObject(Status_Data, "GST");
            FileName = "GameStatus.xml";
            CreateXML("GST");

            // Game data is saved only when the run has ships. AppPauseCheck is written as true so
            // that, if the next launch reads this file, Awake clears pending rewards.
            if (Game_Data.ShipInfo.Count != 0)
            {
                Game_Data.FinalPlayDate = System.DateTime.Now.ToString("yyyy.MM.dd");
                Game_Data.AppPauseCheck = true;
                if (InfinityModeCheck)
                {
                    if (!InfiSettingCheck)
                    {
                        G_data = SerializeObject(Game_Data, "GSD");
                        FileName = "Infinite_GameSaveData.xml";
                        CreateXML("IGSD");
                    }
                }
                else
                {
                    G_data = SerializeObject(Game_Data, "GSD");
                    FileName = "GameSaveData.xml";
                    CreateXML("GSD");
                }
            }

            else if(!InfinityModeCheck && Directory.Exists(Application.persistentDataPath))
            {
                DirectoryInfo direc = new DirectoryInfo(Application.persistentDataPath);
                foreach (FileInfo file in direc.GetFiles())
                {
                    if (file.Name == "GameSaveData.xml")
                    {
                        file.Delete();
                    }
                }
            }
        }

        else
        {
                // On resume, the flag is cleared in memory only. The file keeps true until the
                // next save.
                if (Game_Data.AppPauseCheck == true)
                {
                    Game_Data.AppPauseCheck = false;
                }

        }
    }

    /// <summary>
    /// Saves on quit, like pause, but resets NextEventIndex, the mission number and pending reward
    /// gold and particles first. An event or rewards in progress are therefore not kept. The
    /// empty-run deletion matches the pause path.
    /// </summary>
    void OnApplicationQuit()
    {
            S_data = SerializeObject(Status_Data, "GST");
            FileName = "GameStatus.xml";
            CreateXML("GST");

        if (Game_Data.ShipInfo.Count != 0)
        {
            Game_Data.NextEventIndex = "0";
            Game_Data.InShipMissionNumber = string.Empty;
            Game_Data.RewardGold = Game_Data.RewardParticle = 0;

            Game_Data.FinalPlayDate = System.DateTime.Now.ToString("yyyy.MM.dd");
            if (InfinityModeCheck)
            {
                if(!InfiSettingCheck)
                {
                    G_data = SerializeObject(Game_Data, "GSD");
                    FileName = "Infinite_GameSaveData.xml";
                    CreateXML("IGSD");
                }
            }
            else
            {
                G_data = SerializeObject(Game_Data, "GSD");
                FileName = "GameSaveData.xml";
                CreateXML("GSD");
            }
        }

        else if(!InfinityModeCheck && Directory.Exists(Application.persistentDataPath))
        {
            DirectoryInfo direc = new DirectoryInfo(Application.persistentDataPath);
            foreach (FileInfo file in direc.GetFiles())
            {
                if (file.Name == "GameSaveData.xml")
                {
                    file.Delete();
                }
            }
        }
    }

    /// <summary>
    /// Replaces the file at FileLocation plus FileName with the prepared string. "GSD" and "IGSD"
    /// both write G_data and differ only by the FileName the caller set; "GST" writes S_data. Any
    /// other type writes nothing.
    /// </summary>
    void CreateXML(string Type)
    {
        StreamWriter sw;

        FileInfo fi = new FileInfo(FileLocation + FileName);

        if(Type == "GSD")
        {
            // FileInfo.Delete does not throw when the file is absent, so this also works on the
            // first save.
            fi.Delete();
            sw = fi.CreateText();
            sw.Write(G_data);
            sw.Close();
        }

        else if(Type == "GST")
        {
            fi.Delete();
            sw = fi.CreateText();
            sw.Write(S_data);
            sw.Close();
        }

        else if(Type == "IGSD")
        {
            fi.Delete();
            sw = fi.CreateText();
            sw.Write(G_data);
            sw.Close();
        }
    }

    /// <summary>
    /// Loads one data object from FileLocation plus FileName. If the file is missing, the current
    /// in-memory object is serialized, written as the new file, and replaced by a copy deserialized
    /// from that text. Callers must therefore put a default object in place first.
    /// </summary>
    void LoadXML(string Type)
    {
        StreamWriter sw;
        StreamReader sr;
        FileInfo fi = new FileInfo(FileLocation + FileName);

        if (!fi.Exists)
        {
            if (Type == "GSD")
            {
                sw = fi.CreateText();
                G_data = SerializeObject(Game_Data, Type);
                sw.Write(G_data);
                sw.Close();
                // Round-tripping makes the in-memory object match exactly what was just written.
                Game_Data = (GameSaveData)DeserializeObject(G_data, Type);
                sw.Close();
            }

            else if (Type == "GST")
            {
                sw = fi.CreateText();
                S_data = SerializeObject(Status_Data, Type);
                sw.Write(S_data);
                sw.Close();
                Status_Data = (GameStatus)DeserializeObject(S_data, Type);
                sw.Close();
            }

            else if (Type == "IGSD")
            {
                sw = fi.CreateText();
                G_data = SerializeObject(Game_Data, Type);
                sw.Write(G_data);
                sw.Close();
                Game_Data = (GameSaveData)DeserializeObject(G_data, Type);
                sw.Close();
            }

        }

        else
        {
            // An existing file is read in full and deserialized, replacing the in-memory object of
            // the matching type.
            sr = fi.OpenText();
            if (Type == "GSD")
            {
                G_data = sr.ReadToEnd();
                sr.Close();
                Game_Data = (GameSaveData)DeserializeObject(G_data, Type);
            }

            else if (Type == "GST")
            {
                S_data = sr.ReadToEnd();
                sr.Close();
                Status_Data = (GameStatus)DeserializeObject(S_data, Type);
            }

            else if (Type == "IGSD")
            {
                G_data = sr.ReadToEnd();
                sr.Close();
                Game_Data = (GameSaveData)DeserializeObject(G_data, Type);
            }
        }
    }

    /// <summary>
    /// Fills the English fields of ShipInfo and ShipItemInventory entries by matching their Korean
    /// text against the Kor attribute of two string tables: ship status for names, research and
    /// skills, and ship item for equipment and inventory items.
    /// </summary>
    void ConvertDataFormat()
    {
        TextAsset textXML = Resources.Load("XML/Text/Resource_String_Ship_Status") as TextAsset;
        var xmldoc = new XmlDocument();
        xmldoc.LoadXml(textXML.text);
        XmlNodeList StringElem_1 = xmldoc.LastChild.ChildNodes;
        textXML = Resources.Load("XML/Text/Resource_String_Ship_Item") as TextAsset;
        xmldoc = new XmlDocument();
        xmldoc.LoadXml(textXML.text);
        XmlNodeList StringElem_2 = xmldoc.LastChild.ChildNodes;
        Resources.UnloadAsset(textXML);

        for (int i = 0; i < Game_Data.ShipInfo.Count; i++)
        {
            // The ship is copied, updated through the loops, and written back at the end of the
            // outer loop.
            ShipInfomation tempelem = Game_Data.ShipInfo[i];
            
            for(int j=0; j<StringElem_1.Count; j++)
            {
                // Within one table entry the tests form an else-if chain. If the entry matches the
                // ship's name or description, its research and skills are not checked against that
                // same entry.
                if(tempelem.ShipName == StringElem_1[j].Attributes["Kor"].InnerText)
                {
                    tempelem.ShipName_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                }

                else if(tempelem.ShipDescription == StringElem_1[j].Attributes["Kor"].InnerText)
                {
                    tempelem.ShipDescription_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                }

                else
                {
                    for (int k = 0; k < tempelem.ShipResearch.Count; k++)
                    {
                        ResearchInfo tempinfo = tempelem.ShipResearch[k];
                        if (tempinfo.ResearchName == StringElem_1[j].Attributes["Kor"].InnerText)
                        {
                            tempinfo.ResearchName_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                            tempelem.ShipResearch[k] = tempinfo;
                        }

                        else if (tempinfo.ResearchDescription == StringElem_1[j].Attributes["Kor"].InnerText)
                        {
                            tempinfo.ResearchDescription_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                            tempelem.ShipResearch[k] = tempinfo;
                        }

                        else
                        {

                        }
                    }

                    for (int k = 0; k < tempelem.ShipSkill.Count; k++)
                    {
                        ShipSkillInfo tempinfo = tempelem.ShipSkill[k];
                        if (tempinfo.SkillName == StringElem_1[j].Attributes["Kor"].InnerText)
                        {
                            tempinfo.SkillUseName_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                            tempinfo.SkillMainInfo.skillUseName_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                            tempelem.ShipSkill[k] = tempinfo;
                        }

                        else if (tempinfo.SkillName == StringElem_1[j].Attributes["Kor"].InnerText)
                        {
                            tempinfo.SkillName_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                            tempinfo.SkillMainInfo.skillName_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                            tempelem.ShipSkill[k] = tempinfo;
                        }

                        else if (tempinfo.SkillDescription == StringElem_1[j].Attributes["Kor"].InnerText)
                        {
                            tempinfo.SkillDescription_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                            tempinfo.SkillMainInfo.skillDescription_Eng = StringElem_1[j].Attributes["Eng"].InnerText;
                            tempelem.ShipSkill[k] = tempinfo;
                        }

                        else
                        {

                        }
                    }
                }
            }



            // Equipment is matched against the item table for every slot of ShipEquip. The first
            // matching field in the chain receives the English text.
            for(int j=0; j<StringElem_2.Count; j++)
            {
                for (int k = 0; k < tempelem.ShipEquip.Length; k++)
                {
                    ShipItemStatus tempinfo = tempelem.ShipEquip[k];
                    if (tempinfo.ItemName == StringElem_2[j].Attributes["Kor"].InnerText)
                    {
                        tempinfo.ItemName_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                        tempelem.ShipEquip[k] = tempinfo;
                    }

                    else if (tempinfo.ItemDescription == StringElem_2[j].Attributes["Kor"].InnerText)
                    {
                        tempinfo.ItemDescription_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                        tempelem.ShipEquip[k] = tempinfo;
                    }

                    else if (tempinfo.ProductText01 == StringElem_2[j].Attributes["Kor"].InnerText)
                    {
                        tempinfo.ProductText01_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                        tempelem.ShipEquip[k] = tempinfo;
                    }

                    else if (tempinfo.ProductText02 == StringElem_2[j].Attributes["Kor"].InnerText)
                    {
                        tempinfo.ProductText02_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                        tempelem.ShipEquip[k] = tempinfo;
                    }

                    else if (tempinfo.ProductText03 == StringElem_2[j].Attributes["Kor"].InnerText)
                    {
                        tempinfo.ProductText03_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                        tempelem.ShipEquip[k] = tempinfo;
                    }

                    else
                    {
                        // Effect texts are matched per index. ItemEffectDescription_Eng must have
                        // at least as many elements as ItemEffectDescription.
                        for(int l=0; l<tempinfo.ItemEffectDescription.Length; l++)
                        {
                            if(tempinfo.ItemEffectDescription[l] == StringElem_2[j].Attributes["Kor"].InnerText)
                            {
                                tempinfo.ItemEffectDescription_Eng[l] = StringElem_2[j].Attributes["Eng"].InnerText;
                                tempelem.ShipEquip[k] = tempinfo;
                            }

                            else
                            {

                            }
                        }
                    }
                }
            }

            Game_Data.ShipInfo[i] = tempelem;
        }

        // The inventory uses the same chain of item-field matches as the equipped items above.
        for (int j = 0; j < StringElem_2.Count; j++)
        {
            for (int k = 0; k < Game_Data.ShipItemInventory.Count; k++)
            {
                ShipItemStatus tempinfo = Game_Data.ShipItemInventory[k];
                if (tempinfo.ItemName == StringElem_2[j].Attributes["Kor"].InnerText)
                {
                    tempinfo.ItemName_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                    Game_Data.ShipItemInventory[k] = tempinfo;
                }

                else if (tempinfo.ItemDescription == StringElem_2[j].Attributes["Kor"].InnerText)
                {
                    tempinfo.ItemDescription_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                    Game_Data.ShipItemInventory[k] = tempinfo;
                }

                else if (tempinfo.ProductText01 == StringElem_2[j].Attributes["Kor"].InnerText)
                {
                    tempinfo.ProductText01_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                    Game_Data.ShipItemInventory[k] = tempinfo;
                }

                else if (tempinfo.ProductText02 == StringElem_2[j].Attributes["Kor"].InnerText)
                {
                    tempinfo.ProductText02_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                    Game_Data.ShipItemInventory[k] = tempinfo;
                }

                else if (tempinfo.ProductText03 == StringElem_2[j].Attributes["Kor"].InnerText)
                {
                    tempinfo.ProductText03_Eng = StringElem_2[j].Attributes["Eng"].InnerText;
                    Game_Data.ShipItemInventory[k] = tempinfo;
                }

                else
                {
                    for (int l = 0; l < tempinfo.ItemEffectDescription.Length; l++)
                    {
                        if (tempinfo.ItemEffectDescription[l] == StringElem_2[j].Attributes["Kor"].InnerText)
                        {
                            tempinfo.ItemEffectDescription_Eng[l] = StringElem_2[j].Attributes["Eng"].InnerText;
                            Game_Data.ShipItemInventory[k] = tempinfo;
                        }

                        else
                        {

                        }
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Serializes GameSaveData for "GSD" and "IGSD", or GameStatus for "GST", into UTF-8 XML in
    /// memory, then decodes the bytes to a string. Any other type returns null.
    /// </summary>
    string SerializeObject(object pObject, string Type)
    {
        string XmlizedString = null;
        
        if(Type == "GSD" || Type == "IGSD")
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(GameSaveData));
            XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            xs.Serialize(xmlTextWriter, pObject);
            memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
            XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        }

        else if(Type == "GST")
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(GameStatus));
            XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            xs.Serialize(xmlTextWriter, pObject);
            memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
            XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        }

        return XmlizedString;
    }

    /// <summary>
    /// Parses the string back into GameSaveData for "GSD" and "IGSD", or GameStatus for "GST". The
    /// caller casts the result; any other type returns null.
    /// </summary>
    object DeserializeObject(string pXmlizedString, string Type)
    {
        XmlSerializer xs;
        MemoryStream memoryStream;

        if(Type == "GSD" || Type == "IGSD")
        {
            xs = new XmlSerializer(typeof(GameSaveData));
            memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
            return xs.Deserialize(memoryStream);
        }

        else if(Type == "GST")
        {
            xs = new XmlSerializer(typeof(GameStatus));
            memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
            return xs.Deserialize(memoryStream);
        }


        return null;
    }

    /// <summary>
    /// Decodes UTF-8 bytes to text; used to turn the serializer's memory buffer into the saved
    /// string.
    /// </summary>
    string UTF8ByteArrayToString(byte[] characters)
    {

        UTF8Encoding encoding = new UTF8Encoding();
        string strReturn = encoding.GetString(characters);
        return strReturn;
    }

    /// <summary>
    /// Encodes text as UTF-8 bytes so DeserializeObject can read it from a memory stream.
    /// </summary>
    byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] byteReturn = encoding.GetBytes(pXmlString);
        return byteReturn;
    }

    /// <summary>
    /// Chooses a string table by the active scene's name. In UI scenes, each UILabel under Obj
    /// whose name does not start with 'D' is looked up by name as the key. The text is taken from
    /// the attribute named by Status_Data.GameLanguage. Cutscene and ending scenes instead fill
    /// numbered TextMesh objects and ignore Obj.
    /// </summary>
    public void TextUIConvert(GameObject Obj)
    {
        TextAsset textXML;
        XmlDocument xmldoc = new XmlDocument();
        XmlNodeList StringElem;
        UILabel[] UILabels;
        string Scenename = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        // Main-menu labels expand '$' to a newline and two-letter tokens after '%': CT is the
        // current level, DI the remaining parsecs, DA the last play date, and %% a literal '%'.
        if (Scenename == "01_Main" || Scenename == "ChapterSelect")
        {
            textXML = Resources.Load("XML/Text/Resource_String_Main") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            StringElem = xmldoc.LastChild.ChildNodes;
            Resources.UnloadUnusedAssets();
            UILabels = Obj.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < UILabels.Length; i++)
            {
                if (UILabels[i].gameObject.name[0] != 'D')
                {
                    for (int j = 0; j < StringElem.Count; j++)
                    {
                        if (UILabels[i].gameObject.name == StringElem[j].InnerXml)
                        {
                            string temp = StringElem[j].Attributes[Status_Data.GameLanguage].InnerText;
                            StringBuilder temp2 = new StringBuilder();
                            for (int k = 0; k < temp.Length; k++)
                            {
                                if (temp[k] == '$')
                                {
                                    temp2.Append("\n");
                                }

                                else if (temp[k] == '%')
                                {
                                    // A '%' without two characters after it is copied as is.
                                    if (k > temp.Length - 3)
                                    {
                                        temp2.Append(temp[k]);
                                    }

                                    else
                                    {
                                        // For example, "Stage %CT$Start" with CurrentLevel 3
                                        // becomes "Stage 3", a newline, then "Start". An unknown
                                        // token keeps its two letters but drops the '%', so "%AB"
                                        // gives "AB".
                                        switch (temp.Substring(k + 1, 2))
                                        {
                                            case "CT":
                                                temp2.Append(Game_Data.CurrentLevel.ToString());
                                                break;
                                            case "DI":
                                                temp2.Append(Game_Data.CurrentRemainParsec.ToString());
                                                break;
                                            case "DA":
                                                temp2.Append(Game_Data.FinalPlayDate);
                                                break;
                                            // Three percent signs give one: in "100%%%", the first
                                            // '%' reads "%%" as its token, so the result is
                                            // "100%".
                                            case "%%":
                                                temp2.Append("%");
                                                break;
                                            default:
                                                temp2.Append(temp.Substring(k + 1, 2));
                                                break;
                                        }

                                        // Skips the two token characters; the loop's own k++ then
                                        // moves past the token.
                                        k += 2;
                                    }
                                }


                                else
                                {
                                    temp2.Append(temp[k]);
                                }
                            }
                            UILabels[i].text = temp2.ToString();
                            break;
                        }
                    }
                }
            }
        }

        else if(Scenename == "OpeningSec")
        {
            textXML = Resources.Load("XML/Text/Resource_String_Main") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            StringElem = xmldoc.LastChild.ChildNodes;
            Resources.UnloadUnusedAssets();

            // Keys CUTSCENE_OPENING_TEXT_01 to _23 go to objects Cutscene001 to Cutscene023. For
            // example, i = 7 writes the child ImageGroup/007-Text of Cutscene007. The text is used
            // as stored, with no '$' or '%' handling.
            for(int i=1; i<24; i++)
            {
                for(int j=0; j<StringElem.Count; j++)
                {
                    if(StringElem[j].InnerXml == "CUTSCENE_OPENING_TEXT_" + i.ToString("00"))
                    {
                        GameObject.Find("Cutscene0" + i.ToString("00")).transform.FindChild("ImageGroup/0" + i.ToString("00") + "-Text").GetComponent<TextMesh>().text = StringElem[j].Attributes[Status_Data.GameLanguage].InnerText;
                        break;
                    }
                }
            }
        }

        else if(Scenename == "998_InshipEnding")
        {
            textXML = Resources.Load("XML/Text/Resource_String_Main") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            StringElem = xmldoc.LastChild.ChildNodes;
            Resources.UnloadUnusedAssets();

            // Two lines, keys 01 and 02, go into the children 001-Text and 002-Text of TextGroup.
            for (int i = 1; i < 3; i++)
            {
                for (int j = 0; j < StringElem.Count; j++)
                {
                    if (StringElem[j].InnerXml == "CUTSCENE_SHIELD_KILL_01_TEXT_" + i.ToString("00"))
                    {
                        GameObject.Find("TextGroup").transform.FindChild("0" + i.ToString("00") + "-Text").GetComponent<TextMesh>().text = StringElem[j].Attributes[Status_Data.GameLanguage].InnerText;
                        break;
                    }
                }
            }
        }

        else if (Scenename == "999_ChindyEnding")
        {
            textXML = Resources.Load("XML/Text/Resource_String_Main") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            StringElem = xmldoc.LastChild.ChildNodes;
            Resources.UnloadUnusedAssets();

            // Four ending lines, keys 01 to 04, go into TextGroup's children 001-Text to 004-Text.
            for (int i = 1; i < 5; i++)
            {
                for (int j = 0; j < StringElem.Count; j++)
                {
                    if (StringElem[j].InnerXml == "CUTSCENE_ENDING_01_TEXT_" + i.ToString("00"))
                    {
                        GameObject.Find("TextGroup").transform.FindChild("0" + i.ToString("00") + "-Text").GetComponent<TextMesh>().text = StringElem[j].Attributes[Status_Data.GameLanguage].InnerText;
                        break;
                    }
                }
            }
        }

        else if (Scenename == "999_GrayEnding")
        {
            textXML = Resources.Load("XML/Text/Resource_String_Main") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            StringElem = xmldoc.LastChild.ChildNodes;
            Resources.UnloadUnusedAssets();

            // Same layout as the other endings, using the ENDING_02 keys.
            for (int i = 1; i < 5; i++)
            {
                for (int j = 0; j < StringElem.Count; j++)
                {
                    if (StringElem[j].InnerXml == "CUTSCENE_ENDING_02_TEXT_" + i.ToString("00"))
                    {
                        GameObject.Find("TextGroup").transform.FindChild("0" + i.ToString("00") + "-Text").GetComponent<TextMesh>().text = StringElem[j].Attributes[Status_Data.GameLanguage].InnerText;
                        break;
                    }
                }
            }
        }

        else if (Scenename == "999_UnhappyEnding")
        {
            textXML = Resources.Load("XML/Text/Resource_String_Main") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            StringElem = xmldoc.LastChild.ChildNodes;
            Resources.UnloadUnusedAssets();

            // Same layout again, using the ENDING_03 keys.
            for (int i = 1; i < 5; i++)
            {
                for (int j = 0; j < StringElem.Count; j++)
                {
                    if (StringElem[j].InnerXml == "CUTSCENE_ENDING_03_TEXT_" + i.ToString("00"))
                    {
                        GameObject.Find("TextGroup").transform.FindChild("0" + i.ToString("00") + "-Text").GetComponent<TextMesh>().text = StringElem[j].Attributes[Status_Data.GameLanguage].InnerText;
                        break;
                    }
                }
            }
        }

        else if (Scenename == "04_Bridge" || Scenename =="04_Bridge Tutorial")
        {
            // Bridge labels use Resource_String_Bridge. Only the CT token is replaced here, and
            // unknown tokens keep their '%', so "%DI" stays "%DI".
            textXML = Resources.Load("XML/Text/Resource_String_Bridge") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            StringElem = xmldoc.LastChild.ChildNodes;
            Resources.UnloadUnusedAssets();
       
            UILabels = Obj.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < UILabels.Length; i++)
            {
                if (UILabels[i].gameObject.name[0] != 'D')
                {
                    for (int j = 0; j < StringElem.Count; j++)
                    {

                        if (UILabels[i].gameObject.name == StringElem[j].InnerXml)
                        {
                            string temp = StringElem[j].Attributes[Status_Data.GameLanguage].InnerText;
                            StringBuilder temp2 = new StringBuilder();
                            for (int k = 0; k < temp.Length; k++)
                            {
                                if (temp[k] == '$')
                                {
                                    temp2.Append("\n");
                                }

                                else if (temp[k] == '%' && k + 2 < temp.Length)
                                {
                                    switch (temp.Substring(k + 1, 2))
                                    {
                                        case "CT":
                                            temp2.Append(Game_Data.CurrentLevel.ToString());
                                            break;
                                        default:
                                            temp2.Append("%" + temp.Substring(k + 1, 2));
                                            break;
                                    }

                                    k += 2;
                                }

                                else
                                {
                                    temp2.Append(temp[k]);
                                }
                            }
                            UILabels[i].text = temp2.ToString();
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // Every other scene uses Resource_String_Game, and its text is set as stored: '$' is
            // not turned into a newline.
            textXML = Resources.Load("XML/Text/Resource_String_Game") as TextAsset;
            xmldoc.LoadXml(textXML.text);
            StringElem = xmldoc.LastChild.ChildNodes;
            Resources.UnloadUnusedAssets();
            UILabels = Obj.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < UILabels.Length; i++)
            {
                if (UILabels[i].gameObject.name[0] != 'D')
                {
                    for (int j = 0; j < StringElem.Count; j++)
                    {

                        if (UILabels[i].gameObject.name == StringElem[j].InnerXml)
                        {
                            UILabels[i].text = StringElem[j].Attributes[Status_Data.GameLanguage].InnerText;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks up StringIndex in XML/Text/&lt;ResourcesName&gt; and returns the text for the current
    /// language, with '$' as a newline and %CT as the current level. The table is loaded and parsed
    /// on every call. If no entry matches, the key itself is returned; for example, an unknown key
    /// "ABC" returns "ABC".
    /// </summary>
    public string StringConvert(string ResourcesName, string StringIndex)
    {
        TextAsset textXML = Resources.Load("XML/Text/" + ResourcesName) as TextAsset;
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(textXML.text);
        XmlNodeList StringElem = xmldoc.LastChild.ChildNodes;
        Resources.UnloadAsset(textXML);

        for (int i = 0; i < StringElem.Count; i++)
        {
            if (StringElem[i].InnerXml == StringIndex)
            {
                string temp = StringElem[i].Attributes[Status_Data.GameLanguage].InnerText;
                StringBuilder temp2 = new StringBuilder();
                for (int j = 0; j < temp.Length; j++)
                {
                    if (temp[j] == '$')
                    {
                        temp2.Append("\n");
                    }

                    else if (temp[j] == '%' && j + 2 < temp.Length)
                    {
                        switch (temp.Substring(j + 1, 2))
                        {
                            case "CT":
                                temp2.Append(Game_Data.CurrentLevel.ToString());
                                break;
                            default:
                                temp2.Append("%" + temp.Substring(j + 1, 2));
                                break;
                        }

                        j += 2;
                    }

                    else
                    {
                        temp2.Append(temp[j]);
                    }
                }
                return temp2.ToString();
            }
        }

        return StringIndex;

    }

    /// <summary>
    /// Same lookup and expansion as the two-argument overload, but always from
    /// Resource_String_Game. That table is parsed on first use and kept in IngameXmldoc for the
    /// life of this component.
    /// </summary>
    public string StringConvert(string StringIndex)
    {
        if(!XmldocCheck)
        {
            TextAsset textXML = Resources.Load("XML/Text/Resource_String_Game") as TextAsset;
            IngameXmldoc.LoadXml(textXML.text);
            XmldocCheck = true;
        }

        
        // The cached document is searched from the start on each call, so the cost grows with the
        // table's size.
        XmlNodeList StringElem = IngameXmldoc.LastChild.ChildNodes;
        

        for (int i = 0; i < StringElem.Count; i++)
        {
            if (StringElem[i].InnerXml == StringIndex)
            {
                string temp = StringElem[i].Attributes[Status_Data.GameLanguage].InnerText;
                StringBuilder temp2 = new StringBuilder();
                for (int j = 0; j < temp.Length; j++)
                {
                    if (temp[j] == '$')
                    {
                        temp2.Append("\n");
                    }

                    else if (temp[j] == '%' && j + 2 < temp.Length)
                    {
                        switch (temp.Substring(j + 1, 2))
                        {
                            case "CT":
                                temp2.Append(Game_Data.CurrentLevel.ToString());
                                break;
                            default:
                                temp2.Append("%" + temp.Substring(j + 1, 2));
                                break;
                        }

                        j += 2;
                    }

                    else
                    {
                        temp2.Append(temp[j]);
                    }
                }
                return temp2.ToString();
            }
        }

        return StringIndex;
    }

    /// <summary>
    /// Turns each '$' into a newline and copies all other characters, with no '%' token handling;
    /// for example, "A$B" becomes "A", a newline, then "B".
    /// </summary>
    public string EnterString(string String)
    {
        string temp = String;
        StringBuilder temp2 = new StringBuilder();
        for (int j = 0; j < temp.Length; j++)
        {
            if (temp[j] == '$')
            {
                temp2.Append("\n");
            }

            else
            {
                temp2.Append(temp[j]);
            }
        }

        return temp2.ToString();
    }

}
