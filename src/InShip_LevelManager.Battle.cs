using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// 우주 전투 진행: the steps of the battle (updateSequence), the battle loop and its end.
/// </summary>
public partial class InShip_LevelManager : MonoBehaviour
{
    /// <summary>
    /// Score of the enemy hull destroyed in this battle.
    /// </summary>
    private int destroyedScore = 0;

    /// <summary>
    /// Each step either runs in this frame or starts a coroutine and parks on 0 until the coroutine
    /// writes the next step: -1 tables, 1 UI, 2 dialogue text, 3 dialogue, 4 battle start,
    /// 5 battle, 6 back to the Bridge.
    /// </summary>
    void Update()
    {
        switch (updateSequence)
        {
            case -1:
                // The tables load over the first frames; the mission is set up once they are in.
                LDB = GetComponent<InShip_LoadDB>();
                if (!LDB.XMLLoadEnd)
                {
                    break;
                }
                MissionSetting();
                updateSequence = 0;
                StartCoroutine(StartLoad(1, 0.5f));
                break;
            case 1:
                updateSequence = 0;
                StartCoroutine(UISetting(2, 0f));
                break;
            case 2:
                updateSequence = 0;
                // The result and ship-info panels stayed up while UISetting read them; they hide
                // until they are used.
                gui_Setting._ResultUIRoot.gameObject.SetActive(false);
                gui_Setting._SelectShipInfoUIRoot.gameObject.SetActive(false);
                gui_Setting.A_SourceBGM.clip = gui_Setting.A_DialogueBGM;
                gui_Setting.A_SourceBGM.Play();
                StartCoroutine(DialogueSelect(LevelMissionDB.MissionDB.MissionIndex, 3, 0f));
                break;
            case 3:
                updateSequence = 0;
                StartCoroutine(DialogueCoroutine(4, 0.5f));
                break;
            case 4:
                BattleStart();
                updateSequence = 5;
                break;
            case 5:
                BattleUpdate();
                break;
            case 6:
                updateSequence = 0;
                SceneManager.LoadScene("03_ClearLoadScene");
                break;
        }
    }

