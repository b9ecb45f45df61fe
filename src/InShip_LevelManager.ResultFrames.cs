/*
 * Builds and fills the result screens shown at the end of a stage. LoseFrameUI and GameOverFrameUI
 * each take a root GameObject and search its active hierarchy once, by object name, for their
 * sprites and labels, keeping the references. A later InitStatus call reads game state and writes
 * it into those widgets, so the constructor must run first on the same root. LoseFrameUI fills up
 * to three unit slots from InShip_ComboMissionData.CMD.LoadData.RefISList. GameOverFrameUI shows
 * the score from XmlSaveLoad.Game_Data and expands a text template. GUI_Setting is an
 * inspector-serialized bundle of in-stage UI references, audio clips and order-state flags.
 */
#region Standard Dependencies
using UnityEngine;
using System;
#endregion
#region Custom Dependencies
#endregion
public partial class InShip_LevelManager : MonoBehaviour
{
    public partial struct ResultUI
    {
        public partial struct LoseFrameUI
        {
            /// <summary>
            /// Finds the three unit slots under Root by the exact names Unit_00, Unit_01 and
            /// Unit_02, then sorts each slot's children. The child named Icon becomes that slot's
            /// icon, and any other child becomes its status sprite. If a slot has several non-Icon
            /// children, the last one in child order wins.
            /// </summary>
            public LoseFrameUI(GameObject Root)
            {
                // Every field is set before the loop reads them in its completion check. A field
                // whose object is never found stays null, and InitStatus would throw when it
                // reaches that slot.
                S_UnitTray_00 = null;
                S_UnitIcon_00 = null;
                S_UnitStatus_00 = null;
                S_UnitTray_01 = null;
                S_UnitIcon_01 = null;
                S_UnitStatus_01 = null;
                S_UnitTray_02 = null;
                S_UnitIcon_02 = null;
                S_UnitStatus_02 = null;

                Transform[] l_temp = new Transform[0];

                // GetComponentsInChildren includes Root itself and, called with no argument, skips
                // inactive objects, so slots that are disabled when the frame is built are not
                // found.
                l_temp = Root.GetComponentsInChildren<Transform>() as Transform[];

                foreach (Transform t in l_temp)
                {
                    // The walk stops as soon as all nine references are non-null. GetComponent
                    // returns null when a matched object has no UISprite, and in that case the
                    // loop runs through the whole hierarchy.
                    if ((S_UnitTray_00 != null) && (S_UnitIcon_00 != null) && (S_UnitStatus_00 != null)
                           && (S_UnitTray_01 != null) && (S_UnitIcon_01 != null) && (S_UnitStatus_01 != null)
                           && (S_UnitTray_02 != null) && (S_UnitIcon_02 != null) && (S_UnitStatus_02 != null))
                    {
                        break;
                    }
                    else
                    {
                        // Names are compared exactly and case-sensitively at any depth. A later
                        // object with the same name replaces an earlier match while the walk
                        // continues.
                        switch (t.name)
                        {
                            case "Unit_00":
                                S_UnitTray_00 = t.GetComponent<UISprite>();

                                // Only direct children of the slot are sorted here; deeper
                                // descendants are ignored by this inner loop, although the outer
                                // walk still visits them by name.
                                for (int l_i = 0; l_i < t.childCount; l_i++)
                                {
                                    if (t.GetChild(l_i).name.Equals("Icon"))
                                    {
                                        S_UnitIcon_00 = t.GetChild(l_i).GetComponent<UISprite>();
                                    }
                                    else
                                    {
                                        S_UnitStatus_00 = t.GetChild(l_i).GetComponent<UISprite>();
                                    }
                                }
                                break;

                            case "Unit_01":
                                S_UnitTray_01 = t.GetComponent<UISprite>();

                                for (int l_i = 0; l_i < t.childCount; l_i++)
                                {
                                    if (t.GetChild(l_i).name.Equals("Icon"))
                                    {
                                        S_UnitIcon_01 = t.GetChild(l_i).GetComponent<UISprite>();
                                    }
                                    else
                                    {
                                        S_UnitStatus_01 = t.GetChild(l_i).GetComponent<UISprite>();
                                    }
                                }
                                break;

                            case "Unit_02":
                                S_UnitTray_02 = t.GetComponent<UISprite>();

                                for (int l_i = 0; l_i < t.childCount; l_i++)
                                {
                                    if (t.GetChild(l_i).name.Equals("Icon"))
                                    {
                                        S_UnitIcon_02 = t.GetChild(l_i).GetComponent<UISprite>();
                                    }
                                    else
                                    {
                                        S_UnitStatus_02 = t.GetChild(l_i).GetComponent<UISprite>();
                                    }
                                }
                                break;
                        }
                    }
                }

            }

