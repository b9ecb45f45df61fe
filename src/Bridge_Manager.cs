/*
 * Sets up the bridge screen when the scene starts, and fills the infinity-mode research and
 * unit-select panels. Start translates the ConvertString keys through an XML string table and
 * loads the lounge and store product lists. It then loads the story or infinity event list, picks
 * one of several entry paths from the saved game data, chooses the space station record, and
 * starts audio. The later methods read XML resources together with XmlSaveLoad.Status_Data and
 * Game_Data, and write to slot objects named by a two-digit index under "Scroll View". Start fills
 * Languageelem and translates ConvertString, and other code reads both afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;
using System.Globalization;

/// <summary>
/// 함장실을 전체적으로 운영하는 매니저스크립트입니다.
/// </summary>
public partial class Bridge_Manager : MonoBehaviour 
{
    /// <summary>
    /// Gives access to the UI roots this class drives: BridgeBasic_UI, WarpBasic_UI,
    /// Event_Dialogue_UI and UnitChoice_UI, plus the panels found under its transform.
    /// </summary>
    public Bridge_ButtonManager ButtonMng;

    /// <summary>
    /// 현재 게임상의 레벨을 나타냅니다. 현재 난이도를 구하기 위한 정답ㅂ입니다.
    /// </summary>
    private int CurrentGameLevel = 1;

    /// <summary>
    /// 번역된 언어리스트를 요약해주는 배열입니다.(12.05수정) 
    /// </summary>
    public bool ConvertCheck_Fleet;
    public bool ConvertCheck_Company;
    public bool ConvertCheck_Shipinfo;
    public bool ConvertCheck_Unitinfo;
    public bool ConvertCheck_ShipRepair;
    public bool ConvertCheck_ShipUpgrade;
    public bool ConvertCheck_UnitCure;
    public bool ConvertCheck_UnitTraning;
    public bool ConvertCheck_UnitItem;
    public bool ConvertCheck_ShipItem;
    public bool ConvertCheck_Station;
    public bool ConvertCheck_Lounge;
    public bool ConvertCheck_ServiceCenter;
    public bool ConvertCheck_Store;
    /// <summary>
    /// Each entry starts as a key that is compared with the inner XML of the string-table nodes.
    /// Start replaces each matched entry with the text for the current language, and an entry with
    /// no match keeps its key. Index 28 and index 16 are read later, so the array needs at least 29
    /// entries.
    /// </summary>
    public string[] ConvertString;
    
    /// <summary>
    /// 이벤트 중, 뱀피스 선장을 만나는 과정에서 플레이어가 차폐장치 또는 함재기를 가지고 있을 경우
    /// 어떤 UI를 표시해야하는지에 대한 데이터입니다. 1== 차폐장치를 가지고 있지 않을 경우 2,3 == 가지고 있는 인덱스
    /// </summary>
    private SpaceEvent FinalChoiceEvent = new SpaceEvent();

    /// <summary>
    /// 함장실에서 진행되는 이벤트(오프닝, 엔딩, 정비창 입구, 진행창 입구)에 대한 스크립트 데이터입니다.
    /// 애니메이션이 주된 진행수단이되며, 필요할 경우 다양한 UI(1차적인 목적)를 표시하게 됩니다.
    /// </summary>
    public EventScript CurrentEventScript = new EventScript();

    /// <summary>
    /// 워프 다이얼로그용 대사를 저장하는 리스트입니다.
    /// </summary>
    public List<string> WarpDialogueList = new List<string>();

    /// <summary>
    /// 현재 보유중인 연구리스트입니다.
    /// </summary>
    public List<ResearchInfo> CurrentResearchList = new List<ResearchInfo>();

    /// <summary>
    /// 전체 선박 이벤트(우주강도, 차폐장치 등)에 대한 데이터를 저장하는 리스트입니다.
    /// </summary>
    private List<SpaceEvent> SpaceEventList = new List<SpaceEvent>();

    /// <summary>
    /// 라운지에서 판매되는 희귀템에 대한 리스트입니다.
    /// </summary>
    private List<SpaceStationLoungeProduct> LoungeProductList = new List<SpaceStationLoungeProduct>();

    /// <summary>
    /// 중앙부터 판매되는 장비 아이템에 대한 리스트입니다.
    /// </summary>
    public List<SpaceStationItemProduct> ItemProductList = new List<SpaceStationItemProduct>();

    /// <summary>
    /// 현재 라운지에서 판매예정(ItemProductList에서 구매됨)되는 제품리스트입니다.
    /// </summary>
    public List<SpaceStationLoungeProduct> CurrentLoungeProductList = new List<SpaceStationLoungeProduct>();


    /// <summary>
    /// 현재 식당에서 판매예정(ItemProductList에서 구매됨)되는 제품리스틉니다.
    /// </summary>
    public List<SpaceStationItemProduct> CurrentUnitItemProductList = new List<SpaceStationItemProduct>();
    public List<SpaceStationItemProduct> CurrentShipItemProductList = new List<SpaceStationItemProduct>();

    /// <summary>
    /// UI 식별과 관련한 정수들입니다. 용어 속기, 명확한 목표에 대한 숫자비교등을 위해 사용됩니다.
    /// SelectUIUnitNum : 출격할 기함 선택에 대한 가독성(-1)
    /// FinalEventSlotNum : 뱀피스 선장을 만났을 때, 플레이어가 선택한 이벤트의 인덱스에 해당하는 수치(-1) 
    /// </summary>
    private int SelectUIUnitNum = -1;
    private int FinalEventSlotNum = -1;
    public int CurrentSelectEquipSlotNum = -1;

    /// <summary>
    /// 우주 정거장에서 구매할 수 있는 품목에 대한 데이터입니다.
    /// </summary>
    public SpaceStation CurrentStation;

    #region 사운드 데이터

    public AudioClip WarpEventClick, ResourcesPurchase, ResourcesEmpty, Select02, ShipItemEquip, UnitItemEquip, Prepare, Station, Main, WarpStart, WarpEnd;

    #endregion

    /// <summary>
    /// 현재 다이얼로그 오브젝트에서 출력되는 이벤트 다이얼로그를 제외한 UI 활성화 오브젝트
    /// ex) 보상 수령, 출진 기함선택, 워프 가능 정보 확인 UI등등
    /// </summary>
    private GameObject CurrentInfoUIObj;

    /// <summary>
    /// 현재 식당에서 등장한 신규제품을 구매했는지에 대한 확인판별 오브젝트입니다.
    /// 구매했을 경우 자원이 차감되며, 등장했던 이벤트 버튼이 판매완료로 설정되어 구매할 수 없게 됩니다.
    /// </summary>
    private GameObject CurrentStoreButton;

    /// <summary>
    /// 게임의 설명을 텍스트화한 XmlNodeList
    /// </summary>
    XmlNodeList Languageelem;

    private string NextSceneName;

    /// <summary>
    /// 무한모드 시작 시 연구횟수 증가 효과를 받을 수 있는 변수 & 즉시 출력되는 이벤트 횟수
    /// </summary>
    private int CurrentWarpCount = 0, EventCountResearchEffect = 0;

    /// <summary>
    /// 무한모드 시작 시 등장횟수 감소 효과를 받는 변수입니다.
    /// </summary>
    private float SelectionDecreaseResearchEffect = 0;
    
    /// <summary>
    /// 현재 확률 데이터 정보
    /// </summary>
    private EventRate CurrentEventRate;

    /// <summary>
    /// Holds the events offered on the bridge, taken from the saved CurrentEvent array when one
    /// exists, and passed to EventChoiceUI.
    /// </summary>
    private SpaceEvent[] CurrentChoiceEvent;

    void Start()
    {
        #region 게임 텍스트 번역

        // The entries are the child nodes of the document's last top-level node. Each entry's
        // inner XML is the lookup key, and it has one attribute per language, named by
        // Status_Data.GameLanguage.
        TextAsset endnig = Resources.Load("XML/Text/Resource_String_Bridge") as TextAsset;
        var Newelem_Ending = new XmlDocument();
        Newelem_Ending.LoadXml(endnig.text);
        Languageelem = Newelem_Ending.LastChild.ChildNodes;
        Resources.UnloadUnusedAssets();
        // For each key the inner loop stops at the first matching node, so when the table repeats
        // a key, the earlier translation wins. For example, if ConvertString[28] equals the inner
        // XML of node 5, it becomes node 5's "Eng" attribute when the language is "Eng".
        for (int i = 0; i < ConvertString.Length; i++)
        {
            for (int j = 0; j < Languageelem.Count; j++)
            {
                if (ConvertString[i] == Languageelem[j].InnerXml)
                {
                    ConvertString[i] = Languageelem[j].Attributes[XmlSaveLoad.Status_Data.GameLanguage].InnerText;
                    break;
                }
            }
        }

        #endregion

        #region 무한 모드 정보 불러오기(라운지, 무장)

        // Every SpaceStationLounge element becomes one lounge product. Every SpaceStationStore
        // element below becomes one store item. Both lists are appended to and are never cleared
        // here.
        TextAsset targetFile = Resources.Load("XML/Bridge/Bridge_SpaceStation_Lounge_ProductRandom") as TextAsset;
        XmlDocument Newelem = new XmlDocument();
        Newelem.LoadXml(targetFile.text);
        XmlNodeList targetData = Newelem.GetElementsByTagName("SpaceStationLounge");
        foreach (XmlNode xn in targetData)
        {
            LoungeProductList.Add(new SpaceStationLoungeProduct(xn));
        }
        // The same XmlDocument is reused, and LoadXml replaces its previous content before the
        // next GetElementsByTagName.
        targetFile = Resources.Load("XML/Bridge/Bridge_SpaceStation_Store_ProductRandom") as TextAsset;
        Newelem.LoadXml(targetFile.text);
        targetData = Newelem.GetElementsByTagName("SpaceStationStore");
        foreach (XmlNode xn in targetData)
        {
            ItemProductList.Add(new SpaceStationItemProduct(xn));
        }

        // Each of these panels is passed to TextUIConvert while it is still active, before the
        // lines below deactivate most of them.
        XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("Root UI 00 BridgeUI").gameObject);
        XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("Root UI 01 WarpListUI").gameObject);
        XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("GameOver").gameObject);
        XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("Root UI 99 ItemDeleteUI").gameObject);
        XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("Root UI 99 ShipDeleteUI").gameObject);
        XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("Root UI 99 UnitDeleteUI").gameObject);
        XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("Root UI 99 ResourceEmpty").gameObject);

        #endregion

        // Runs after the translation loop, so the label gets the translated text of entry 28
        // rather than its key.
        ButtonMng.BridgeBasic_UI.transform.FindChild("ResearchCompleteBG/DLabel").GetComponent<UILabel>().text = ConvertString[28];
        // All five boss markers start hidden. Near the end of Start, the marker named after the
        // current level is shown again when no parsecs remain.
        transform.FindChild("Root UI 01 WarpListUI/1_Boss").gameObject.SetActive(false);
        transform.FindChild("Root UI 01 WarpListUI/2_Boss").gameObject.SetActive(false);
        transform.FindChild("Root UI 01 WarpListUI/3_Boss").gameObject.SetActive(false);
        transform.FindChild("Root UI 01 WarpListUI/4_Boss").gameObject.SetActive(false);
        transform.FindChild("Root UI 01 WarpListUI/5_Boss").gameObject.SetActive(false);
        transform.FindChild("Root UI 01 WarpListUI/Scroll View/WarpButton").gameObject.SetActive(false);

        transform.FindChild("GameOver").gameObject.SetActive(false);
        transform.FindChild("Root UI 99 ItemDeleteUI").gameObject.SetActive(false);
        transform.FindChild("Root UI 99 ShipDeleteUI").gameObject.SetActive(false);
        transform.FindChild("Root UI 99 UnitDeleteUI").gameObject.SetActive(false);
        transform.FindChild("Root UI 99 ResourceEmpty").gameObject.SetActive(false);

        #region XML 로드를 진행하는 코드각

        // Story mode: loads the story event list, then applies the saved level before choosing how
        // to resume.
        if (!XmlSaveLoad.InfinityModeCheck)
        {
            targetFile = Resources.Load("XML/Bridge/Bridge_Event") as TextAsset;
            Newelem.LoadXml(targetFile.text);
            targetData = Newelem.GetElementsByTagName("EventList");
            foreach (XmlNode xn in targetData)
            {
                SpaceEventList.Add(new SpaceEvent(xn, Languageelem));
            }

            CurrentGameLevel = XmlSaveLoad.Game_Data.CurrentLevel;
          
            // LevelChange gets true only when the saved Level differs from CurrentLevel. For
            // example, Level 2 with CurrentLevel 3 passes true, and 3 with 3 passes false.
            if (XmlSaveLoad.Game_Data.Level != CurrentGameLevel)
            {
                LevelChange(true);
            }
            else
            {
                LevelChange(false);

            }
            // Three resume paths. Saved pending events are shown again. Otherwise, when
            // InShipEndCheck is set, the final unit choice opens. Otherwise EventChoice builds new
            // events, and they are shown unless GameEndCheck is set.
            if (XmlSaveLoad.Game_Data.CurrentEvent.Length != 0)
            {
                CurrentChoiceEvent = XmlSaveLoad.Game_Data.CurrentEvent;
                for (int k = 0; k < CurrentChoiceEvent.Length; k++)
                {
                    // A saved event whose basic reward index is the string "0" gets a RewardInfo
                    // built from the index "100000" before the choice UI is shown.
                    if (CurrentChoiceEvent[k].BasicRewardIndex.Index == "0")
                    {
                        CurrentChoiceEvent[k].BasicRewardIndex = new RewardInfo("100000", Languageelem);
                    }
                }
                EventChoiceUI();
            }
            else if (XmlSaveLoad.Game_Data.InShipEndCheck)
            {

                // Final unit choice path: the remaining parsecs are written to both the bridge and
                // warp labels. Then the bottom line, warp list and dialogue are hidden, and the
                // unit choice panel is shown.
                GoldParticleRefresh();
                UILabel distanceNumber = ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/DistanceNumberLabel").GetComponent<UILabel>();
                string temp = XmlSaveLoad.Game_Data.CurrentRemainParsec.ToString();
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/CurrentSpace/Parsec/DLabel").GetComponent<UILabel>().text = temp;
                distanceNumber.text = temp;

                ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine").gameObject.SetActive(false);
                ButtonMng.WarpBasic_UI.gameObject.SetActive(false);
                ButtonMng.Event_Dialogue_UI.SetActive(false);
                ButtonMng.UnitChoice_UI.SetActive(true);
                FinalUnitChoiceSetting("19201101");
            }
            else
            {
                EventChoice();
                if (!XmlSaveLoad.GameEndCheck)
                {
                    EventChoiceUI();
                }
            }
            //전체 기함리스트가 없다면(신규) 데이터 리셋한다.
            if (XmlSaveLoad.Game_Data.ShipInfo.Count == 0)
            {
                XmlSaveLoad.XmlScript.DataReset();
            }
        }
        else
        {
            // Infinity mode loads its own event list and always calls LevelChange with false.
            targetFile = Resources.Load("XML/Infinity/Infinite_Bridge_Event") as TextAsset;
            Newelem.LoadXml(targetFile.text);
            targetData = Newelem.GetElementsByTagName("EventList");
            foreach (XmlNode xn in targetData)
            {
                SpaceEventList.Add(new SpaceEvent(xn, Languageelem));
            }
            CurrentGameLevel = XmlSaveLoad.Game_Data.CurrentLevel;
            LevelChange(false);

            //기함데이터가 있을 경우, 출격을 진행했다. 없을 경우, 연구창으로 넘어간다.
            if (XmlSaveLoad.Game_Data.ShipInfo.Count != 0)
            {
                CurrentChoiceEvent = XmlSaveLoad.Game_Data.CurrentEvent;
                EventChoiceUI();
            }
            else
            {
                ButtonMng.BridgeBasic_UI.SetActive(false);
                ButtonMng.WarpBasic_UI.SetActive(false);
                InfinityResearchSetting();
            }
            // This runs whatever the check above decided. A non-empty saved event array goes to
            // EventChoiceUI. An empty one makes EventChoice build a new set, which is then shown.
            if (XmlSaveLoad.Game_Data.CurrentEvent.Length != 0)
            {
                CurrentChoiceEvent = XmlSaveLoad.Game_Data.CurrentEvent;
                EventChoiceUI();
            }
            else
            {
                EventChoice();
                EventChoiceUI();
            }
        }

        #endregion

        #region 플레이 방식 스크립트 선택(1차, 2차, 무한)

        // The flag on XmlScript is set only after SelectScriptInject returns, so later runs of
        // Start in the same session skip the injection.
        if (!XmlSaveLoad.XmlScript.EventScriptInjectionCheck)
        {
            SelectScriptInject();
            XmlSaveLoad.XmlScript.EventScriptInjectionCheck = true;
        }

        #endregion

        #region 라운지&식당 정보 변경(현제 진행정도를 통한 NPC정보 로드)

        // Scans the first five SpaceStation nodes, so the file must hold at least five. If no node
        // matches, CurrentStation stays unassigned here.
        TextAsset targetXML = Resources.Load("XML/Bridge/Bridge_SpaceStation") as TextAsset;
        Newelem.LoadXml(targetXML.text);
        targetData = Newelem.GetElementsByTagName("SpaceStation");
        for (int i = 0; i < 5; i++)
        {
            XmlNode targetNode = targetData[i];
            if (!XmlSaveLoad.InfinityModeCheck)
            {
                // Story mode compares only the last character of Index with the level. For
                // example, an Index ending in "3" matches level 3. A level of 10 or more, whose
                // string has two characters, can never match.
                if (targetNode["Index"].InnerText[targetNode["Index"].InnerText.Length - 1].ToString() == CurrentGameLevel.ToString())
                {
                    CurrentStation = new SpaceStation(targetNode);
                    break;
                }
            }
            else
            {
                // Infinity mode takes the station whose Index is exactly "1030105".
                if (targetNode["Index"].InnerText == "1030105")
                {
                    CurrentStation = new SpaceStation(targetNode);
                    break;
                }
            }
        }
     
        #endregion

        XmlSaveLoad.XmlScript.EffectVolumeControl();
        XmlSaveLoad.XmlScript.MusicVolumeControl(ButtonMng.transform.FindChild("BGM").gameObject);

        // With InfiSettingCheck set, the Prepare clip replaces the AudioSource's clip before Play.
        // Otherwise whatever clip the source already holds is played.
        if (XmlSaveLoad.InfiSettingCheck)
        {
            ButtonMng.transform.FindChild("BGM").GetComponent<AudioSource>().clip = Prepare;
        }

        ButtonMng.transform.FindChild("BGM").GetComponent<AudioSource>().Play();

        // Reports an achievement once the total play distance reaches 1000. It is skipped when no
        // Platform_Manager instance exists.
        if (XmlSaveLoad.Game_Data.PlayDistance >= 1000 &&
            Platform_Manager.PM != null)
        {
            Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_PLACEHOLDER_1");
        }

        // Reports an achievement in story mode on level 1, once the remaining parsecs differ from
        // CurrentEventRate.MaxLevelParsec.
        if (!XmlSaveLoad.InfinityModeCheck && CurrentGameLevel == 1 && 
            XmlSaveLoad.Game_Data.CurrentRemainParsec != CurrentEventRate.MaxLevelParsec && 
            Platform_Manager.PM != null)
        {
            Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_PLACEHOLDER_2");
        }

        ButtonMng.CurrentBackUI = "Bridge";

        // In story mode, zero remaining parsecs shows the boss marker for the saved level. For
        // example, CurrentLevel 2 activates "2_Boss" under WarpBasic_UI.
        if (!XmlSaveLoad.InfinityModeCheck && XmlSaveLoad.Game_Data.CurrentRemainParsec == 0)
        {
            ButtonMng.WarpBasic_UI.transform.FindChild(XmlSaveLoad.Game_Data.CurrentLevel.ToString() + "_Boss").gameObject.SetActive(true);
        }

        // The second argument is Unity's applyExpensiveChanges flag. Passing false switches the
        // level without applying settings such as anti-aliasing that need costly changes.
        QualitySettings.SetQualityLevel(XmlSaveLoad.Status_Data.GraphicLevel, false);
    }

    /// <summary>
    /// Fills the infinity research panel. The n-th Research node in Infinite_User_Research is
    /// paired with slot "nn_Slot" and with Status_Data.InfinityResearchLevel[n]. The level array
    /// must therefore have at least as many entries as there are nodes.
    /// </summary>
    public void InfinityResearchSetting()
    {
        Transform parentTransform = ButtonMng.transform.FindChild("Root UI 80 InfinityResearchUI");
        parentTransform.FindChild("BottomLine/CostIcon/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.InfinityCost.ToString();

        string IncreaseText = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge", "INFINITE_RESEARCH_TEXT_DESCRIPTION_13");

        TextAsset targetFile = Resources.Load("XML/Infinity/Infinite_User_Research") as TextAsset;
        XmlDocument newXML = new XmlDocument();
        newXML.LoadXml(targetFile.text);

        XmlNodeList nodeList = newXML.GetElementsByTagName("Research");

        int i = 0;
        foreach (XmlNode xn in nodeList)
        {
            int Level = XmlSaveLoad.Status_Data.InfinityResearchLevel[i];
            parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/DescriptionLabel").GetComponent<UILabel>().text = InfiResearchConvert(xn, Level);
            // The description shows the value at the formula's current step, and the bracketed
            // line adds the value one step lower. For example, DefaultValue01 10, IncreaseValue01
            // 5 and Level 3 give 20 in the description and 15 in brackets. A level of 1 or below
            // shows 0.
            if (Level > 1)
            {
                UILabel NewLabel = parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/DescriptionLabel").GetComponent<UILabel>();
                string containText = NewLabel.text;

                NewLabel.text = containText + "\n(" + IncreaseText + (int.Parse(xn["DefaultValue01"].InnerText) + 
                    int.Parse(xn["IncreaseValue01"].InnerText) * (Level - 2)).ToString("n0") + ")";
            }
            else
            {
                UILabel NewLabel = parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/DescriptionLabel").GetComponent<UILabel>();
                NewLabel.text = NewLabel.text + "\n(" + IncreaseText + "0)";
            }

            // The displayed level is the stored level minus one, so a stored 1 shows "Lv. 0".
            parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/DNameLabel").GetComponent<UILabel>().text = "[FFC000]Lv. " + (Level - 1) + "[-]  " +
                XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge", xn["ResearchNameIndex"].InnerText);

            parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Image").GetComponent<UISprite>().spriteName = xn["ResearchIndex"].InnerText;
            
            UILabel nextCostPrice = parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/CostFrame/DLabel").GetComponent<UILabel>();

            // The next cost is DefaultCostPrice + Level × (Level − 1) × PriceFactor. For example,
            // 100, factor 2.5 and Level 3 give 100 + 3 × 2 × 2.5 = 115, shown as "115".
            // PriceFactor is parsed with the invariant culture, so a decimal point parses under
            // any system locale.
            float IncreaseValue = int.Parse(xn["DefaultCostPrice"].InnerText) + Level * (Level - 1) * float.Parse(xn["PriceFactor"].InnerText, CultureInfo.InvariantCulture);
            nextCostPrice.text = IncreaseValue.ToString("n0");

            i++;
        }

        // The panel is activated and filled before TextUIConvert runs over it.
        parentTransform.gameObject.SetActive(true);

        XmlSaveLoad.XmlScript.TextUIConvert(parentTransform.gameObject);
    }

    /// <summary>
    /// 우주도박 연구 이펙트 텍스트 변환
    /// </summary>
    private string InfiResearchConvert(XmlNode xn, int level)
    {
        // Expands the research description text for a given level. Every '$' becomes a newline.
        // Every 'V' is read as a marker together with the next character: 'V1' and 'V2' become
        // DefaultValueNN + IncreaseValueNN × (level − 1), formatted with group separators.
        string convertText = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge", xn["ResearchDescriptionIndex"].InnerText);
        StringBuilder tempData = new StringBuilder();

        for (int i = 0; i < convertText.Length; i++)
        {
            if (convertText[i] == '$')
            {
                tempData.Append("\n");
                //요거 ㅗㅠ에서 \n을 인식못해서 강제로 출력하였음
            }
            else if (convertText[i] == 'V')
            {
                // For example, "+V1%" with DefaultValue01 10, IncreaseValue01 5 and level 2
                // becomes "+15%".
                if (convertText[i + 1] == '1')
                {
                    tempData.Append((int.Parse(xn["DefaultValue01"].InnerText) + int.Parse(xn["IncreaseValue01"].InnerText) * (level - 1)).ToString("n0"));
                }
                else if (convertText[i + 1] == '2')
                {
                    tempData.Append((int.Parse(xn["DefaultValue02"].InnerText) + int.Parse(xn["IncreaseValue02"].InnerText) * (level - 1)).ToString("n0"));
                }
                // The character after a 'V' is always skipped, so a 'V' followed by anything other
                // than '1' or '2' drops both characters from the output.
                i++;
            }
            else
            {
                tempData.Append(convertText[i]);
            }
        }


        return tempData.ToString();
    }

    /// <summary>
    /// 무한모드 출격정보에 대한 오브젝트
    /// </summary>
    public void InfinityUnitSelectSetting()
    {
        //무한모드 이벤트 데이터 초기화
        XmlSaveLoad.XmlScript.Infinity_DataReset();

        //부모오브젝트 가져오기.
        Transform parentTransform = ButtonMng.transform.FindChild("Root UI 80 InfinityUnitSelectUI");
        // Infinity_DataReset runs first, so the cost shown is read after the reset.
        parentTransform.FindChild("BottomLine/CostIcon/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.InfinityCost.ToString();

        GameObject LoadedObj;
        GameObject InstanceObj;

        //initialize 이니셜라이즈
        for (int i = 0; i < XmlSaveLoad.Game_Data.UnitInfo.Count; i++)
        {
            // The name comes from the field for the current language. Any language other than
            // these five leaves the label's existing text.
            if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.UnitInfo[i].UnitName;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.UnitInfo[i].UnitName_Eng;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.UnitInfo[i].UnitName_Dch;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.UnitInfo[i].UnitName_Rus;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.UnitInfo[i].UnitName_Ukr;
            }

            // Needs ConvertString already translated by Start, or the button shows the raw key.
            parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").GetComponent<UILabel>().text = ConvertString[16];

            // An unlocked unit shows its select button. A locked unit shows the cost icon and the
            // lock overlay instead. InfinityUnitSelectReset repeats the same toggles.
            if (XmlSaveLoad.Status_Data.InfinityUnitUnLock[i])
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").gameObject.SetActive(true);
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon").gameObject.SetActive(false);
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Locked").gameObject.SetActive(false);
            }
            else
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").gameObject.SetActive(false);
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon").gameObject.SetActive(true);
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Locked").gameObject.SetActive(true);
            }

            //모델링 이미지 부분
            LoadedObj = Resources.Load("Prefab/Bridge/Bridge Model/" + XmlSaveLoad.Game_Data.UnitInfo[i].UnitIndex) as GameObject;

            // When the sixth character of UnitIndex is not '2', the weapon on the loaded model is
            // set from equip slot 1 if it has an index, otherwise from slot 0.
            if (XmlSaveLoad.Game_Data.UnitInfo[i].UnitIndex[5] != '2')
            {
                if (XmlSaveLoad.Game_Data.UnitInfo[i].UnitEquip[1].EquipIndex == null)
                {
                    UnitInfoWeaponUISetting(LoadedObj, XmlSaveLoad.Game_Data.UnitInfo[i].UnitEquip[0].EquipIndex);
                }
                else
                {
                    UnitInfoWeaponUISetting(LoadedObj, XmlSaveLoad.Game_Data.UnitInfo[i].UnitEquip[1].EquipIndex);
                }
            }
            //동적로드를 진행하여 해당 프리팹을 다시 인스턴시에이트 수행
            InstanceObj = Instantiate(LoadedObj, Vector3.zero, Quaternion.identity) as GameObject;
            // The instance is parented to its slot first, so the local position and scale below
            // are relative to that slot.
            InstanceObj.transform.parent = parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot");
            InstanceObj.transform.localPosition = new Vector3(-20f, 70f, 0.0f);
            InstanceObj.transform.localScale = new Vector3(540.0f, 540.0f, 540.0f);

            // The UnitSelect XML is parsed again for every unit. The cost label takes SelectCost
            // from each node whose UnitIndex matches, so the last match wins, and with no match
            // the label is left as it was.
            TextAsset targetFile = Resources.Load("XML/Infinity/Infinite_UnitSelect") as TextAsset;
            XmlDocument newXML = new XmlDocument();
            newXML.LoadXml(targetFile.text);
            XmlNodeList nodeLsit = newXML.GetElementsByTagName("UnitSelect");
            foreach (XmlNode xn in nodeLsit)
            {
                if (xn["UnitIndex"].InnerText == XmlSaveLoad.Game_Data.UnitInfo[i].UnitIndex)
                {
                    parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon/DCostLabel").GetComponent<UILabel>().text = xn["SelectCost"].InnerText;
                }
            }
        }
        // The research panel is hidden and this panel is shown before TextUIConvert runs over it.
        ButtonMng.transform.FindChild("Root UI 80 InfinityResearchUI").gameObject.SetActive(false);
        parentTransform.gameObject.SetActive(true);
        XmlSaveLoad.XmlScript.TextUIConvert(parentTransform.gameObject);
    }

    /// <summary>
    /// Refreshes the cost label and the lock state of each unit slot without reloading the models,
    /// then tints the confirm button from the FinalUnit selection.
    /// </summary>
    public void InfinityUnitSelectReset()
    {
        Transform parentTransform = ButtonMng.transform.FindChild("Root UI 80 InfinityUnitSelectUI");

        parentTransform.FindChild("BottomLine/CostIcon/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.InfinityCost.ToString();

        for (int i = 0; i < XmlSaveLoad.Game_Data.UnitInfo.Count; i++)
        {
            if (XmlSaveLoad.Status_Data.InfinityUnitUnLock[i])
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").gameObject.SetActive(true);
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon").gameObject.SetActive(false);
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Locked").gameObject.SetActive(false);
            }
            else
            {
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").gameObject.SetActive(false);
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon").gameObject.SetActive(true);
                parentTransform.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Locked").gameObject.SetActive(true);
            }
        }


        // Counts the empty entries among the three FinalUnit slots. For example, {-1, 4, -1} gives
        // 2, and only a count of 3 turns the button gray.
        int notSelectedNum = 0;
        for (int i = 0; i < 3; i++)
        {
            if (XmlSaveLoad.Game_Data.FinalUnit[i] == -1)
            {
                notSelectedNum++;
            }
        }

        if (notSelectedNum == 3)
        {
            // Sets both the sprite colour and the TweenColor start colour, so the tween begins
            // from the colour being shown.
            parentTransform.FindChild("Button").GetComponent<UISprite>().color = Color.gray;
            parentTransform.FindChild("Button").GetComponent<TweenColor>().from = Color.gray;

        }
        else
        {
            parentTransform.FindChild("Button").GetComponent<UISprite>().color = ButtonMng.GreenColor;
            parentTransform.FindChild("Button").GetComponent<TweenColor>().from = ButtonMng.GreenColor;

        }
    }
}