    /// <summary>
    /// The mission that Game_Data.InShipMissionNumber names: its rules, the warp grid, and the
    /// ships of every wave, created inactive until they warp in.
    /// </summary>
    private void MissionSetting()
    {
        InShip_ComboMissionData.CMD.LoadData.ResetData();
        LevelMissionDB = new MissionControl(LDB._EventDB, XmlSaveLoad.Game_Data.InShipMissionNumber);
        _RootOBJControl = new RootOBJControl(this);
        _WarpPointHexagonType = new WarpPoint();
        _WarpPointHexagonType.WarpHexagonAreaLayerCreate(3);
        WarpEndEffStack = new WarpEff(WarpEndEffOBJ);
        pointer = new Pointer();

        // One entry per sortie slot; an empty slot keeps an empty entry and its fleet button is
        // not shown. A deployed ship's break values are the resistance its damage statuses leave.
        StageWave allyWave = new StageWave();
        Transform allyArea = WarpAreaCreate("AllyWarpArea", waveSpownPoint[0].wavePoint[0]);
        for (int i = 0; i < XmlSaveLoad.Game_Data.FinalShip.Length; i++)
        {
            Ship_TargetOBJ ship = new Ship_TargetOBJ();
            if (XmlSaveLoad.Game_Data.FinalShip[i] >= 0)
            {
                ShipInfomation info = XmlSaveLoad.Game_Data.ShipInfo[XmlSaveLoad.Game_Data.FinalShip[i]];
                ship = ShipCreate(shipOBJsData.allyShips, info.ShipIndex, allyArea, "Ally_" + i.ToString("00"));
                ship.shipStatus.StatusSetting(info.ShipIndex, info.ShipCurrentHealth, info.ShipMaxHealth,
                    new float[] { info.EngineMaxStatus - info.EngineStatus, info.GeneratorMaxStatus - info.GeneratorStatus, info.CrackMaxStatus - info.CrackStatus }, info.ShipSpeed, "Player", true);
                ship.shipOBJ.GetComponent<InShip_Skill>().SkillSetting(info.ShipSkill, LDB._SkillDB);
            }
            else
            {
                gui_Setting.bb_AllyUnitStatus[i].thisOBJ.SetActive(false);
            }
            allyWave.shipDatas.Add(ship);
            InShip_ComboMissionData.CMD.LoadData.RefISList.Add(ship.shipStatus);
        }
        stageLevel.allyLevel.Add(allyWave);

        // The enemy waves, each from its own spawn point in turn.
        for (int i = 0; i < LevelMissionDB.WaveDBStatusList.Count; i++)
        {
            WaveDBStatus waveDB = LevelMissionDB.WaveDBStatusList[i];
            StageWave wave = new StageWave();
            wave.waveSpownPointType = 1;
            wave.waveProgressOption.waveType = waveDB.WaveType;
            wave.waveProgressOption.waveRequirements = waveDB.WaveRequirements;
            Vector3[] points = waveSpownPoint[wave.waveSpownPointType].wavePoint;
            Transform area = WarpAreaCreate("EnemyWarpArea_" + i.ToString("00"), points[i % points.Length]);
            for (int j = 0; j < waveDB.EnemyIndex.Count; j++)
            {
                wave.createShip.Add(new ShipCount(waveDB.EnemyIndex[j], waveDB.EnemyCount[j]));
                for (int k = 0; k < waveDB.EnemyCount[j]; k++)
                {
                    wave.shipDatas.Add(NpcShipCreate(waveDB.EnemyIndex[j].ToString(), area, "Enemy_" + i.ToString("00") + "_" + wave.shipDatas.Count.ToString("00"), "Enemy_Ship"));
                }
            }
            stageLevel.enemyLevel.Add(wave);
        }

        // The event ships of the mission's create points: ally NPCs (type 1) or event enemies
        // (type 2). The ships of the first mission create point are the mission's targets.
        for (int i = 0; i < LevelMissionDB.ObjectCreatePointStatusList.Count; i++)
        {
            ObjectCreatePointStatus point = LevelMissionDB.ObjectCreatePointStatusList[i];
            List<ObjectStatus> objects = null;
            foreach (List<ObjectStatus> list in LevelMissionDB.ObjectStatusList)
            {
                if (list[0].MissionType == point.MissionType && list[0].ObjectType == point.ObjectType)
                {
                    objects = list;
                    break;
                }
            }
            bool ally = point.ObjectType == 1;
            StageWave wave = new StageWave();
            Transform area = WarpAreaCreate("EventWarpArea_" + point.Index, point.Position);
            for (int j = 0; j < objects.Count; j++)
            {
                Ship_TargetOBJ ship = NpcShipCreate(objects[j].Index, area, (ally ? "AllyNpc_" : "EnemyNpc_") + point.Index + "_" + j.ToString("00"), ally ? "Player" : "Enemy_Ship");
                wave.shipDatas.Add(ship);
                if (point.Index == LevelMissionDB.StageSetDB.MissionCreatePointType01)
                {
                    missionListData.Add(ship);
                }
            }
            (ally ? stageLevel.eventAllyLevel : stageLevel.eventEnemyLevel).Add(wave);
        }
    }

    private Transform WarpAreaCreate(string name, Vector3 position)
    {
        GameObject area = new GameObject(name);
        area.transform.parent = _RootOBJControl._InshipParentOBJ.transform;
        area.transform.position = position;
        return area.transform;
    }

    /// <summary>
    /// A ship from the prefab registered under its vessel code, inactive under its warp area.
    /// </summary>
    private Ship_TargetOBJ ShipCreate(ShipOBJAttribute[] prefabs, string code, Transform area, string name)
    {
        GameObject shipOBJ = null;
        foreach (ShipOBJAttribute prefab in prefabs)
        {
            if (prefab.shipName == code)
            {
                shipOBJ = Instantiate(prefab.shipOBJ) as GameObject;
                break;
            }
        }
        shipOBJ.name = name;
        shipOBJ.transform.parent = area;
        shipOBJ.transform.localPosition = Vector3.zero;
        InShip_Status status = shipOBJ.GetComponent<InShip_Status>();
        return new Ship_TargetOBJ(shipOBJ, status.shipBody, status.shipBody, status);
    }