            /// <summary>
            /// Walks RefISList by index and updates slot 0, 1 or 2 to match. Entries at index 3 or
            /// beyond fall through the switch and change nothing. A list shorter than three leaves
            /// the remaining slots exactly as they were.
            /// </summary>
            public void InitStatus()
            {
                for (int l_i = 0; l_i < InShip_ComboMissionData.CMD.LoadData.RefISList.Count; l_i++)
                {
                    // A null entry marks an empty slot: its icon and status marker are hidden, and
                    // the tray sprite is left as it is.
                    if (InShip_ComboMissionData.CMD.LoadData.RefISList[l_i] == null)
                    {
                        switch (l_i)
                        {
                            case 0:
                                S_UnitIcon_00.gameObject.SetActive(false);
                                S_UnitStatus_00.gameObject.SetActive(false);
                                break;
                            case 1:
                                S_UnitIcon_01.gameObject.SetActive(false);
                                S_UnitStatus_01.gameObject.SetActive(false);
                                break;
                            case 2:
                                S_UnitIcon_02.gameObject.SetActive(false);
                                S_UnitStatus_02.gameObject.SetActive(false);
                                break;
                        }
                    }
                    else
                    {
                        string l_CODE = InShip_ComboMissionData.CMD.LoadData.RefISList[l_i].shipCode;

                        // A null or "0" ship code leaves the slot untouched, so it keeps whatever
                        // sprite and active state it had from the scene or from an earlier call.
                        if ((l_CODE != null) && (l_CODE != "0"))
                        {
                            switch (l_i)
                            {
                                case 0:
                                    // The ship code is used directly as the sprite name in the
                                    // icon's atlas.
                                    S_UnitIcon_00.spriteName = l_CODE;
                                    S_UnitIcon_00.gameObject.SetActive(true);
                                    // The status marker is shown only when hull is at or below
                                    // zero. For example, a hull of 0 or -12.5 turns it on, while
                                    // 0.1 keeps it hidden.
                                    if (InShip_ComboMissionData.CMD.LoadData.RefISList[l_i].SC.varHull <= 0f)
                                    {
                                        S_UnitStatus_00.gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        S_UnitStatus_00.gameObject.SetActive(false);
                                    }
                                    break;
                                case 1:
                                    S_UnitIcon_01.spriteName = l_CODE;
                                    S_UnitIcon_01.gameObject.SetActive(true);
                                    if (InShip_ComboMissionData.CMD.LoadData.RefISList[l_i].SC.varHull <= 0f)
                                    {
                                        S_UnitStatus_01.gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        S_UnitStatus_01.gameObject.SetActive(false);
                                    }
                                    break;
                                case 2:
                                    S_UnitIcon_02.spriteName = l_CODE;
                                    S_UnitIcon_02.gameObject.SetActive(true);
                                    if (InShip_ComboMissionData.CMD.LoadData.RefISList[l_i].SC.varHull <= 0f)
                                    {
                                        S_UnitStatus_02.gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        S_UnitStatus_02.gameObject.SetActive(false);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The widgets are found by name at any depth, unlike the slot-local child search in
        /// LoseFrameUI.
        /// </summary>
        public struct GameOverFrameUI
        {
            public UISprite S_UnitTray;
            public UISprite S_UnitIcon;
            public UILabel L_Score;
            public UILabel L_EndStatus;

            public GameOverFrameUI(GameObject Root)
            {
                // All four fields are assigned first because a struct constructor must definitely
                // assign every field before the loop can read them.
                S_UnitTray = null;
                S_UnitIcon = null;
                L_Score = null;
                L_EndStatus = null;

                Transform[] l_temp = new Transform[0];

                // Root is included, and inactive objects are skipped, so widgets disabled at
                // construction time stay null.
                l_temp = Root.GetComponentsInChildren<Transform>() as Transform[];

                foreach (Transform t in l_temp)
                {
                    // The walk ends once all four are set. Until then, a later object with a
                    // matching name overwrites an earlier one.
                    if ((S_UnitTray != null) && (S_UnitIcon != null) && (L_Score != null) && (L_EndStatus != null))
                    {
                        break;
                    }
                    else
                    {
                        switch (t.name)
                        {
                            case "Unit":
                                S_UnitTray = t.GetComponent<UISprite>();
                                break;

                            case "Icon":
                                S_UnitIcon = t.GetComponent<UISprite>();
                                break;

                            case "ScoreLabel":
                                L_Score = t.GetComponent<UILabel>();
                                break;

                            case "StatLabel":
                                L_EndStatus = t.GetComponent<UILabel>();
                                break;
                        }
                    }
                }
            }

            public void InitStatus()
            {
                // The icon always shows one fixed sprite name, whatever units were played.
                S_UnitIcon.spriteName = "10101";
                L_Score.text = XmlSaveLoad.Game_Data.Score.ToString();

                int l_h;
                int l_m;
                int l_s;
                string l_PlayTimeString = "";

                // Splits PlayTime into hours, minutes and seconds, with the divisors treating it
                // as seconds. For example, 3725 gives 1 hour, a remainder of 125, then 2 minutes
                // and 5 seconds.
                int l_playTime = XmlSaveLoad.Game_Data.PlayTime;
                l_h = l_playTime / 3600;
                l_playTime = l_playTime % 3600;
                l_m = l_playTime / 60;
                l_playTime = l_playTime % 60;
                l_s = l_playTime;

                // Each part is zero-padded to two digits, so 3725 becomes "01 : 02 : 05". Hours of
                // 100 or more print all their digits.
                if (l_h < 10)
                {
                    l_PlayTimeString += "0" + l_h.ToString() + " : ";
                }
                else
                {
                    l_PlayTimeString += l_h.ToString() + " : ";
                }
                if (l_m < 10)
                {
                    l_PlayTimeString += "0" + l_m.ToString() + " : ";
                }
                else
                {
                    l_PlayTimeString += l_m.ToString() + " : ";
                }

                if (l_s < 10)
                {
                    l_PlayTimeString += "0" + l_s.ToString();
                }
                else
                {
                    l_PlayTimeString += l_s.ToString();
                }

                // Expands the template already in the label: $ becomes a newline, %DI becomes the
                // play distance followed by " parsec", and %TT becomes the time string. Any other
                // two letters after % are dropped along with the %. For example, "Dist %DI$Time
                // %TT" becomes "Dist 120 parsec", then a newline, then "Time 01 : 02 : 05".
                string l_tempS = L_EndStatus.text;
                System.Text.StringBuilder l_sb = new System.Text.StringBuilder();

                for (int l_i = 0; l_i < l_tempS.Length; l_i++)
                {
                    if (l_tempS[l_i] == '$')
                    {
                        l_sb.Append("\n");
                    }
                    else if (l_tempS[l_i] == '%')
                    {
                        // Substring needs two characters after the %, so a % among the last two
                        // characters of the template throws ArgumentOutOfRangeException.
                        switch (l_tempS.Substring(l_i + 1, 2))
                        {
                            case "DI":
                                l_sb.Append(XmlSaveLoad.Game_Data.PlayDistance.ToString() + " parsec");
                                break;
                            case "TT":
                                l_sb.Append(l_PlayTimeString);
                                break;
                        }

                        // Skips the two code letters so they are not copied into the output as
                        // text.
                        l_i += 2;
                    }
                    else
                    {
                        l_sb.Append(l_tempS[l_i]);
                    }
                }
                // The expanded text replaces the template, so a second InitStatus call finds no
                // markers left and cannot refresh the distance or time.
                L_EndStatus.text = l_sb.ToString();
            }
        }
    }

    /// <summary>
    /// Serializable, so Unity shows and saves it as a nested block in the owning component's
    /// inspector, where the scene references are wired.
    /// </summary>
    [System.Serializable]
    public class GUI_Setting
    {
        #region GUI Variable
        public Camera uiCamera;
        public bool uiCheck;                // UI 화면이 확장 될 때 게임이 일시정지 될 수 있도록
        public bool pauseBool;              // 일시정지(일반 상태)
        public bool orderBool;              // 플레이어 유닛 선택 상태
        public bool moveBool;               // 이동 클릭상태
        public bool skillBool;              // 스킬 클릭상태
        public int skillNum;                // 스킬 사용 번호
        public bool orderActionBool;        // 이동, 스킬 클릭? 슬로우 판별
        public float orderSlow;             // 시간을 정지시키지 않고 슬로우 걸기위해서
        #endregion
        #region GUI_BackGround
        public UnityEngine.GameObject bb_Loading;
        public UnityEngine.GameObject bb_Pause;
        public UISprite bb_CamRotMode;
        public UISprite bb_CamSlideMode;
        #endregion
        #region GUI_Dialogue
        public UILabel ui_MissionTitle;
        public UILabel ui_MissionSubtitle;
        public UILabel ui_MissionWinCondition;
        public UILabel ui_MissionLoseCondition;
        public UILabel ui_MissionCautionWinCondition;
        public UILabel ui_MissionCautionLoseCondition;

        public GameObject ui_DialogueRoot;
        public Texture ui_D_Chindy;
        public Texture ui_D_Gray;
        public Texture ui_D_Unhappy;
        public Texture ui_D_Karl;
        #endregion
        #region GUI_BackGroundAndFrame
        public GameObject ui_CamModeRoot;
        public GameObject ui_BasicRoot;

        public UIWidget bb_BreakSlow;
        public GameObject SkillRange;
        public GameObject FollowInfo;
        public UI_AllyShipInteractive[] bb_AllyUnitStatus;
        #endregion
        #region GUI_SelectShipInfoUI
        public Transform _SelectShipInfoUIRoot;
        public SelectShipInfoUI ui_SelectShipInfoUI;
        #endregion
        #region GUI_ResultUI
        public Transform _ResultUIRoot;
        public ResultUI ui_ResultUI;
        public UIAtlas ShipItemAtlas;
        #endregion
        #region GUI_Option
        public Transform _OptionUIRoot;
        #endregion
        #region GUI_Quit
        public Transform _QuitUIRoot;
        #endregion
        #region GUI_Pointer
        public GameObject selectPointer;
        public GameObject selectTarget;
        #endregion
        #region GUI_Audio
        public AudioSource A_SourceBGM;
        public AudioClip A_BattleBGM;
        public AudioClip A_DialogueBGM;

        public AudioSource A_SourceButton;
        public AudioClip A_ShipSelect;
        public AudioClip A_ShipMove;
        public AudioClip A_ShipAutoPilot;
        public AudioClip A_ShipButton;
        public AudioClip A_Win;
        public AudioClip A_Lose;

        public AudioSource A_SourceSystem;
        public AudioClip A_BreakEngine;
        public AudioClip A_BreakGenerater;
        public AudioClip A_BreakHull;
        public AudioClip A_AllyDead;
        public AudioClip A_EnemyDead;
        public AudioClip A_WarpStart;
        public AudioClip A_WarpArrive;
        #endregion
        #region GUI_CheatFunction
        public GameObject _CheatUIRoot;
        #endregion

        /// <summary>
        /// Puts the pause and order flags into their idle state. When Unity loads the component,
        /// its serializer replaces these values with any saved in the inspector.
        /// </summary>
        public GUI_Setting()
        {
            uiCheck = false;
            pauseBool = false;
            orderBool = false;
            moveBool = false;
            skillBool = false;
            skillNum = -1;
            orderActionBool = false;
            orderSlow = 1f;
        }
    }
}
