/*
 * Builds the in-stage game databases from XML text assets and sets up two color palettes. On its
 * first Update, the component fills the palettes and starts a coroutine that constructs the skill,
 * weapon, ship and event databases in that order. The coroutine yields between each one and
 * finally sets XMLLoadEnd, so other code can poll for completion. EventDB parses five Resources
 * files into lists, grouping object statuses by mission and object type and enemy waves by
 * difficulty. Its Select methods look entries up for stage setup, and two of them consume the
 * caller's request lists as they match.
 */
#region Standard Dependencies
using UnityEngine;
using System;
#endregion
#region Custom Dependencies
using System.Collections;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;
#endregion

public class InShip_LoadDB : MonoBehaviour
{
    public bool tempLoadBool;
    public bool starmapLoadBool;
    public Color[] Function_ColorSetting;
    public Color[] Skill_ColorSetting;

    private float corEndTime;

    void Start()
    {
        
    }

    /// <summary>
    /// The value -1 marks the first frame; any other value stops Update from repeating the setup,
    /// so the load runs once per component instance.
    /// </summary>
    private int updateSequence = -1;

    // Update is called once per frame
    void Update()
    {
        if (this.updateSequence == -1)
        {
            // Function Setting
            ColorSetting();

            // Load Corutine
                StartCoroutine(XML_LoadDB());
                // StartCoroutine runs XML_LoadDB synchronously up to its first yield, so _SkillDB
                // is already built when this message is logged. The remaining databases follow
                // over later frames.
                if (Platform_Manager.PM != null)
                {
                    Platform_Manager.PM.DebugLog("InShip_LoadDB Before WaitAndPrint Finishes " + Time.time);
                }
            this.updateSequence = 10;
        }
    }

    void ColorSetting()
    {
        // Allocating new arrays replaces any palette values set in the inspector: eight function
        // colors and four skill colors.
        Function_ColorSetting = new Color[8];
        Function_ColorSetting[0] = new Color(1.0f, 0.52156862745098f, 0.050980392156863f);
        Function_ColorSetting[1] = new Color(0.80392156862745f, 1f, 1f);
        Function_ColorSetting[2] = new Color(0.32941176470588f, 0.30196078431373f, 0.30196078431373f);
        Function_ColorSetting[3] = Color.gray;
        Function_ColorSetting[4] = new Color(1f, 1f, 1f);
        Function_ColorSetting[5] = new Color(0.30588235294118f, 0.33333333333333f, 0.39607843137255f);
        Function_ColorSetting[6] = new Color(0.77647058823529f, 0f, 0f);
        Function_ColorSetting[7] = new Color(0.007843137254902f, 0.96862745098039f, 0.77647058823529f);

        Skill_ColorSetting = new Color[4];
        Skill_ColorSetting[0] = new Color(0.007843137254902f, 0.96862745098039f, 0.77647058823529f);
        Skill_ColorSetting[1] = new Color(0.054901960784314f, 0.96862745098039f, 0.007843137254902f);
        Skill_ColorSetting[2] = Color.red;
        Skill_ColorSetting[3] = new Color(0.007843137254902f, 0.75294117647059f, 0.96862745098039f);

    }

    /// <summary>
    /// Becomes true only after all four databases have been built, and nothing here resets it.
    /// </summary>
    public bool XMLLoadEnd = false;

    /// <summary>
    /// Builds the same four databases in the same order as XML_LoadDB, but within one call and
    /// without yielding, so the whole parse happens in a single frame.
    /// </summary>
    private void XML_LoadDB_NonCorutine()
    {
        _SkillDB = new SkillDB();
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("_SkillDB WaitAndPrint " + Time.time);
        }