    /// <summary>
    /// An enemy or NPC ship with the values of its vessel row, and the AI rows of its side: its
    /// move row and the skills its skill rows name (an ally NPC takes the user AI tables).
    /// </summary>
    private Ship_TargetOBJ NpcShipCreate(string code, Transform area, string name, string tag)
    {
        Enemy_Ship_Data data = null;
        foreach (Enemy_Ship_Data enemy in LDB._ShipDB.EnemyShipDataList)
        {
            if (enemy.Index == code)
            {
                data = enemy;
                break;
            }
        }
        Ship_TargetOBJ ship = ShipCreate(shipOBJsData.enemyShips, code, area, name);
        ship.shipStatus.StatusSetting(code, data.HP, data.HP, (float[])data.MaxBreakResist.Clone(), data.MoveSpeed, tag, false);

        bool ally = tag == "Player";
        foreach (AI_MoveScript move in ally ? LDB._ShipDB.UserAIDataList : LDB._ShipDB.EnemyAIDataList)
        {
            if (move.Index == code)
            {
                ship.shipStatus.moveAI = move;
            }
        }
        // The battle shows no names of these skills, so no string table is handed on.
        List<ShipSkillInfo> skills = new List<ShipSkillInfo>();
        foreach (AI_SkillScript skill in ally ? LDB._ShipDB.UserSkillAIDataList : LDB._ShipDB.EnemySkillAIDataList)
        {
            if (skill.Index == code)
            {
                skills.Add(new ShipSkillInfo(skill.SkillIndex, new System.Xml.XmlDocument().ChildNodes));
            }
        }
        ship.shipOBJ.GetComponent<InShip_Skill>().SkillSetting(skills, LDB._SkillDB);
        return ship;
    }

    /// <summary>
    /// The deployed ships and the mission's event ships warp in at once; the enemy waves follow
    /// as their progress options say.
    /// </summary>
    private void BattleStart()
    {
        SceneStartTime = Time.time;
        InitSceneStartTime = true;
        BGM_Timer = 0f;

        WarpShipStack.AddStack("UserWave", stageLevel.allyLevel[0].shipDatas, Time.time + Random.Range(WarpTimeMinInterval, WarpTimeMaxInterval));
        UserWave++;
        for (int i = 0; i < stageLevel.eventAllyLevel.Count; i++)
        {
            WarpShipStack.AddStack("UserNpcWave", stageLevel.eventAllyLevel[i].shipDatas, Time.time + Random.Range(WarpTimeMinInterval, WarpTimeMaxInterval));
            UserNpcWave++;
        }
        for (int i = 0; i < stageLevel.eventEnemyLevel.Count; i++)
        {
            WarpShipStack.AddStack("EnemyNpcWave", stageLevel.eventEnemyLevel[i].shipDatas, Time.time + Random.Range(WarpTimeMinInterval, WarpTimeMaxInterval));
            EnemyNpcWave++;
        }
    }

    private void BattleUpdate()
    {
        SceneLocalTime = Time.time - SceneStartTime;

        EnemyWaveProgress();
        WarpShipStack.LevelAddReady(this, WarpEndEffStack);
        WarpStartEffControl.WarpShipStackCheck();
        FirstUnitSelectAnchor();
        PointerControl();
        ShipDestroyCheck();
        ShipAIControl();

        // The dialogue music gives way to the battle music after a while.
        BGM_Timer += Time.deltaTime;
        if (!IsPlayingBattleBGM && BGM_Timer >= BGM_TimeInterval)
        {
            IsPlayingBattleBGM = true;
            gui_Setting.A_SourceBGM.clip = gui_Setting.A_BattleBGM;
            gui_Setting.A_SourceBGM.Play();
        }

        int result = LevelMissionDB.MissionStatusControl(this);
        MissionTitleContitionControl(true);
        if (result != 0)
        {
            MissionEnd(result);
        }
    }

    /// <summary>
    /// Queues the next enemy wave once its condition holds: type 1 when the share of the hull of
    /// the enemy waves so far that is destroyed reaches waveRequirements percent, type 2 when the
    /// battle has run waveRequirements seconds, any other type at once.
    /// </summary>
    private void EnemyWaveProgress()
    {
        if (EnemyWave >= stageLevel.enemyLevel.Count)
        {
            return;
        }

        WaveProgressOption option = stageLevel.enemyLevel[EnemyWave].waveProgressOption;
        bool ready = true;
        if (option.waveType == 1)
        {
            float maxHull = 0f;
            float destroyedHull = 0f;
            for (int i = 0; i < EnemyWave; i++)
            {
                foreach (Ship_TargetOBJ ship in stageLevel.enemyLevel[i].shipDatas)
                {
                    maxHull += ship.shipStatus.SC.maxHull;
                    destroyedHull += ship.shipStatus.SC.maxHull - Mathf.Max(0f, ship.shipStatus.SC.varHull);
                }
            }
            ready = maxHull == 0f || destroyedHull * 100f >= option.waveRequirements * maxHull;
        }
        else if (option.waveType == 2)
        {
            ready = SceneLocalTime >= option.waveRequirements;
        }

        if (ready)
        {
            WarpShipStack.AddStack("EnemyWave", stageLevel.enemyLevel[EnemyWave].shipDatas, Time.time + Random.Range(WarpTimeMinInterval, WarpTimeMaxInterval));
            EnemyWave++;
        }
    }

