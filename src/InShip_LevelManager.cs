/*
 * Runs the in-ship level's staged start-up and its story dialogue, and holds state shared across
 * the class: ship and target lists, warp effects, lighting, camera flags and skill-bar flags. The
 * coroutines StartLoad, UISetting, DialogueSelect and DialogueCoroutine each wait waitTime seconds
 * and then write nextSequence into updateSequence, so whatever reads updateSequence can chain them
 * by number. DialogueSelect must run before DialogueCoroutine. It finds the dialogue node for a
 * mission index, rewrites its text keys into the current language and stores it in SaveDialogue.
 * DialogueCoroutine then plays that node line by line, and DialogueClick moves it forward.
 * RandomAngle is a standalone helper that spreads a given number of angles over a random arc.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TickedPriorityQueue;

public partial class InShip_LevelManager : MonoBehaviour
{

    public ShipOBJsData shipOBJsData;
    public WaveSpownPoint[] waveSpownPoint;
    public bool IsLoadEvent = false;

    public StageLevel stageLevel = new StageLevel();

    private Camera mainCam;

    /// <summary>
    /// NonSerialized keeps Unity from saving these XML node lists or showing them in the Inspector,
    /// so they exist only at run time and start empty on each play.
    /// </summary>
    [System.NonSerialized]
    public List<XmlNode> XNL_BasicTextUI = new List<XmlNode>();

    [System.NonSerialized]
    public List<XmlNode> XNL_ResultTextUI = new List<XmlNode>();

    [System.NonSerialized]
    public List<XmlNode> XNL_BreakEffText = new List<XmlNode>();

    [System.NonSerialized]
    public List<XmlNode> XNL_SkillEffText = new List<XmlNode>();

    ///////////////////////////////////////////////////////////////
    public GameObject _PoolsOBJ;                      //Ship Pooling

    public InShip_SoundManager _SoundOBJ;             //Ship SoundObject

    public RootOBJControl _RootOBJControl;            //Ship IntroSlot

    ///////////////////////////////////////////////////////////////
    public int updateSequence = -1;                  //updateSequence
    /// <summary>
    /// Dialogue progress counter with three steps per line: DialogueSequence / 3 + 1 picks the
    /// UnitTextNN element, and DialogueSequence % 3 is the phase (0 shows the line, 1 waits for
    /// typing to end, 2 waits for a click); DialogueCoroutine only ever increases it.
    /// </summary>
    public int DialogueSequence = 0;                 //DialogueSequence

    /// <summary>
    /// Dialogue element picked by DialogueSelect; its child texts are overwritten in place with
    /// localized strings, and when it is null DialogueCoroutine shows nothing and only waits.
    /// </summary>
    public XmlNode SaveDialogue;

    InShip_LoadDB LDB;

    ///////////////////////////////////////////////////////////////
    public Material[] skyBoxArray;                   //SkyBoxe Material-Array

    public Light liteOBJ;                            //Directional Light
    public Color[] liteColor;                        //Directional Light Color
    public Vector3[] liteRot;                        //Directional Light Rotator
    public float[] liteIntensity;                    //Directional Light Instensity

    public Transform StarsOBJ;

    public GameObject[] EnvironmentOBJs;

    public MissionControl LevelMissionDB;

    public bool InitSceneStartTime;
    public float SceneStartTime;
    public float SceneLocalTime;

    ///////////////////////////////////////////////////////////////
    //OverheatShip SlowMotionEffect First Use
    public InShip_SlowMotion slowMotion;
    private bool resetCheck = false;
    private float resetTimer = 3.0f;
    private float resetTime = 0.0f;

    private bool breakCheck = false;
    private float breakSlowTimer = 0.8f;
    private float breakSlowTime = 0.0f;

    private float slowLerpSpeed = 5.0f;

    private float OptionStopTimeScale;
    ///////////////////////////////////////////////////////////////
    public int UserNpcWave = 0;
    public int EnemyNpcWave = 0;
    public int UserWave = 0;
    public int EnemyWave = 0;

    public List<Ship_TargetOBJ> missionListData = new List<Ship_TargetOBJ>();            //Mission Target List
    public List<Ship_TargetOBJ> missionEndListData = new List<Ship_TargetOBJ>();         //Mission End Target List

    public List<Ship_TargetOBJ> allyNpcListData = new List<Ship_TargetOBJ>();            //Ally NPC Ship List
    public List<Ship_TargetOBJ> enemyNpcListData = new List<Ship_TargetOBJ>();            //Enemy NPC Ship List

    public List<Ship_TargetOBJ> allyListData = new List<Ship_TargetOBJ>();              //Ally Ship List (AI탑재된 유닛이 탐색하는 대상 리스트)
    public List<Ship_TargetOBJ> enemyListData = new List<Ship_TargetOBJ>();              //Enemy Ship List (AI탑재된 유닛이 탐색하는 대상 리스트)

    public List<InShip_Status> targetMergeListData = new List<InShip_Status>();          //Ally & Enemy Merge List

    public List<InShip_Status> obstacleMergeListData = new List<InShip_Status>();        //Obstacle OBJS List

    public WarpShip WarpShipStack = new WarpShip();

    public float InstWaveNearRange = 10.0f;
    public float InstWaveFarRange = 10.0f;

    public WarpEff WarpEndEffStack = new WarpEff();
    public GameObject WarpEndEffOBJ;

    public float WarpTimeMinInterval = 0.14f;         //워프 Min이야
    public float WarpTimeMaxInterval = 0.16f;         //워프 Max야

    /// <summary>
    /// NonSerialized, so this reference is never filled from the Inspector and has to be assigned
    /// in code before it is used.
    /// </summary>
    [System.NonSerialized]
    public GameObject WarpStartEffOBJ;

    public WarpStartEff WarpStartEffControl = new WarpStartEff();

    public WarpPoint _WarpPointHexagonType;

    public Pointer pointer;

    public Transform selectTarget;                   //MyShip Target

    public Transform controlRoot;

    //Control-Status (Ally유닛 컨트롤)
    private bool redoCamRangeCheck = false;
    private float redoCamRange = 170.0f;
    public InShip_Status lastSelect_IS;              //사용 안함
    public InShip_Skill lastSelect_Skill;            //사용 안함


    public SelectStatus selectStatus = new SelectStatus();

    /// <summary>
    /// Limits for SelectDistanceScale; the public value starts equal to the minimum of 5.
    /// </summary>
    private float SelectDistanceMaxScale = 40.0f;
    private float SelectDistanceMinScale = 5.0f;
    public float SelectDistanceScale = 5.0f;

    //control-Status - Skill
    private float lastBreakFillRate = -1.0f;
    private bool lastBreakeType01 = true;
    private bool lastBreakeType02 = true;
    private bool lastBreakeType03 = true;

    private bool lastAuto = false;                   //사용 안함
    private bool lastAutoMove = false;               //자동 이동
    private bool lastAutoSkill = false;              //자동 스킬

    public int lastSkillNum = -1;                    //마지막 스킬 인덱스
    /// <summary>
    /// One flag per skill slot, six in all, and every flag starts false.
    /// </summary>
    public bool[] OpenSlotNum = new bool[6];         //스킬 슬롯 OPEN 체크

    //All Target-Status
    private bool initSkillBarStatus = true;

    void Awake()
    {
    }

    /// <summary>
    /// Caches Camera.main in mainCam before the orbit camera and cheat set-up run.
    /// </summary>
    void Start()
    {
        mainCam = Camera.main;
        OrbitCameraComponent();

        IntiCheat();
    }

    /// <summary>
    /// Returns count angles in degrees, scattered over a random arc. The arc is split into num
    /// equal slots, and each angle takes a different slot, so no two angles fall in the same slot.
    /// A count of 0 returns an empty list.
    /// </summary>
    public List<float> RandomAngle(int count)
    {
        List<float> angleList = new List<float>();

        float angle = 0.0f;

        // Random.Range with int arguments excludes the maximum, so the arc starts at a whole
        // degree from 0 to 359.
        float dis = UnityEngine.Random.Range(0, 360);

        // Slot count is an int from count up to count + count / 3 - 1. For count below 3 that
        // range is empty, and Unity returns count itself. Since num is never below count, the slot
        // list cannot run out in the loop below.
        float num = UnityEngine.Random.Range(count, count + (count / 3));

        // Slot width is a whole number from 180 to 359 divided by num, so all slots together cover
        // that arc. Example: count 6, num 7 and a draw of 252 give 36 degrees per slot.
        float ranInt = UnityEngine.Random.Range(180, 360) / num;

        List<float> checkList = new List<float>();

        // Slot indices 0 to num - 1; removing each picked index stops two angles from sharing a
        // slot.
        for (int i = 0; i < num; i++)
        {
            checkList.Add((float)i);
        }

        for (int i = 0; i < count; i++)
        {
            int ranValue = UnityEngine.Random.Range(0, checkList.Count);

            // Each angle lands in the first degree of its slot, shifted by dis. Example: slot 3,
            // width 36 and dis 100 give a value from 208 to 209. Results are not wrapped, so they
            // can exceed 360.
            angle = dis + UnityEngine.Random.Range(ranInt * checkList[ranValue], ranInt * checkList[ranValue] + 1.0f);

            angleList.Add(angle);

            checkList.RemoveAt(ranValue);
        }

        return angleList;
    }

    /// <summary>
    /// Moves the dialogue counter on by one phase. A click in phase 2 starts the next line. A click
    /// in phase 1 lands in phase 2 before typing has finished, which triggers the skip branch.
    /// </summary>
    public void DialogueClick()
    {
        DialogueSequence += 1;
    }

    /// <summary>
    /// Chooses and localizes the dialogue for MissionIndex, then waits and advances updateSequence
    /// like the other step coroutines.
    /// </summary>
    public IEnumerator DialogueSelect(string MissionIndex, int nextSequence, float waitTime)
    {
        // "0" or null means no dialogue for this mission: the step only waits and advances. String
        // == accepts null, so the order of the two tests does not matter.
        if (MissionIndex == "0" || MissionIndex == null)
        {
            yield return new WaitForSeconds(waitTime);

            this.updateSequence = nextSequence;

            if (Platform_Manager.PM != null)
            {
                Platform_Manager.PM.DebugLog("DialogueCoroutine End : " + Time.time);
            }

            yield break;
        }

        TextAsset textXML = Resources.Load("XML/Ship/Inship_Dialogue") as TextAsset;

        XmlDocument xmldoc = new XmlDocument();

        xmldoc.LoadXml(textXML.text);

        // Keeps the first Dialogue element whose UnitIndex text equals MissionIndex. If none
        // matches, SaveDialogue stays null and playback shows nothing.
        XmlNodeList elem = xmldoc.GetElementsByTagName("Dialogue");

        SaveDialogue = null;

        foreach (XmlNode xn in elem)
        {
            if (xn["UnitIndex"].InnerText == MissionIndex)
            {
                SaveDialogue = xn;

                break;
            }
        }

        #region Text Convert

        textXML = Resources.Load("XML/Text/Resource_String_Inship_Dialogue") as TextAsset;

        xmldoc = new XmlDocument();

        xmldoc.LoadXml(textXML.text);

        // Entries of the string table are the children of the document's last node. Each entry's
        // text is a key, and its attributes hold one translation per language code.
        elem = xmldoc.LastChild.ChildNodes;

        string LangType = null;

        // The language falls back to "Kor" when no saved status data exists.
        if (XmlSaveLoad.Status_Data != null)
        {
            LangType = XmlSaveLoad.Status_Data.GameLanguage;
        }
        else
        {
            LangType = "Kor";
        }

        // Replaces every child text of the chosen node with its translation, using the first entry
        // whose text matches. Texts of "0" are skipped, so they still act as end markers for
        // playback, and keys with no match stay unchanged. The UnitIndex child goes through the
        // same lookup.
        for (int i = 0; SaveDialogue != null && i < SaveDialogue.ChildNodes.Count; i++)
        {
            if (SaveDialogue.ChildNodes[i].InnerText == "0")
                continue;

            for (int j = 0; j < elem.Count; j++)
            {
                if (SaveDialogue.ChildNodes[i].InnerText == elem[j].InnerText)
                {
                    SaveDialogue.ChildNodes[i].InnerText = elem[j].Attributes[LangType].InnerText;

                    break;
                }
            }
        }

        #endregion

        // Asks Unity to unload assets nothing references any more, now that the XML text has been
        // parsed.
        Resources.UnloadUnusedAssets();

        yield return new WaitForSeconds(waitTime);

        this.updateSequence = nextSequence;

        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("DialogueSelect End : " + Time.time);
        }
    }

    /// <summary>
    /// Plays SaveDialogue one frame at a time, driven by DialogueSequence, then restores the HUD,
    /// waits and hands on to nextSequence.
    /// </summary>
    public IEnumerator DialogueCoroutine(int nextSequence, float waitTime)
    {
        bool Check = false;
        if (!Check)
        {
            if (SaveDialogue == null)
            {
                Check = true;
            }
        }

        if (!Check)
        {
            if (this.DialogueSequence / 3 + 1 >= SaveDialogue.ChildNodes.Count || SaveDialogue["UnitText" + ((this.DialogueSequence / 3) + 1).ToString("00")].InnerText == "0")
            {
                Check = true;
            }
        }

        if (!Check)
        {
            // The dialogue panel replaces the basic HUD while lines play; both are swapped back
            // after the loop.
            this.gui_Setting.ui_DialogueRoot.SetActive(true);
            this.gui_Setting.ui_BasicRoot.SetActive(false);

            XmlNode Xn = SaveDialogue;

            bool check = false;

            // Counts speaker changes. An odd count puts the current speaker's portrait on the left
            // and an even count puts it on the right; the other side is greyed.
            int num = 0;

            TypewriterEffect TE = this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialogueLabel").GetComponent<TypewriterEffect>();

            //Check Person
            string DialoguePerson = string.Empty;

            // Repeats once per frame until the line index passes the end or meets a "0" text.
            do
            {
                if (this.DialogueSequence / 3 + 1 >= Xn.ChildNodes.Count || Xn["UnitText" + ((this.DialogueSequence / 3) + 1).ToString("00")].InnerText == "0")
                {
                    check = true;

                    break;
                }
                else
                {
                    // Phase 0 sets up a new line and steps straight to phase 1.
                    if (this.DialogueSequence % 3 == 0)
                    {
                        // EndCheck is cleared so phase 1 waits until the typewriter sets it again
                        // for this line.
                        TE.EndCheck = false;

                        string tempstr = Xn["UnitText" + ((this.DialogueSequence / 3) + 1).ToString("00")].InnerText;

                        // The first three characters are a speaker tag. An unknown tag leaves the
                        // portraits as they were, but the line is still shown.
                        switch (tempstr.Substring(0, 3))
                        {
                            case "%SG":
                                // The same speaker twice in a row keeps num, so their lines stay
                                // on one side. Example: SG, SG, CH gives num 1, 1, 2, placed left,
                                // left, right.
                                if (DialoguePerson != "SG")
                                {
                                    DialoguePerson = "SG";

                                    num++;
                                }

                                if (num % 2 == 1)
                                {
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().mainTexture = this.gui_Setting.ui_D_Gray;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().color = Color.white;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().color = Color.gray;
                                }
                                else
                                {
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().mainTexture = this.gui_Setting.ui_D_Gray;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().color = Color.white;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().color = Color.gray;
                                }
                                break;
                            case "%CH":

                                if (DialoguePerson != "CH")
                                {
                                    DialoguePerson = "CH";

                                    num++;
                                }

                                if (num % 2 == 1)
                                {
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().mainTexture = this.gui_Setting.ui_D_Chindy;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().color = Color.white;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().color = Color.gray;
                                }
                                else
                                {
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().mainTexture = this.gui_Setting.ui_D_Chindy;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().color = Color.white;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().color = Color.gray;
                                }

                                break;
                            case "%UH":

                                if (DialoguePerson != "UH")
                                {
                                    DialoguePerson = "UH";

                                    num++;
                                }

                                if (num % 2 == 1)
                                {
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().mainTexture = this.gui_Setting.ui_D_Unhappy;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().color = Color.white;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().color = Color.gray;
                                }
                                else
                                {
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().mainTexture = this.gui_Setting.ui_D_Unhappy;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().color = Color.white;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().color = Color.gray;
                                }

                                break;
                            case "%KA":

                                if (DialoguePerson != "KA")
                                {
                                    DialoguePerson = "KA";

                                    num++;
                                }

                                if (num % 2 == 1)
                                {
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().mainTexture = this.gui_Setting.ui_D_Karl;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().color = Color.white;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().color = Color.gray;
                                }
                                else
                                {
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().mainTexture = this.gui_Setting.ui_D_Karl;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Right").GetComponent<UITexture>().color = Color.white;
                                    this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialoguePerson_Left").GetComponent<UITexture>().color = Color.gray;
                                }
                                break;
                        }

                        // The text shown is the line without its three-character tag.
                        TE.mText = tempstr.Substring(3, tempstr.Length - 3);

                        //Arrow
                        this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialogueArrow").gameObject.SetActive(true);

                        this.DialogueSequence += 1;
                    }
                    else if (this.DialogueSequence % 3 == 1)
                    {
                        //Arrow
                        if (TE.EndCheck)
                        {
                            // Phase 1: once EndCheck is set, the arrow is hidden and the step
                            // moves to phase 2 without any click.
                            this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialogueArrow").gameObject.SetActive(false);

                            this.DialogueSequence += 1;
                        }
                    }
                    else if (this.DialogueSequence % 3 == 2)
                    {
                        //Arrow
                        if (!TE.EndCheck)
                        {
                            // Phase 2: after a click during typing, EndCheck can still be false
                            // here, so SkipCheck is raised to finish the line. Otherwise this
                            // phase just waits for DialogueClick to reach the next line.
                            this.gui_Setting.ui_DialogueRoot.transform.FindChild("DialogueArrow").gameObject.SetActive(false);

                            TE.SkipCheck = true;
                        }
                    }
                }

                // Yields one frame so clicks and the typewriter can update between checks.
                yield return null;
            }
            while (!check);

            #region File Loaded Data Delete

            // Clears the typed text so the next dialogue does not briefly show the previous line.
            TE.mText = null;
            TE.GetComponent<UILabel>().text = null;
            #endregion

            this.gui_Setting.ui_DialogueRoot.SetActive(false);
            this.gui_Setting.ui_BasicRoot.SetActive(true);
        }

        // The wait and hand-off happen whether or not any dialogue was shown.
        yield return new WaitForSeconds(waitTime);

        this.updateSequence = nextSequence;

        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("DialogueCoroutine End : " + Time.time);
        }
    }

    /// <summary>
    /// Pure delay step: waits waitTime seconds, then hands on to nextSequence.
    /// </summary>
    IEnumerator StartLoad(int nextSequence, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        this.updateSequence = nextSequence;

        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("StartLoad End : " + Time.time);
        }
    }

    /// <summary>
    /// Resets the selected skill to none and builds the ship-info and result UI wrappers from their
    /// roots. Text conversion and the mission title set-up then run, followed by the usual wait and
    /// hand-off.
    /// </summary>
    IEnumerator UISetting(int nextSequence, float waitTime)
    {
        this.gui_Setting.skillNum = -1;
        this.gui_Setting.ui_SelectShipInfoUI = new SelectShipInfoUI(this.gui_Setting._SelectShipInfoUIRoot);
        this.gui_Setting.ui_ResultUI = new ResultUI(this.gui_Setting._ResultUIRoot);

        //////////////////////////////////////////

        TextUIConvert();

        MissionTitleContitionControl(false);

        yield return new WaitForSeconds(waitTime);

        this.updateSequence = nextSequence;

        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("UISetting End : " + Time.time);
        }
    }

    public bool IsTutorial;

    private float BGM_TimeInterval = 2.0f;
    private float BGM_Timer = 0.0f;
    private bool IsPlayingBattleBGM = false;

    public GUI_Setting gui_Setting;


    //Delegate Camera Control

    private bool FirstUnitCheck;                                //Initilizing ClickOBJ is null : Only First Time

    private bool FirstAnchorCheck;                              //Initilizing Camera Anchor Not Use : Only First Time

    //////////////////

    public MouseOrbitV2 orbitCamera;

    //////////////////

    public bool IsCamRotationMode = true;    //컨트롤러를 조정할 준비가 됐음(안드로이드-> 손가락 처리 방법 변경)
    public bool IsCamSlideMode = false;      //컨트롤러를 조정하고 있음(안드로이드-> 손가락 처리 방법 변경)

    //////////////////

    public float StackShieldDamage = 0.0f;

    private bool cheatCheck;
}
