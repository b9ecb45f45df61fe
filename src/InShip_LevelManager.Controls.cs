/*
 * Handles player input, camera and HUD state for the in-ship battle, and describes the level's
 * data. Press, release and button events pick a ship from the first ally wave and attach the
 * selection marker to it. They also set order, move and skill flags in gui_Setting.
 * GUI_RootManager reads those flags to place the order pointer and, when a move is pending, sends
 * the selected ship a new target. The camera methods anchor the orbit camera on
 * selectStatus.selectShip_TargetOBJ, so a ship must be selected first; the end-of-battle, cheat
 * and nested data classes close the file.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 우주 전투에 대한 기본적인 레벨데이터를 가지고 있는 매니져 Class
/// UI부터 우주 전투의 정보정보를 가지고있다.
/// </summary>
public partial class InShip_LevelManager : MonoBehaviour
{
    /// <summary>
    /// UI창이 닫혀서 다시 사라졌을 때 Orbit 카메라 자체 작동을 풀어준다.
    /// </summary>
    public void QuitUIStatus()
    {
        // Camera input follows the quit window: hidden means the orbit camera runs, shown means it
        // is disabled, re-evaluated on each call.
        if(!gui_Setting._QuitUIRoot.gameObject.activeSelf)
        {
            orbitCamera.enabled = true;
        }
        else
        {
            orbitCamera.enabled = false;
        }
    }

    /// <summary>
    /// 가장 처음에 때려야함, 강제로 클릭
    /// </summary>
    private void FirstUnitSelectAnchor()
    {
        // Once the anchor is established, or in a tutorial, the method does nothing, so it can be
        // called repeatedly until the anchor takes hold.
        if (FirstAnchorCheck || IsTutorial)
        {
            return;
        }

        // The flag is set before the search, so the first-ship search runs only once even when no
        // ship is found; later calls go straight to the anchor check.
        if (!FirstUnitCheck)
        {
            FirstUnitCheck = true;
            // Chooses the first wave-0 ally whose shipOBJ exists; e.g. with entries 0 and 1 null
            // and entry 2 present, entry 2 is selected, and with all null the selection is left
            // unchanged.
            for (int i = 0; i < stageLevel.allyLevel[0].shipDatas.Count; i++)
            {
                if (stageLevel.allyLevel[0].shipDatas[i].shipOBJ != null)
                {
                    selectStatus.selectShip_TargetOBJ = stageLevel.allyLevel[0].shipDatas[i];
                    // The stored position comes from targetOBJ, not shipOBJ, so every selectable
                    // entry needs targetOBJ set or this line throws.
                    selectStatus.shipTargetPos = selectStatus.selectShip_TargetOBJ.targetOBJ.transform.position;

                    // Parenting the marker to the ship makes it follow; zero local position
                    // centres it, and the ship's world rotation is copied.
                    gui_Setting.selectTarget.transform.parent = selectStatus.selectShip_TargetOBJ.shipOBJ.transform;
                    gui_Setting.selectTarget.transform.localPosition = Vector3.zero;
                    gui_Setting.selectTarget.transform.rotation = selectStatus.selectShip_TargetOBJ.shipOBJ.transform.rotation;
                    break;
                }
            }
        }

        // On the first call that finds the anchor target active, slide and zoom are unlocked and
        // FirstAnchorCheck ends further calls; until then each call re-anchors and clears the
        // pending order action.
        if (orbitCamera.anchorTarget.gameObject.activeSelf)
        {
            orbitCamera.slideLock = false;
            orbitCamera.zoomLock = false;
            FirstAnchorCheck = true;
        }
        else
        {
            // CameraAnchorMode reads selectShip_TargetOBJ.shipOBJ, so this throws if no ship was
            // ever selected.
            CameraAnchorMode(true);
            gui_Setting.orderActionBool = false;
        }
    }

    /// <summary>
    /// 버튼 이벤트 : 몬스터의 터치로 선택
    /// </summary>
    /// <param name="sender"></param>
    public void AllyUnitPressSelectClick(GameObject sender)
    {
        // Logging happens only when the platform manager exists; the rest of the handler does not
        // depend on it.
        if(Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("PressTarget : " + sender.name);
        }
        
        // Matches the pressed object against wave-0 ships, skipping destroyed entries; with no
        // match the previous selection stays and the camera still anchors to it below.
        for (int i = 0; i < stageLevel.allyLevel[0].shipDatas.Count; i++)
        {
            if(stageLevel.allyLevel[0].shipDatas[i].shipOBJ == null)
            {
                continue;
            }

            if(stageLevel.allyLevel[0].shipDatas[i].shipOBJ == sender)
            {
                selectStatus.selectShip_TargetOBJ = stageLevel.allyLevel[0].shipDatas[i];
                selectStatus.shipTargetPos = selectStatus.selectShip_TargetOBJ.targetOBJ.transform.position;


                //사운드
                UISoundButton(gui_Setting.A_ShipSelect);

                //포인터 위치설정
                gui_Setting.selectTarget.transform.parent = selectStatus.selectShip_TargetOBJ.shipOBJ.transform;
                gui_Setting.selectTarget.transform.localPosition = Vector3.zero;
                gui_Setting.selectTarget.transform.rotation = selectStatus.selectShip_TargetOBJ.shipOBJ.transform.rotation;
                break;
            }
        }

        // The skill component is taken from the pressed object whether or not it matched a ship;
        // the release handler uses it when a skill slot is armed, and it is null if the object has
        // no InShip_Skill.
        lastSelect_Skill = sender.GetComponent<InShip_Skill>();
        CameraAnchorMode(true);
        // A press always cancels a pending order action; the release handler sets it again when it
        // builds an order.
        gui_Setting.orderActionBool = false;
    }

    /// <summary>
    /// 버튼 이벤트 : 몬스터의 추적, 이동 등 Order을 위해 손을 땔 경우
    /// </summary>
    /// <param name="sender"></param>
    public void AllyUnitReleaseSelectClick(GameObject sender)
    {
        if(Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("ReleaseTarget : " + sender.name);
        }
        
        // While the camera is in rotation mode a release is ignored entirely.
        if (!IsCamRotationMode)
        {
            orbitCamera.uiCheck = true;
            gui_Setting.orderActionBool = true;

            //선택한 아군함대의 순서*
            int i = 0;
            // i defaults to 0, so a sender with no status button is compared against
            // allyListData[0].
            for (int j = 0; j < gui_Setting.bb_AllyUnitStatus.Length; j++)
            {
                if(gui_Setting.bb_AllyUnitStatus[j].thisOBJ == sender)
                {
                    i = j;
                    break;
                }
            }

            //로직 체크 시작
            if(!gui_Setting.skillBool)
            {
                // Releasing on a ship other than the selected one makes that ship the order
                // target; releasing on the selected ship itself only re-anchors and drops the
                // order action.
                if (allyListData[i].shipOBJ != selectStatus.selectShip_TargetOBJ.shipOBJ)
                {
                    //anchor 강제 해제
                    CameraAnchorMode(true);
                    //Point 활성화시킬 컨디션 체크
                    bool IsAlly = false;
                    // Allies are searched before enemies; a sender in neither list leaves
                    // selectTarget unchanged and GUI_RootManager is not called.
                    for (int k = 0; k < allyListData.Count; k++)
                    {
                        if (sender == allyListData[k].shipOBJ)
                        {
                            IsAlly = true;
                            selectStatus.shipTargetPos = sender.transform.position;

                            selectTarget = sender.transform;
                            GUI_RootManager();
                            break;
                        }
                    }

                    // The enemy search runs only when no ally matched and sets the same target
                    // fields as the ally branch.
                    if (!IsAlly)
                    {
                        for (int k = 0; k < enemyListData.Count; k++)
                        {
                            if (sender == enemyListData[k].shipOBJ)
                            {
                                selectStatus.shipTargetPos = sender.transform.position;

                                selectTarget = sender.transform;
                                GUI_RootManager();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    //anchor 강제 해제
                    CameraAnchorMode(true);
                    gui_Setting.orderActionBool = false;
                }
            }
            else
            {
                //선택했을 시 강제로 Order 입력
                InShip_Status pressStatus = (InShip_Status)sender.GetComponent("InShip_Status");

                // With a skill slot armed, the release fires the skill chosen on press at the
                // released ship, passing its status and body position; this needs lastSelect_Skill
                // and an InShip_Status on the sender.
                bool IsAlly = false;
                for (int k = 0; k < allyListData.Count; k++)
                {
                    if (sender == allyListData[k].shipOBJ)
                    {
                        IsAlly = true;
                        selectStatus.shipTargetPos = sender.transform.position;
                        selectTarget = sender.transform;
                        lastSelect_Skill.A_SkillSelectByControl(gui_Setting.skillNum, pressStatus, pressStatus.shipBody.transform.position);
                        break;
                    }
                }

                // Enemy targets take the same skill call as allies; if the sender is in neither
                // list, no skill fires but the flag is still cleared below.
                if (!IsAlly)
                {
                    for (int k = 0; k < enemyListData.Count; k++)
                    {
                        if (sender == enemyListData[k].shipOBJ)
                        {
                            selectStatus.shipTargetPos = sender.transform.position;
                            selectTarget = sender.transform;

                            lastSelect_Skill.A_SkillSelectByControl(gui_Setting.skillNum, pressStatus, pressStatus.shipBody.transform.position);
                            break;
                        }
                    }
                }

                //다시 원래 상태로
                gui_Setting.skillBool = false;
                
                // The skill flag is cleared first so the next release takes the order path; the
                // camera input lock is then set after every skill release.
                GUI_RootManager();
                orbitCamera.inputLock = true;
            }

        }
    }

    /// <summary>
    /// UI 버튼 클릭에 대한 이벤트
    /// </summary>
    /// <param name="sender"></param>
    public void AllyUnitButtonClick(GameObject sender)
    {
        if(Platform_Manager.PM != null)
        {
            Platform_Manager.PM.DebugLog("AllyUnitButtonClick : " + sender.name);
        }
        
        if (!IsCamRotationMode)
        {
            // Button index maps straight to the ship index in wave 0; e.g. the third status button
            // selects shipDatas[2].
            for (int i = 0; i < gui_Setting.bb_AllyUnitStatus.Length; i++)
            {
                if (gui_Setting.bb_AllyUnitStatus[i].thisOBJ == sender)
                {
                    // uiCheck and orderActionBool are set as soon as the button matches, even when
                    // the ship index check below fails.
                    orbitCamera.uiCheck = true;
                    gui_Setting.orderActionBool = true;

                    // Guards against status buttons outnumbering ships; an out-of-range button
                    // leaves the selection unchanged and opens no order window.
                    if(stageLevel.allyLevel[0].shipDatas.Count > i)
                    {
                        //임시로 화면 타게팅
                        selectStatus.selectShip_TargetOBJ = stageLevel.allyLevel[0].shipDatas[i];
                        selectStatus.shipTargetPos = selectStatus.selectShip_TargetOBJ.targetOBJ.transform.position;

                        gui_Setting.selectTarget.transform.parent = selectStatus.selectShip_TargetOBJ.shipOBJ.transform;
                        gui_Setting.selectTarget.transform.localPosition = Vector3.zero;
                        gui_Setting.selectTarget.transform.rotation = selectStatus.selectShip_TargetOBJ.shipOBJ.transform.rotation;

                        //커맨드명령 창 활성화
                        OrderButtonStatus();
                        // Only the first matching button is handled.
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// UI 버튼 클릭에 대한 이벤트
    /// </summary>
    public void OrderButtonStatus()
    {
        //사운드
        UISoundButton(gui_Setting.A_ShipSelect);

        // orderBool is only ever raised here; GUI_RootManager lowers it once a move has been
        // issued.
        if(!gui_Setting.orderBool)
        {
            gui_Setting.orderBool = true;
        }

        //이동표시 화면 재조절
        GUI_RootManager();
    }

    /// <summary>
    /// UI 버튼 클릭에 대한 이벤트
    /// </summary>
    public void MoveButtonStatus()
    {
        // The move flag is consumed at once by GUI_RootManager: issued if an order is open,
        // otherwise cleared.
        gui_Setting.moveBool = true;

        //이동표시 화면 재조절
        GUI_RootManager();
    }

    /// <summary>
    /// UI 버튼 클릭에 대한 이벤트 : 스킬 버튼(Skill_00 ~ Skill_05)이 가리키는 스킬 슬롯 선택
    /// </summary>
    /// <param name="sender"></param>
    public void SkillButtonStatus(GameObject sender)
    {
        gui_Setting.skillBool = true;
        // The slot number is the last two characters of the button name, e.g. "Skill_03" gives 3;
        // a name shorter than two characters or a non-digit suffix throws.
        gui_Setting.skillNum = int.Parse(sender.name.Substring(sender.name.Length - 2));

        //이동표시 화면 재조절
        GUI_RootManager();
    }

    /// <summary>
    /// UI 버튼 클릭에 대한 이벤트
    /// </summary>
    /// <param name="stop"></param>
    public void StopScene(bool stop)
    {
        // The same value drives all three roots: true activates them, false deactivates them.
        _RootOBJControl._InshipParentOBJ.SetActive(stop);
        _RootOBJControl._FollowInfoParrentOBJ.SetActive(stop);
        _PoolsOBJ.SetActive(stop);
    }

    /// <summary>
    /// With no open order, clears the move and action flags and returns the pointer to the scene
    /// root; with an open order, parents the pointer to selectTarget (or the root) and, if a move
    /// is pending, issues it once and clears all three flags.
    /// </summary>
    public void GUI_RootManager()
    {
        if (!gui_Setting.orderBool)
        {
            gui_Setting.moveBool = false;
            gui_Setting.orderActionBool = false;
            // Only the parent changes here; the pointer keeps its current local position.
            gui_Setting.selectPointer.transform.parent = transform.root;

        }
        else
        {
            if (selectTarget != null)
            {
                gui_Setting.selectPointer.transform.parent = selectTarget;
                gui_Setting.selectPointer.transform.localPosition = Vector3.zero;
            }
            else
            {
                gui_Setting.selectPointer.transform.parent = transform.root;
            }

            if (gui_Setting.moveBool)
            {
                gui_Setting.orderBool = false;
                gui_Setting.moveBool = false;
                gui_Setting.orderActionBool = false;

                // Only ships whose status allows control receive a new target. With no selected
                // object the stored position is sent; with one, the ship follows that object.
                if(selectStatus.selectShip_TargetOBJ.shipStatus.IsControl)
                {
                    if (selectTarget == null)
                    {
                        selectStatus.selectShip_TargetOBJ.shipStatus.SMC.mainTargetInfo.TargetChange(selectStatus.shipTargetPos);
                    }
                    else
                    {
                        // The ship's max_Volume is passed along with the object transform when the
                        // target is an object.
                        selectStatus.selectShip_TargetOBJ.shipStatus.SMC.mainTargetInfo.TargetChange(selectTarget, selectStatus.selectShip_TargetOBJ.shipStatus.max_Volume);
                    }
                }

                // The ship info window opens after every issued move, including when the ship's
                // status refuses control.
                gui_Setting._SelectShipInfoUIRoot.gameObject.SetActive(true);
            }
        }
    }


    /// <summary>
    /// 카메라 컴포넌트 조작
    /// </summary>
    private void OrbitCameraComponent()
    {
        // The string form of GetComponent returns Component, hence the cast; it looks only on this
        // GameObject, and the camera methods below need it to have run first.
        orbitCamera = (MouseOrbitV2)GetComponent("MouseOrbitV2");
    }
    

    

    /// <summary>
    /// 카메라 모드 조정
    /// </summary>
    private void CameraRotationModeControl()
    {
        // The button sound plays before the mode switch in both directions.
        UISoundButton(gui_Setting.A_ShipButton);

        // Leaving rotation mode frees the anchor, fixes the distance at 35, forces rotation to 0
        // and 90, sets both buttons to colour 3, and shows the slide button and camera UI root.
        if (IsCamRotationMode)
        {
            IsCamRotationMode = false;
            CameraAnchorMode(false);
            orbitCamera.isSlide = true;
            orbitCamera.minDistance = 35.0f;
            orbitCamera.rotX = 0.0f;
            orbitCamera.rotY = 90.0f;
            orbitCamera.EnforcementRotate = true;
            gui_Setting.bb_CamRotMode.color = LDB.Function_ColorSetting[3];
            gui_Setting.bb_CamSlideMode.color = LDB.Function_ColorSetting[3];

            gui_Setting.bb_CamSlideMode.gameObject.SetActive(true);
            gui_Setting.ui_CamModeRoot.SetActive(true);
        }
        else
        {
            IsCamRotationMode = true;
            CameraAnchorMode(true);
            orbitCamera.isSlide = true;
            // Minimum distance scales with ship size but is capped at 35; e.g. max_Volume 10 gives
            // 15, while 30 gives 45, clamped to 35.
            orbitCamera.minDistance = Mathf.Clamp(selectStatus.selectShip_TargetOBJ.shipStatus.max_Volume * 1.5f, 0.0f, 35.0f);
            orbitCamera.EnforcementRotate = false;
            gui_Setting.bb_CamRotMode.color = LDB.Function_ColorSetting[7];
            gui_Setting.bb_CamSlideMode.color = LDB.Function_ColorSetting[7];

            // Hiding ui_CamModeRoot also hides the follow-info root created under it by
            // RootOBJControl.
            gui_Setting.bb_CamSlideMode.gameObject.SetActive(false);
            gui_Setting.ui_CamModeRoot.SetActive(false);
        }
    }

    /// <summary>
    /// 카메라 모드 조정
    /// </summary>
    private void CameraSlideModeControl()
    {
        UISoundButton(gui_Setting.A_ShipButton);

        // Slide mode only changes button colours and visibility, hiding the rotation button while
        // active; it sets no orbit camera fields.
        if (IsCamSlideMode)
        {
            IsCamSlideMode = false;
            gui_Setting.bb_CamSlideMode.color = LDB.Function_ColorSetting[3];
            gui_Setting.bb_CamRotMode.color = LDB.Function_ColorSetting[3];

            gui_Setting.bb_CamRotMode.gameObject.SetActive(true);
            gui_Setting.ui_CamModeRoot.SetActive(true);
        }
        else
        {
            IsCamSlideMode = true;
            gui_Setting.bb_CamSlideMode.color = LDB.Function_ColorSetting[7];
            gui_Setting.bb_CamRotMode.color = LDB.Function_ColorSetting[7];

            gui_Setting.bb_CamRotMode.gameObject.SetActive(false);
            gui_Setting.ui_CamModeRoot.SetActive(false);
        }
    }


    /// <summary>
    /// 카메라 조작 활성화
    /// </summary>
    public void CameraAnchorMode(bool useAnchor)
    {
        // The anchor target is refreshed even when anchoring is turned off, so a selected ship
        // with a live shipOBJ is always needed.
        orbitCamera.useAnchor = useAnchor;
        orbitCamera.anchorTarget = selectStatus.selectShip_TargetOBJ.shipOBJ.transform;
    }

    /// <summary>
    /// 카메라 초기화
    /// </summary>
    private void CameraSetting()
    {
        // Resets to an unanchored view: slide offsets 0, rotation 0 and 70, forced rotation on,
        // both mode buttons colour 3; the mode flags are left as they are.
        CameraAnchorMode(false);
        orbitCamera.slideX = 0.0f;
        orbitCamera.slideY = 0.0f;
        orbitCamera.rotX = 0.0f;
        orbitCamera.rotY = 70f;
        orbitCamera.EnforcementRotate = true;
        gui_Setting.bb_CamRotMode.color = LDB.Function_ColorSetting[3];
        gui_Setting.bb_CamSlideMode.color = LDB.Function_ColorSetting[3];
    }

    /// <summary>
    /// 업적 체크 시스템
    /// </summary>
    public void AchievementControl()
    {
        // Nothing is recorded without the platform manager or during a tutorial.
        if(Platform_Manager.PM != null)
        {
            if(!IsTutorial)
            {
                // The normal mode counts every sortie; the infinity-mode branch below only resets
                // the load data on end type 3.
                if(!XmlSaveLoad.InfinityModeCheck)
                {
                    // 일반모드 전체 도전회수
                    Platform_Manager.PM.Platform_IncrementAchievement("ACHIEVEMENT_ID_SORTIE_COUNT");  // 일반출격 회수

                    //임무 랜덤
                    if(LevelMissionDB.MissionDB.MissionType == 1)
                    {
                        //랜덤 임무 선택횟수
                        Platform_Manager.PM.Platform_IncrementAchievement("ACHIEVEMENT_ID_RANDOM_MISSION_COUNT");  // 랜덤 선택 회수

                        // This check runs only for mission type 1 and reports once the success
                        // count reaches 1000; separately, 50000 or more stacked shield damage
                        // reports its own achievement.
                        if(LevelMissionDB.MissionDB.SuccessObjectValueCount >= 1000)
                        {
                            //순찰 1000 저장
                            Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_HERO_RETURN"); // 영웅의 회귀
                        }
                    }

                    //StackShieldDamage
                    if(StackShieldDamage >=50000)
                    {
                        //방어도 5만
                        Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_PERFECT_CONTROL"); // 완벽한 통제
                    }

                    // Obtaining any reward ship reports one achievement and adds the number of
                    // ships, passed as a float, to another.
                    if(InShip_ComboMissionData.CMD.LoadData.RewardShipItemList.Count > 0)
                    {
                        //선박 얻음
                        Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_SHIP_OBTAINED");
                        Platform_Manager.PM.Platform_IncrementAchievement("ACHIEVEMENT_ID_SHIP_DISCOVERY", (float)InShip_ComboMissionData.CMD.LoadData.RewardShipItemList.Count); // 선박 발견
                    }
                    

                    // End type 3 triggers ResetData before the report, and the infinity branch
                    // resets on the same condition without reporting.
                    if (InShip_ComboMissionData.CMD.LoadData.EndType == 3)
                    {
                        //선박을 잃어버림
                        InShip_ComboMissionData.CMD.LoadData.ResetData();
                        Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_SHIP_LOST");
                    }
                }
                else
                {
                    if (InShip_ComboMissionData.CMD.LoadData.EndType == 3)
                    {
                        //선박을 잃어버림
                        InShip_ComboMissionData.CMD.LoadData.ResetData();
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// GUI에 치트키 조작
    /// </summary>
    public void IntiCheat()
    {
        // Runs only once per manager; the cheat UI is hidden in non-cheat builds or tutorials,
        // otherwise left in its current state.
        if(!cheatCheck)
        {
            cheatCheck = true;
            if(Platform_Manager.PM != null)
            {
                if(!Platform_Manager.PM.EnvironmentSetting.CheatBuildCheck)
                {
                    gui_Setting._CheatUIRoot.SetActive(false);
                }
            }

            if(IsTutorial)
            {
                gui_Setting._CheatUIRoot.SetActive(false);
            }
        }
    }
    
    public void WinCheat()
    {
        // Sets hull to zero for every event and regular enemy ship whose entry and status exist;
        // null entries are skipped rather than throwing.
        for (int a = 0; a < stageLevel.eventEnemyLevel.Count; a++)
        {
            for (int b = 0; b < stageLevel.eventEnemyLevel[a].shipDatas.Count; b++)
            {
                if (stageLevel.eventEnemyLevel[a].shipDatas[b] != null && stageLevel.eventEnemyLevel[a].shipDatas[b].shipStatus != null)
                    stageLevel.eventEnemyLevel[a].shipDatas[b].shipStatus.SC.varHull = 0;
            }
        }

        for (int a = 0; a < stageLevel.enemyLevel.Count; a++)
        {
            for (int b = 0; b < stageLevel.enemyLevel[a].shipDatas.Count; b++)
            {
                if (stageLevel.enemyLevel[a].shipDatas[b] != null && stageLevel.enemyLevel[a].shipDatas[b].shipStatus != null)
                    stageLevel.enemyLevel[a].shipDatas[b].shipStatus.SC.varHull = 0;
            }
        }
    }

    public void LoseCheat()
    {
        // Mirrors WinCheat for allies, covering every ally wave, not just wave 0 used by
        // selection.
        for (int a = 0; a < stageLevel.eventAllyLevel.Count; a++)
        {
            for (int b = 0; b < stageLevel.eventAllyLevel[a].shipDatas.Count; b++)
            {
                if (stageLevel.eventAllyLevel[a].shipDatas[b] != null && stageLevel.eventAllyLevel[a].shipDatas[b].shipStatus != null)
                   stageLevel.eventAllyLevel[a].shipDatas[b].shipStatus.SC.varHull = 0;
            }
        }

        for (int a = 0; a < stageLevel.allyLevel.Count; a++)
        {
            for (int b = 0; b < stageLevel.allyLevel[a].shipDatas.Count; b++)
            {
                if (stageLevel.allyLevel[a].shipDatas[b] != null && stageLevel.allyLevel[a].shipDatas[b].shipStatus != null)
                    stageLevel.allyLevel[a].shipDatas[b].shipStatus.SC.varHull = 0;
            }
        }
    }
    
    
    
    
    
    
    /// <summary>
    /// Three arrays of name and object pairs: mission objects, allies and enemies.
    /// </summary>
    [System.Serializable]
    public class ShipOBJsData
    {
        public ShipOBJAttribute[] missionOBJs;
        public ShipOBJAttribute[] allyShips;
        public ShipOBJAttribute[] enemyShips;
    }
    [System.Serializable]
    public class ShipOBJAttribute
    {
        public string shipName;
        public GameObject shipOBJ;

        public ShipOBJAttribute(string shipName,GameObject shipOBJ)
        {
            this.shipName = shipName;
            this.shipOBJ = shipOBJ;
        }
    }
    /// <summary>
    /// The four wave lists start empty, so the cheat loops run zero times on a fresh level, while
    /// the selection code indexes allyLevel[0] and needs at least one ally wave.
    /// </summary>
    [System.Serializable]
    public class StageLevel
    {
        public List<StageWave> eventAllyLevel;
        public List<StageWave> eventEnemyLevel;
        public List<StageWave> allyLevel;
        public List<StageWave> enemyLevel;

        public StageLevel()
        {
            eventAllyLevel = new List<StageWave>();
            eventEnemyLevel = new List<StageWave>();
            allyLevel = new List<StageWave>();
            enemyLevel = new List<StageWave>();
        }
    }

    /// <summary>
    /// createShip lists how many of each ship code a wave builds; shipDatas holds per-ship scene
    /// references used by the control code.
    /// </summary>
    [System.Serializable]
    public class StageWave
    {
        public WaveProgressOption waveProgressOption;
        public bool waveSpownPointMix;
        public int waveSpownPointType;
        public List<ShipCount> createShip;
        public List<Ship_TargetOBJ> shipDatas;

        public StageWave()
        {
            // Defaults give a wave with no progress rule, no mixed spawn points, spawn type 0 and
            // no ships.
            waveProgressOption = new WaveProgressOption();
            waveSpownPointMix = false;
            waveSpownPointType = 0;

            createShip = new List<ShipCount>();
            shipDatas = new List<Ship_TargetOBJ>();
        }
    }

    [System.Serializable]
    public class WaveProgressOption
    {
        //1: 몬스터 체력비례 / 2: 서버타임에 따른 진행방식 /etc
        public int waveType;
        //몬스터 체력 비례로 진행할 때 파괴해야할 몬스터 체력 비례 최소량
        public int waveRequirements;

        public WaveProgressOption()
        {
            waveType = 0;
            waveRequirements = 0;
        }
    }

    [System.Serializable]
    public class WaveSpownPoint
    {
        /// <summary>
        /// A list of positions for a wave.
        /// </summary>
        public Vector3[] wavePoint;
    }

    /// <summary>
    /// Pairs a ship build number with how many to create; both default to 0.
    /// </summary>
    [System.Serializable]
    public class ShipCount
    {
        ///<summary>
        /// 함선의 빌드 넘버
        /// </summary>
        public int shipCodeNum;
        ///<summary>
        /// 만들 수
        /// </summary>
        public int shipCount;

        public ShipCount()
        {
            shipCodeNum = 0;
            shipCount = 0;
        }

        public ShipCount(int shipCodeNum, int shipCount)
        {
            this.shipCodeNum = shipCodeNum;
            this.shipCount = shipCount;
        }
    }

    /// <summary>
    /// The control code matches input against shipOBJ, reads positions from targetOBJ, and reads
    /// control permission and max_Volume from shipStatus.
    /// </summary>
    [System.Serializable]
    public class Ship_TargetOBJ
    {
        public GameObject shipOBJ;
        public GameObject targetOBJ;
        public GameObject uiSizeOBJ;
        public InShip_Status shipStatus;

        public Ship_TargetOBJ()
        {
            shipOBJ = null;
            targetOBJ = null;
            uiSizeOBJ = null;
            shipStatus = null;
        }

        public Ship_TargetOBJ(GameObject shipOBJ, GameObject targetOBJ, GameObject uiSizeOBJ, InShip_Status shipStatus)
        {
            this.shipOBJ = shipOBJ;
            this.targetOBJ = targetOBJ;
            this.uiSizeOBJ = uiSizeOBJ;
            this.shipStatus = shipStatus;
        }
    }

    /// <summary>
    /// Builds four empty parent objects: three under the scene root and the follow-info one under
    /// the camera-mode UI root, so gui_Setting.ui_CamModeRoot must exist before construction.
    /// </summary>
    public class RootOBJControl
    {
        public GameObject _InshipParentOBJ;
        public GameObject _FollowInfoParrentOBJ;
        public GameObject _WarpStartEffParrentOBJ;
        public GameObject _WarpArriveEffParrentOBJ;

        public RootOBJControl(InShip_LevelManager LM)
        {
            _InshipParentOBJ = new GameObject();
            _FollowInfoParrentOBJ = new GameObject();
            _WarpStartEffParrentOBJ = new GameObject();
            _WarpArriveEffParrentOBJ = new GameObject();

            _InshipParentOBJ.name = "InShipParentOBJ";
            // Each parent is placed at local zero with unit scale so children keep their own
            // coordinates.
            _InshipParentOBJ.transform.parent = LM.transform.root;
            _InshipParentOBJ.transform.localPosition = Vector3.zero;
            _InshipParentOBJ.transform.localScale = Vector3.one;

            _FollowInfoParrentOBJ.name = "FollowInfoParrentOBJ";
            _FollowInfoParrentOBJ.layer = 8;
            _FollowInfoParrentOBJ.transform.parent = LM.gui_Setting.ui_CamModeRoot.transform;
            _FollowInfoParrentOBJ.transform.localPosition = Vector3.zero;
            _FollowInfoParrentOBJ.transform.localScale = Vector3.one;

            _WarpStartEffParrentOBJ.name = "WarpStartEffParrentOBJ";
            _WarpStartEffParrentOBJ.transform.parent = LM.transform.root;
            _WarpStartEffParrentOBJ.transform.localPosition = Vector3.zero;
            _WarpStartEffParrentOBJ.transform.localScale = Vector3.one;

            _WarpArriveEffParrentOBJ.name = "WarpArriveEffParrentOBJ";
            _WarpArriveEffParrentOBJ.transform.parent = LM.transform.root;
            _WarpArriveEffParrentOBJ.transform.localPosition = Vector3.zero;
            _WarpArriveEffParrentOBJ.transform.localScale = Vector3.one;
        }
        public void ClearData()
        {
            // Unity's Destroy takes effect at the end of the frame, so the fields still hold their
            // objects until then.
            GameObject.Destroy( _InshipParentOBJ);
            GameObject.Destroy(_FollowInfoParrentOBJ);
            GameObject.Destroy(_WarpStartEffParrentOBJ);
            GameObject.Destroy(_WarpArriveEffParrentOBJ);
        }
    }

    public partial class MissionControl
    {
        /// <summary>
        /// Mission text keys, progress counters and database rows built once by the constructor
        /// below.
        /// </summary>
        public MissionDBStatus MissionDB;
        public string MissionSubTitle;
        public int MissionType;
        public string[] MissionConditionType;
        public string[] MissionProceedText;
        public int[] MissionProceedCount;
        public bool CautionCheck;

        public StageSetDBStatus StageSetDB;
        public List<ObjectCreatePointStatus> ObjectCreatePointStatusList;
        public List<List<ObjectStatus>> ObjectStatusList;
        public List<WaveDBStatus> WaveDBStatusList;

        public bool IsChindyInit;
        public InShip_Status ChindyStatus;

        /// <summary>
        /// All fields get empty defaults first, so a null index yields mission type 0, empty texts
        /// and empty lists.
        /// </summary>
        public MissionControl(InShip_LoadDB.EventDB EDB, string MissionDB_Index)
        {
            MissionDB = null;
            MissionSubTitle = string.Empty;
            MissionType = 0;
            MissionConditionType = new string[3];
            MissionConditionType[0] = string.Empty;
            MissionConditionType[1] = string.Empty;
            MissionConditionType[2] = string.Empty;
            MissionProceedText = new string[2];
            MissionProceedText[0] = string.Empty;
            MissionProceedText[1] = string.Empty;
            MissionProceedCount = new int[2];
            MissionProceedCount[0] = 0;
            MissionProceedCount[1] = 0;
            CautionCheck = false;

            StageSetDB = null;
            ObjectCreatePointStatusList = new List<ObjectCreatePointStatus>();
            ObjectStatusList = new List<List<ObjectStatus>>();
            WaveDBStatusList = new List<WaveDBStatus>();

            IsChindyInit = false;
            ChindyStatus = null;

            if (MissionDB_Index != null)
            {
                // Both lookups use the same index, and MissionDB is dereferenced straight away, so
                // the filter must find a row.
                MissionDB = EDB.SelectMissionDBStatusFilter(MissionDB_Index);
                StageSetDB = EDB.SelectStageSetDBStatusFilter(MissionDB_Index);

                if (MissionDB.SuccessCondition01 != null && MissionDB.SuccessCondition01 != "0")
                {
                    // The mission type is the third character of the condition string read as a
                    // digit, e.g. "ab4" gives 4; a shorter string or a non-digit throws.
                    MissionType = int.Parse(MissionDB.SuccessCondition01[2].ToString());
                }

                if (MissionDB.FailCondition01 != null && MissionDB.FailCondition01 != "0")
                {
                    // When both conditions are set, the fail condition's type overrides the
                    // success condition's.
                    MissionType = int.Parse(MissionDB.FailCondition01[2].ToString());
                }

                // Type 2 splits on whether the first mission create point is "0"; type 5 fills
                // only two condition keys, and type 6 or any unlisted type leaves the subtitle and
                // conditions empty.
                switch (MissionType)
                {
                    case 1:
                        //순찰
                        //일정구간 범위내 선박을 파괴한다.
                        MissionSubTitle = "INSHIP_MISSION_TEXT_TITLE_01_01";
                        MissionConditionType[0] = "INSHIP_MISSION_TEXT_TITLE_01_02";
                        MissionConditionType[1] = "INSHIP_MISSION_TEXT_TITLE_01_03";
                        MissionConditionType[2] = "INSHIP_MISSION_TEXT_TITLE_01_04";
                        break;
                    case 2:
                        if(StageSetDB.MissionCreatePointType01 != "0")
                        {
                            //포위
                            //일정 구간 범위내 모든 선박을 파괴한다.
                            MissionSubTitle = "INSHIP_MISSION_TEXT_TITLE_02_01";
                            MissionConditionType[0] = "INSHIP_MISSION_TEXT_TITLE_02_02";
                            MissionConditionType[1] = "INSHIP_MISSION_TEXT_TITLE_02_03";
                            MissionConditionType[2] = "INSHIP_MISSION_TEXT_TITLE_02_04";
                        }
                        else
                        {
                            //이탈
                            //지정된 구역지점까지 순간이동한다.
                            MissionSubTitle = "INSHIP_MISSION_TEXT_TITLE_03_01";
                            MissionConditionType[0] = "INSHIP_MISSION_TEXT_TITLE_03_02";
                            MissionConditionType[1] = "INSHIP_MISSION_TEXT_TITLE_03_03";
                            MissionConditionType[2] = "INSHIP_MISSION_TEXT_TITLE_03_04";
                        }
                        break;
                    case 4:
                        //정찰
                        //특정선박을 추적하여 파괴시켜라.
                        MissionSubTitle = "INSHIP_MISSION_TEXT_TITLE_04_01";
                        MissionConditionType[0] = "INSHIP_MISSION_TEXT_TITLE_04_02";
                        MissionConditionType[1] = "INSHIP_MISSION_TEXT_TITLE_04_03";
                        MissionConditionType[2] = "INSHIP_MISSION_TEXT_TITLE_04_04";
                        break;
                    case 5:
                        //전시
                        //특정선박 또는 지형지물을 파괴시켜라.
                        MissionSubTitle = "INSHIP_MISSION_TEXT_TITLE_05_01";
                        MissionConditionType[0] = "INSHIP_MISSION_TEXT_TITLE_05_02";
                        MissionConditionType[1] = "INSHIP_MISSION_TEXT_TITLE_05_03";
                        break;
                    case 6:
                        break;
                }

                // The four create-point keys go to the filter in a fixed order: two mission
                // points, then two obstacle points.
                List<string> str = new List<string>();
                str.Add(StageSetDB.MissionCreatePointType01);
                str.Add(StageSetDB.MissionCreatePointType02);
                str.Add(StageSetDB.ObstacleCreatePointType01);
                str.Add(StageSetDB.ObstacleCreatePointType02);
                ObjectCreatePointStatusList = EDB.SelectObjectCreatePointStatusFilter(str);

                List<int> First_Filter_List = new List<int>();
                List<int> Second_Filter_List = new List<int>();
                // Both lists are filled from the same create point at each index, so entry a of
                // each stays paired for the object filter.
                for (int a = 0; a < ObjectCreatePointStatusList.Count; a++)
                {
                    First_Filter_List.Add(ObjectCreatePointStatusList[a].MissionType);
                    Second_Filter_List.Add(ObjectCreatePointStatusList[a].ObjectType);
                }
                ObjectStatusList = EDB.SelectObjectStatusFilter(First_Filter_List, Second_Filter_List);

                // Waves are selected by the stage's difficulty type and maximum wave count.
                WaveDBStatusList = EDB.SelectWaveDBStatusFilter(StageSetDB.WaveDifficultyType, StageSetDB.MaxWaveCount);
            }
        }
    }
}