    /// <summary>
    /// With an order open, a tap on the field marks the point the selected ship is to move to.
    /// </summary>
    private void PointerControl()
    {
        if (!gui_Setting.orderBool || !Input.GetMouseButtonDown(0))
        {
            return;
        }

        pointer.ray = mainCam.ScreenPointToRay(Input.mousePosition);
        selectStatus.shipTargetPos = pointer.ray.GetPoint(pointer.ray.origin.y / -pointer.ray.direction.y);
        selectTarget = null;
        gui_Setting.selectPointer.transform.parent = transform.root;
        gui_Setting.selectPointer.transform.position = selectStatus.shipTargetPos;
    }

    /// <summary>
    /// A ship whose hull is gone leaves the battle: its body is hidden, it leaves the lists, and
    /// it counts for the mission (enemies destroyed, allies lost, mission targets ended).
    /// </summary>
    private void ShipDestroyCheck()
    {
        foreach (List<Ship_TargetOBJ> side in new List<Ship_TargetOBJ>[] { allyListData, enemyListData })
        {
            for (int i = side.Count - 1; i >= 0; i--)
            {
                Ship_TargetOBJ ship = side[i];
                if (ship.shipStatus.SC.varHull > 0f)
                {
                    continue;
                }

                side.RemoveAt(i);
                allyNpcListData.Remove(ship);
                enemyNpcListData.Remove(ship);
                if (missionListData.Remove(ship))
                {
                    missionEndListData.Add(ship);
                }
                ObstacleListRenewal(false, ship.shipStatus);
                ship.shipStatus.shipBody.SetActive(false);

                if (side == allyListData)
                {
                    LevelMissionDB.MissionDB.FailObjectValueCount++;
                    _SoundOBJ._SoundDB.SoundUse(gui_Setting.A_AllyDead, false, ship.shipOBJ.transform);
                }
                else
                {
                    LevelMissionDB.MissionDB.SuccessObjectValueCount++;
                    destroyedScore += (int)ship.shipStatus.SC.maxHull;
                    ItemDrop(ship.shipStatus.shipCode);
                    _SoundOBJ._SoundDB.SoundUse(gui_Setting.A_EnemyDead, false, ship.shipOBJ.transform);
                }
            }
        }
    }

    /// <summary>
    /// The ships the player does not command fight on their own: each heads for the nearest ship
    /// of the other side on the field, holding at the range of its AI move row, and casts its
    /// skills at it.
    /// </summary>
    private void ShipAIControl()
    {
        foreach (List<Ship_TargetOBJ> side in new List<Ship_TargetOBJ>[] { allyListData, enemyListData })
        {
            List<Ship_TargetOBJ> others = side == allyListData ? enemyListData : allyListData;
            foreach (Ship_TargetOBJ ship in side)
            {
                if (ship.shipStatus.IsControl || ship.shipStatus.moveAI == null)
                {
                    continue;
                }

                Ship_TargetOBJ target = null;
                float distance = 0f;
                foreach (Ship_TargetOBJ other in others)
                {
                    float d = Vector3.Distance(ship.shipOBJ.transform.position, other.shipOBJ.transform.position);
                    if (target == null || d < distance)
                    {
                        target = other;
                        distance = d;
                    }
                }

                if (target == null)
                {
                    ship.shipStatus.SMC.mainTargetInfo.IsMove = false;
                    continue;
                }
                ship.shipStatus.SMC.mainTargetInfo.TargetChange(target.shipOBJ.transform, ship.shipStatus.moveAI.TargetRange);
                ship.shipOBJ.GetComponent<InShip_Skill>().A_SkillSelectByAI(target.shipStatus, distance);
            }
        }
    }