        _WeaponDB = new WeaponDB();
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("_WeaponDB WaitAndPrint " + Time.time);
        }

        _ShipDB = new ShipDB();
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("_ShipDB WaitAndPrint " + Time.time);
        }

        _EventDB = new EventDB();
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("_EventDB WaitAndPrint " + Time.time);
        }

        XMLLoadEnd = true;
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("InShip_LoadDB End " + Time.time);
        }
    }

    /// <summary>
    /// Each WaitForSeconds(0f) suspends until a later frame, spreading the four constructions over
    /// several frames. Until XMLLoadEnd is true, the later database fields may not be built yet.
    /// </summary>
    private IEnumerator XML_LoadDB()
    {
        _SkillDB =  new SkillDB();
        yield return new WaitForSeconds(0f);
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("_SkillDB WaitAndPrint " + Time.time);
        }
        _WeaponDB = new WeaponDB();
        yield return new WaitForSeconds(0f);
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("_WeaponDB WaitAndPrint " + Time.time);
        }
        _ShipDB = new ShipDB();
        yield return new WaitForSeconds(0f);
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("_ShipDB WaitAndPrint " + Time.time);
        }
        _EventDB =  new EventDB();
        yield return new WaitForSeconds(0f);
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("_EventDB WaitAndPrint " + Time.time);
        }

        XMLLoadEnd = true;
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("InShip_LoadDB End " + Time.time);
        }
    }

    #region DataBase
    public SkillDB _SkillDB;
    public WeaponDB _WeaponDB;
    public ShipDB _ShipDB;
    public EventDB _EventDB;

    /// <summary>
    /// The constructor does all the parsing, so a new EventDB is ready to query as soon as it
    /// returns.
    /// </summary>
    public class EventDB
    {
        public List<MissionDBStatus> MissionDB_List;
        public List<StageSetDBStatus> StageSetDB_List;
        public List<ObjectCreatePointStatus> ObjectCreatePoint_List;
        public List<ObjectStatusContainer> ObjectStatusContainer_List;
        public List<WaveDBStatusContainer> WaveDBStatusContainer_List;

        public bool loadEnd;

        public EventDB()
        {
            // Resources.Load returns null for a missing asset, which makes the as-cast null and
            // the .text access throw, aborting the whole EventDB construction.
            TextAsset xFile_Mission = Resources.Load("XML/Ship/Inship_Mission_DB") as TextAsset;
            
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xFile_Mission.text);

            XmlNodeList xNodeList = null;

            xNodeList = xDoc.GetElementsByTagName("Mission");
            MissionDB_List = new List<MissionDBStatus>();
            foreach (XmlNode xNode in xNodeList)
            {
                MissionDB_List.Add(new MissionDBStatus(xNode));
            }
            
            // The text asset is unloaded once its text has been parsed into status objects.
            Resources.UnloadAsset(xFile_Mission);
            TextAsset xFile_StageSet = Resources.Load("XML/Ship/Inship_StageSet_DB") as TextAsset;

            xDoc = new XmlDocument();
            xDoc.LoadXml(xFile_StageSet.text);

            xNodeList = null;

            xNodeList = xDoc.GetElementsByTagName("StageSet");
            StageSetDB_List = new List<StageSetDBStatus>();
            foreach (XmlNode xNode in xNodeList)
            {
                StageSetDB_List.Add(new StageSetDBStatus(xNode));
            }
            
            Resources.UnloadAsset(xFile_StageSet);
            TextAsset xFile_ObjectCreatePoint = Resources.Load("XML/Ship/Inship_Object_CreatePoint") as TextAsset;

            xDoc = new XmlDocument();
            xDoc.LoadXml(xFile_ObjectCreatePoint.text);

            xNodeList = null;

            // The create-point file uses the same element name, ObjectStatus, as the status file.
            // Each file is read into its own document, so the two never mix.
            xNodeList = xDoc.GetElementsByTagName("ObjectStatus");
            ObjectCreatePoint_List = new List<ObjectCreatePointStatus>();
            foreach (XmlNode xNode in xNodeList)
            {
                ObjectCreatePoint_List.Add(new ObjectCreatePointStatus(xNode));
            }
            
            Resources.UnloadAsset(xFile_ObjectCreatePoint);

            TextAsset xFile_ObjectStatus = Resources.Load("XML/Ship/Inship_Object_Status") as TextAsset;

            xDoc = new XmlDocument();
            xDoc.LoadXml(xFile_ObjectStatus.text);

            xNodeList = null;

            xNodeList = xDoc.GetElementsByTagName("ObjectStatus");
            ObjectStatusContainer_List = new List<ObjectStatusContainer>();
            foreach (XmlNode xNode in xNodeList)
            {
                // Groups statuses by their MissionType and ObjectType pair using a linear search.
                // A new pair opens a new container, so container order follows each pair's first
                // appearance, and entries keep file order. For example, pairs (1,2), (1,3), (1,2)
                // produce two containers, and the first holds two statuses.
                ObjectStatus l_OS = new ObjectStatus(xNode);
                
                bool l_avaliableSQPF = false;
                for (int l_i = 0; l_i < ObjectStatusContainer_List.Count; l_i++)
                {
                    if ((ObjectStatusContainer_List[l_i].MissionType == l_OS.MissionType) && 
                        (ObjectStatusContainer_List[l_i].ObjectType == l_OS.ObjectType))
                    {
                        l_avaliableSQPF = true;
                        ObjectStatusContainer_List[l_i].ObjectStatus_List.Add(l_OS);
                        break;
                    }
                }
                if (!l_avaliableSQPF)
                {
                    ObjectStatusContainer l_SQPFC = new ObjectStatusContainer();
                    l_SQPFC.MissionType = l_OS.MissionType;
                    l_SQPFC.ObjectType = l_OS.ObjectType;
                    l_SQPFC.ObjectStatus_List.Add(l_OS);
                    ObjectStatusContainer_List.Add(l_SQPFC);
                }
            }
            
            Resources.UnloadAsset(xFile_ObjectStatus);

            TextAsset xFile_Wave = Resources.Load("XML/Ship/Inship_Enemey_Wave_DB") as TextAsset;

            xDoc = new XmlDocument();
            xDoc.LoadXml(xFile_Wave.text);

            xNodeList = null;

            xNodeList = xDoc.GetElementsByTagName("EnemyWave");
            WaveDBStatusContainer_List = new List<WaveDBStatusContainer>();
            foreach (XmlNode xNode in xNodeList)
            {
                // Waves are grouped by DifficultyType the same way, so every container holds at
                // least one wave.
                WaveDBStatus l_WDBS = new WaveDBStatus(xNode);

                bool l_avaliableSQPF = false;
                for (int l_i = 0; l_i < WaveDBStatusContainer_List.Count; l_i++)
                {
                    if (WaveDBStatusContainer_List[l_i].DifficaltyType == l_WDBS.DifficultyType)
                    {
                        l_avaliableSQPF = true;
                        WaveDBStatusContainer_List[l_i].WaveDB_List.Add(l_WDBS);
                        break;
                    }
                }
                if (!l_avaliableSQPF)
                {
                    WaveDBStatusContainer l_WDBSC = new WaveDBStatusContainer();
                    l_WDBSC.DifficaltyType = l_WDBS.DifficultyType;
                    l_WDBSC.WaveDB_List.Add(l_WDBS);
                    WaveDBStatusContainer_List.Add(l_WDBSC);
                }
            }
            
            Resources.UnloadAsset(xFile_Wave);

            // Reached only if all five files loaded and parsed; any failure throws before this
            // line.
            loadEnd = true;
        }

        /// <summary>
        /// A linear search that returns the first mission whose index equals EventIndex, or null
        /// when none matches.
        /// </summary>
        public MissionDBStatus SelectMissionDBStatusFilter(string EventIndex)
        {
            MissionDBStatus l_temp = null;

            foreach (MissionDBStatus a in MissionDB_List)
            {
                if (a.MissionIndex == EventIndex)
                {
                    l_temp = a;
                    break;
                }
            }

            return l_temp;
        }

        public StageSetDBStatus SelectStageSetDBStatusFilter(string EventIndex)
        {
            StageSetDBStatus l_temp = null;

            foreach (StageSetDBStatus a in StageSetDB_List)
            {
                if (a.Index == EventIndex)
                {
                    l_temp = a;
                    break;
                }
            }

            return l_temp;
        }

        /// <summary>
        /// Consumes UsePointIndex_List: each matched index is removed from the caller's list, so
        /// afterwards it holds only indices that were not found. Results follow database order, not
        /// request order, and a duplicated request index adds the same point twice. For example,
        /// request [B, A] against points A, B, C returns [A, B] and empties the request, which ends
        /// the scan before C.
        /// </summary>
        public List<ObjectCreatePointStatus> SelectObjectCreatePointStatusFilter(List<string> UsePointIndex_List)
        {
            List<ObjectCreatePointStatus> l_temp = new List<ObjectCreatePointStatus>();

            foreach (ObjectCreatePointStatus a in ObjectCreatePoint_List)
            {
                for (int l_i = 0; l_i < UsePointIndex_List.Count; l_i++)
                {
                    if (a.Index == UsePointIndex_List[l_i])
                    {
                        UsePointIndex_List.RemoveAt(l_i);
                        // Stepping back keeps the loop at the same position after RemoveAt shifts
                        // the next entry into it.
                        l_i--;

                        l_temp.Add(a);
                    }
                }

                if (UsePointIndex_List.Count == 0) break;
            }

            return l_temp;
        }

        /// <summary>
        /// Treats the two lists as pairs by position, so they must have the same length, and
        /// matched pairs are removed from both caller lists. Each result is the container's own
        /// list rather than a copy, so changes made through it alter the database.
        /// </summary>
        public List<List<ObjectStatus>> SelectObjectStatusFilter(List<int> UseObjMissionType_List, List<int> UseObjObjectType_List)
        {
            List<List<ObjectStatus>> l_temp = new List<List<ObjectStatus>>();

            foreach (ObjectStatusContainer a in ObjectStatusContainer_List)
            {
                for (int l_i = 0; l_i < UseObjMissionType_List.Count; l_i++)
                {
                    if ((a.MissionType == UseObjMissionType_List[l_i]) && (a.ObjectType == UseObjObjectType_List[l_i]))
                    {
                        UseObjMissionType_List.RemoveAt(l_i);
                        UseObjObjectType_List.RemoveAt(l_i);

                        l_i--;

                        l_temp.Add(a.ObjectStatus_List);
                    }
                }

                if (UseObjMissionType_List.Count == 0)
                {
                    break;
                }
            }

            return l_temp;
        }

        /// <summary>
        /// Draws WaveCount waves at random, with replacement, from the first container of the
        /// requested difficulty. Random.Range with int arguments excludes the upper bound, so any
        /// index from 0 to Count-1 can come up and repeats are possible. An unknown difficulty, or
        /// a WaveCount of zero or less, returns an empty list.
        /// </summary>
        public List<WaveDBStatus> SelectWaveDBStatusFilter(int DifficaltyType, int WaveCount)
        {
            List<WaveDBStatus> l_temp = new List<WaveDBStatus>();

            foreach (WaveDBStatusContainer a in WaveDBStatusContainer_List)
            {
                if (a.DifficaltyType == DifficaltyType)
                {
                    for (int l_i = 0; l_i < WaveCount; l_i++)
                    {
                        l_temp.Add(a.WaveDB_List[UnityEngine.Random.Range(0, a.WaveDB_List.Count)]);
                    }
                    break;
                }
            }

            return l_temp;
        }

        /// <summary>
        /// Collects the statuses that share one MissionType and ObjectType pair.
        /// </summary>
        public class ObjectStatusContainer
        {
            public int MissionType;
            public int ObjectType;
            public List<ObjectStatus> ObjectStatus_List;

            public ObjectStatusContainer()
            {
                MissionType = 0;
                ObjectType = 0;
                ObjectStatus_List = new List<ObjectStatus>();
            }
        }

        public class WaveDBStatusContainer
        {
            public int DifficaltyType;
            public List<WaveDBStatus> WaveDB_List;

            public WaveDBStatusContainer()
            {
                DifficaltyType = 0;
                WaveDB_List = new List<WaveDBStatus>();
            }
        }
    }
    #endregion
}