    /// <summary>
    /// A destroyed enemy drops a ship item with its drop rate (percent); which item is drawn by the
    /// items' rates.
    /// </summary>
    private void ItemDrop(string enemyIndex)
    {
        RandomShipItemDropDB drop = new RandomShipItemDropDB(enemyIndex);
        if (Random.Range(0, 100) >= drop.DropRate)
        {
            return;
        }

        int total = 0;
        foreach (int rate in drop.DropItemRate)
        {
            total += rate;
        }
        int roll = Random.Range(0, total);
        for (int i = 0; i < drop.DropItemIndex.Count; i++)
        {
            roll -= drop.DropItemRate[i];
            if (roll < 0)
            {
                InShip_ComboMissionData.CMD.LoadData.RewardShipItemList.Add(new ShipItemStatus(drop.DropItemIndex[i]));
                break;
            }
        }
    }

    /// <summary>
    /// 1 win, 2 failure, 3 defeat: the result goes to the save, the result screen shows, then the
    /// game goes back to the Bridge through the loading scene.
    /// </summary>
    private void MissionEnd(int result)
    {
        InShip_ComboMissionData.CMD.LoadData.EndType = result;
        MissionResultSave(result);

        StopScene(false);
        gui_Setting.ui_BasicRoot.SetActive(false);
        gui_Setting._ResultUIRoot.gameObject.SetActive(true);
        gui_Setting._ResultUIRoot.FindChild("LoseFrame").gameObject.SetActive(result != 3);
        gui_Setting._ResultUIRoot.FindChild("GameOverFrame").gameObject.SetActive(result == 3);
        gui_Setting.ui_ResultUI.L_Result.text = XmlSaveLoad.XmlScript.StringConvert("INSHIP_RESULT_TEXT_0" + result);
        if (result == 3)
        {
            gui_Setting.ui_ResultUI.ui_GameOverFrame.L_EndStatus.text = XmlSaveLoad.XmlScript.StringConvert("INSHIP_GAMEOVER_TEXT_01");
            gui_Setting.ui_ResultUI.ui_GameOverFrame.InitStatus();
        }
        else
        {
            gui_Setting.ui_ResultUI.ui_LoseFrame.InitStatus();
        }
        UISoundButton(result == 1 ? gui_Setting.A_Win : gui_Setting.A_Lose);

        AchievementControl();

        updateSequence = 0;
        StartCoroutine(StartLoad(6, 3f));
    }

    /// <summary>
    /// Writes what the Bridge reads on return: each deployed ship's hull and the damage statuses
    /// its lost break resistance gives, the battle's time and score, on a win the distance
    /// travelled, the items picked up and whether the mission goes on to a boarding mission,
    /// otherwise the event's rewards are forfeit; on a defeat the lost ships are gone and the
    /// voyage ends (the Bridge's last event). The event is over, so the Bridge rolls new ones.
    /// </summary>
    private void MissionResultSave(int result)
    {
        GameSaveData data = XmlSaveLoad.Game_Data;
        List<InShip_Status> ships = InShip_ComboMissionData.CMD.LoadData.RefISList;
        List<int> lost = new List<int>();
        for (int i = 0; i < ships.Count; i++)
        {
            if (ships[i] == null)
            {
                continue;
            }
            ShipInfomation info = data.ShipInfo[data.FinalShip[i]];
            info.ShipCurrentHealth = (int)ships[i].SC.varHull;
            info.EngineStatus = info.EngineMaxStatus - (int)ships[i].SC.varBreak[0];
            info.GeneratorStatus = info.GeneratorMaxStatus - (int)ships[i].SC.varBreak[1];
            info.CrackStatus = info.CrackMaxStatus - (int)ships[i].SC.varBreak[2];
            data.ShipInfo[data.FinalShip[i]] = info;
            if (info.ShipCurrentHealth <= 0)
            {
                lost.Add(data.FinalShip[i]);
            }
        }

        data.PlayTime += (int)SceneLocalTime;
        data.Score += destroyedScore;

        if (result == 1)
        {
            data.CurrentRemainParsec += data.MoveParsec;
            data.PlayDistance += XmlSaveLoad.InfinityModeCheck ? data.MoveParsec : -data.MoveParsec;
            data.ShipItemInventory.AddRange(InShip_ComboMissionData.CMD.LoadData.RewardShipItemList);
            data.InShipEndCheck = LevelMissionDB.MissionDB.NextStageIndex != "0";
        }
        else
        {
            data.RewardGold = 0;
            data.RewardParticle = 0;
            data.RewardShipIndex.Clear();
            data.RewardUnitIndex.Clear();
        }
        data.MoveParsec = 0;

        if (result == 3)
        {
            XmlSaveLoad.GameEndCheck = true;
            // Highest index first, so the indexes still to remove stay valid.
            lost.Sort();
            lost.Reverse();
            foreach (int index in lost)
            {
                data.ShipInfo.RemoveAt(index);
                for (int j = 0; j < data.FinalShip.Length; j++)
                {
                    data.FinalShip[j] = data.FinalShip[j] == index ? -1 : data.FinalShip[j] > index ? data.FinalShip[j] - 1 : data.FinalShip[j];
                }
            }
        }

        data.CurrentEvent = new SpaceEvent[0];
        data.InShipMissionNumber = string.Empty;
        XmlSaveLoad.XmlScript.GameData_Save();
    }

    public void UISoundButton(AudioClip clip)
    {
        gui_Setting.A_SourceButton.PlayOneShot(clip);
    }

    /// <summary>
    /// The battle labels are named by their keys in Resource_String_Game.
    /// </summary>
    public void TextUIConvert()
    {
        XmlSaveLoad.XmlScript.TextUIConvert(gui_Setting.ui_BasicRoot);
        XmlSaveLoad.XmlScript.TextUIConvert(gui_Setting._ResultUIRoot.gameObject);
        XmlSaveLoad.XmlScript.TextUIConvert(gui_Setting._SelectShipInfoUIRoot.gameObject);
    }

    /// <summary>
    /// Mission title, subtitle and conditions; with proceed set the conditions carry the mission's
    /// progress, and once the mission has raised its caution the caution labels show instead.
    /// </summary>
    public void MissionTitleContitionControl(bool proceed)
    {
        XmlSaveLoad text = XmlSaveLoad.XmlScript;
        gui_Setting.ui_MissionTitle.text = text.StringConvert(LevelMissionDB.MissionDB.Title);
        gui_Setting.ui_MissionSubtitle.text = text.StringConvert(LevelMissionDB.MissionSubTitle);

        string win = text.StringConvert(LevelMissionDB.MissionConditionType[0]);
        string lose = text.StringConvert(LevelMissionDB.MissionConditionType[1]);
        if (proceed)
        {
            win = (win + " " + LevelMissionDB.MissionProceedText[0]).Trim();
            lose = (lose + " " + LevelMissionDB.MissionProceedText[1]).Trim();
        }
        gui_Setting.ui_MissionWinCondition.text = gui_Setting.ui_MissionCautionWinCondition.text = win;
        gui_Setting.ui_MissionLoseCondition.text = gui_Setting.ui_MissionCautionLoseCondition.text = lose;

        bool caution = LevelMissionDB.CautionCheck;
        gui_Setting.ui_MissionWinCondition.gameObject.SetActive(!caution);
        gui_Setting.ui_MissionLoseCondition.gameObject.SetActive(!caution);
        gui_Setting.ui_MissionCautionWinCondition.gameObject.SetActive(caution);
        gui_Setting.ui_MissionCautionLoseCondition.gameObject.SetActive(caution);
    }

    /// <summary>
    /// Ships that have warped in are obstacles that later warps keep clear of.
    /// </summary>
    public void ObstacleListRenewal(bool add, InShip_Status status)
    {
        obstacleMergeListData.Remove(status);
        if (add)
        {
            obstacleMergeListData.Add(status);
        }
    }

    public partial struct ResultUI
    {
        public UILabel L_Result;
        public LoseFrameUI ui_LoseFrame;
        public GameOverFrameUI ui_GameOverFrame;

        /// <summary>
        /// The result title, the fleet frame (win or failure) and the game-over frame under Root.
        /// </summary>
        public ResultUI(Transform Root)
        {
            L_Result = Root.FindChild("DResultLabel").GetComponent<UILabel>();
            ui_LoseFrame = new LoseFrameUI(Root.FindChild("LoseFrame").gameObject);
            ui_GameOverFrame = new GameOverFrameUI(Root.FindChild("GameOverFrame").gameObject);
        }

        public partial struct LoseFrameUI
        {
            public UISprite S_UnitTray_00;
            public UISprite S_UnitIcon_00;
            public UISprite S_UnitStatus_00;
            public UISprite S_UnitTray_01;
            public UISprite S_UnitIcon_01;
            public UISprite S_UnitStatus_01;
            public UISprite S_UnitTray_02;
            public UISprite S_UnitIcon_02;
            public UISprite S_UnitStatus_02;
        }
    }

    /// <summary>
    /// The selected ship's panel (the scripts only build it).
    /// </summary>
    public struct SelectShipInfoUI
    {
        public SelectShipInfoUI(Transform Root)
        {
        }
    }
}
