/*
 * Battle tests for the 02_InShip scene. Sortie makes an Easy new game, writes a mission number and
 * a pending reward of 200 gold into Game_Data, and loads 03_ClearLoadScene, which routes to the
 * battle. Battle then clicks through the dialogue until InShip_LevelManager.updateSequence is 5,
 * with the fleet on the field. Tests then change hulls or wave settings on the manager directly,
 * let Finish run frames until the sequence leaves 5, and check the result label, the saved fleet
 * and the return to the Bridge. A few tests instead build MissionControl or WarpPoint on their own
 * inside a 01_Main Play.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InShipTests
{
	/// <summary>
	/// Prefix for get commands that read a member path on the InShip_LevelManager component of the
	/// InShip object.
	/// </summary>
	const string LM = "InShip InShip_LevelManager ";

	// A new game (ships 0 and 1 deployed), the mission handed on, then the loading scene routes to
	// the battle.
	static Play Sortie(string mission, int[] finalShip = null)
	{
		// The Play is returned rather than disposed here; callers dispose it with their using
		// block.
		Play game = new Play("01_Main");
		game.Run("click \"UI Root\" GameStart \"UI Root/Bottom/ModeTray/NormalTray/NewGame\"", "click \"UI Root\" DifficultSetting \"UI Root/ConfirmPanel/Confirm\"",
			"click \"UI Root\" NewGameData \"UI Root/DifficultPanel/Easy\"");
		XmlSaveLoad.Game_Data.InShipMissionNumber = mission;
		// The 200 gold stays pending through the battle, so tests can check whether a win keeps it
		// and a loss forfeits it.
		XmlSaveLoad.Game_Data.RewardGold = 200;
		if (finalShip != null) XmlSaveLoad.Game_Data.FinalShip = finalShip;
		// The scene is loaded directly rather than through the Bridge; the mission number set
		// above is what selects the mission.
		EngineHost.LoadNow("03_ClearLoadScene");
		game.Run("wait 1");
		return game;
	}

	// The sortie through its dialogue until the fleet is on the field.
	static Play Battle(string mission, int[] finalShip = null)
	{
		Play game = Sortie(mission, finalShip);
		while (Manager.updateSequence != 5) game.Run("click InShip DialogueClick", "wait 0.5");
		game.Run("wait 1");
		return game;
	}

	/// <summary>
	/// The manager is found again on every access, so it belongs to whichever battle scene is
	/// loaded at the time.
	/// </summary>
	static InShip_LevelManager Manager { get { return Object.FindObjectOfType<InShip_LevelManager>(); } }

	[Fact]
	public void AMissionNumberLoadsItsMissionStageSetAndShips()
	{
		using (Play game = Sortie("2000000102"))
		{
			game.Run("wait 1");
			Assert.Equal("02_InShip", game.Scene);
			// For mission 2000000102 the stage set index equals the mission number, and the
			// mission type is 2.
			Assert.Equal("2", game.Run("get " + LM + "LevelMissionDB.MissionType"));
			Assert.Equal("2000000102", game.Run("get " + LM + "LevelMissionDB.StageSetDB.Index"));
			Assert.Equal("Siege", game.Run("label \"UI Root/BasicRoot/Mission/DMissionTitle\""));
			Assert.Equal("Destroy every target in the sector", game.Run("label \"UI Root/BasicRoot/Mission/DMissionSubtitle\""));
			InShip_LevelManager lm = Manager;
			// This stage has one enemy wave, one event enemy wave, one event ally wave and two
			// mission entries.
			Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { lm.stageLevel.enemyLevel.Count, lm.stageLevel.eventEnemyLevel.Count, lm.stageLevel.eventAllyLevel.Count, lm.missionListData.Count });
			// The combo data lists ships 10101 and 10110 and a null third slot, matching the two
			// ships deployed by a new game.
			Assert.Equal(new[] { "10101", "10110", null }, InShip_ComboMissionData.CMD.LoadData.RefISList.ConvertAll(s => s == null ? null : s.shipCode));
		}
	}

	[Fact]
	public void TheDialogueStepsThroughItsLinesThenTheFleetWarpsIn()
	{
		using (Play game = Sortie("2010110101"))
		{
			const string label = "label \"UI Root/DialogueRoot/DialogueLabel\"";
			// Each dialogue click followed by a wait of 2 shows the next of the three lines.
			Assert.Equal("Enemy fleet ahead! Battle stations!", game.Run("wait 2", label));
			Assert.Equal("Destroy every enemy ship.", game.Run("click InShip DialogueClick", "wait 2", label));
			Assert.Equal("Aye, captain!", game.Run("click InShip DialogueClick", "wait 2", label));
			// Right after the last click no ally is on the field yet; after one more wait the
			// dialogue is hidden and two allies stand 30 apart, along with two merged obstacles.
			Assert.Equal("0", game.Run("click InShip DialogueClick", "get " + LM + "allyListData.Count"));
			game.Run("wait 1");
			Assert.Contains("DialogueRoot (inactive)", game.Run("show \"UI Root\""));
			InShip_LevelManager lm = Manager;
			Assert.Equal(2, lm.allyListData.Count);
			Vector3 a = lm.allyListData[0].shipOBJ.transform.position, b = lm.allyListData[1].shipOBJ.transform.position;
			Assert.Equal(30f, Vector3.Distance(a, b), 2);
			Assert.Equal(2, lm.obstacleMergeListData.Count);
			game.Run("wait 10");
			// After a wait of 10, at least two enemies are on the field and every one of them is
			// tagged Enemy_Ship.
			Assert.True(lm.enemyListData.Count >= 2);
			Assert.All(lm.enemyListData, e => Assert.Equal("Enemy_Ship", e.shipStatus.shipBody.tag));
		}
	}

	[Theory]
	[InlineData("2000000100", MissionType_Ref.ALLKILL)]
	[InlineData("2000000103", MissionType_Ref.NPC_GUARD)]
	[InlineData("2000000104", MissionType_Ref.ENEMY_ARREST)]
	public void TheMissionTypeIsTheThirdCharacterOfTheConditionCodeTheFailCodeWinning(string mission, MissionType_Ref type)
	{
		// MissionControl is built from an empty EventDB and a mission number alone; each row pairs
		// a mission number with the MissionType_Ref it must report, compared as an int.
		using (new Play("01_Main"))
			Assert.Equal((int)type, new InShip_LevelManager.MissionControl(new InShip_LoadDB.EventDB(), mission).MissionType);
	}

	// Runs frames until the battle clock reaches the time.
	static void Until(Play game, float time) { while (Manager.SceneLocalTime < time) game.Run("wait 0.1"); }

	[Fact]
	public void EnemyWavesComeByBattleTimeAndByTheShareOfEnemyHullDestroyed()
	{
		using (Play game = Sortie("2000000101"))
		{
			while (Manager.updateSequence == -1) game.Run("wait 0.1");
			InShip_LevelManager lm = Manager;
			// Each pair is {waveType, waveRequirements} for waves 0 to 2. Wave 0 (2, 3) arrives
			// between times 2.8 and 3.2, and wave 2 (2, 6) arrives by 6.2, both by battle time.
			// Wave 1 (1, 50) waits on the first wave's hull: lowering one ship to 1 is not enough,
			// but lowering the second ship to 140 as well brings it in.
			int[][] options = { new[] { 2, 3 }, new[] { 1, 50 }, new[] { 2, 6 } };
			for (int i = 0; i < 3; i++)
			{
				lm.stageLevel.enemyLevel[i].waveProgressOption.waveType = options[i][0];
				lm.stageLevel.enemyLevel[i].waveProgressOption.waveRequirements = options[i][1];
			}
			Until(game, 2.8f);
			Assert.Equal(0, lm.EnemyWave);
			Until(game, 3.2f);
			Assert.Equal(1, lm.EnemyWave);
			List<InShip_LevelManager.Ship_TargetOBJ> first = lm.stageLevel.enemyLevel[0].shipDatas;
			first[0].shipStatus.SC.varHull = 1f;
			game.Run("wait 0.2");
			Assert.Equal(1, lm.EnemyWave);
			first[1].shipStatus.SC.varHull = 140f;
			game.Run("wait 0.2");
			Assert.Equal(2, lm.EnemyWave);
			Until(game, 6.2f);
			Assert.Equal(3, lm.EnemyWave);
		}
	}

	[Fact]
	public void TheWarpGridGivesRingsOfPointsAndKeepsClearOfShipsAlreadyThere()
	{
		using (new Play("01_Main"))
		{
			// Three layers give 19 points, so a request for 20 returns only 19: the centre, a ring
			// of six at distance 30, then twelve points between about 52 and 60.
			InShip_LevelManager.WarpPoint grid = new InShip_LevelManager.WarpPoint();
			grid.WarpHexagonAreaLayerCreate(3);
			Transform area = new GameObject("Area").transform;
			List<Vector3> points = grid.WarpAreaObstacleCheck(20, area, 10f, new List<InShip_Status>());
			Assert.Equal(19, points.Count);
			Assert.Equal(Vector3.zero, points[0]);
			Assert.All(points.GetRange(1, 6), p => Assert.Equal(30f, p.magnitude, 2));
			Assert.All(points.GetRange(7, 12), p => Assert.InRange(p.magnitude, 51.9f, 60.1f));

			GameObject ship = new GameObject("Ship");
			InShip_Status obstacle = ship.AddComponent<InShip_Status>();
			obstacle.max_Volume = 15f;
			// A ship at the area origin with max_Volume 15 removes the centre and the inner ring,
			// leaving the twelve outer points, all farther than 40.
			List<Vector3> free = grid.WarpAreaObstacleCheck(19, area, 10f, new List<InShip_Status> { obstacle });
			Assert.Equal(12, free.Count);
			Assert.All(free, p => Assert.True(p.magnitude > 40f));
		}
	}

	static void Destroy(IEnumerable<InShip_LevelManager.StageWave> waves)
	{
		foreach (InShip_LevelManager.StageWave wave in waves)
			foreach (InShip_LevelManager.Ship_TargetOBJ ship in wave.shipDatas)
				if (ship.shipStatus != null) ship.shipStatus.ChangedHull(-10000f);
	}

	/// <summary>
	/// Object paths of the first ally and of the first ship of enemy warp area 00.
	/// </summary>
	const string Ally0 = "InShip/InShipParentOBJ/AllyWarpArea/Ally_00", Enemy0 = "InShip/InShipParentOBJ/EnemyWarpArea_00/Enemy_00_00";

	[Fact]
	public void AMoveOrderSendsTheSelectedAllyToTheTappedPoint()
	{
		using (Play game = Battle("2010110101"))
		{
			// Camera rotation mode is switched first; selecting Unit_01 then sets orderBool.
			Assert.EndsWith("True", game.Run("click InShip CameraRotationModeControl", "click InShip AllyUnitButtonClick \"UI Root/BasicRoot/Fleet/Unit_01\"",
				"get " + LM + "gui_Setting.orderBool"));
			// The point 30 -80 is compared with the world position (30, 0, -80). After a wait of 1
			// the ship has moved about 11 units and come more than 10 units closer to that spot;
			// switching the camera mode back sets minDistance to 15.
			game.Run("point 30 -80", "mouse down", "mouse up", "click InShip MoveButtonStatus");
			Vector3 start = Manager.stageLevel.allyLevel[0].shipDatas[1].shipOBJ.transform.position;
			game.Run("wait 1");
			Vector3 now = Manager.stageLevel.allyLevel[0].shipDatas[1].shipOBJ.transform.position;
			Assert.Equal(11f, Vector3.Distance(start, now), 0);
			Assert.True(Vector3.Distance(now, new Vector3(30f, 0f, -80f)) < Vector3.Distance(start, new Vector3(30f, 0f, -80f)) - 10f);
			Assert.Equal("15", game.Run("click InShip CameraRotationModeControl", "get InShip MouseOrbitV2 minDistance"));

			// An order onto a ship sends the ally after that ship; the empty slot's button is not there.
			while (Manager.enemyListData.Count == 0) game.Run("wait 0.5");
			// Releasing the selection on an enemy gives a follow order, and after a wait of 10 the
			// ally holds about 10 units from that enemy.
			game.Run("click InShip CameraRotationModeControl", "click InShip AllyUnitButtonClick \"UI Root/BasicRoot/Fleet/Unit_01\"",
				"click InShip AllyUnitReleaseSelectClick " + Enemy0, "click InShip MoveButtonStatus");
			game.Run("wait 10");
			Assert.Equal(10f, Vector3.Distance(Manager.stageLevel.allyLevel[0].shipDatas[1].shipOBJ.transform.position, GameHost.Find(Enemy0).transform.position), 0);
			// The empty fleet slot's button answers as not tappable.
			Assert.Contains("cannot be tapped now", game.Run("click InShip AllyUnitButtonClick \"UI Root/BasicRoot/Fleet/Unit_02\""));
		}
	}

	[Fact]
	public void ASkillsProjectilesLowerTheEnemysHullAndBreakValues()
	{
		using (Play game = Battle("2010110101"))
		{
			while (Manager.enemyListData.Count == 0) game.Run("wait 0.5");
			// The ally is pressed, skill button 5 is picked and the selection is released on the
			// enemy, which aims the skill.
			game.Run("click InShip CameraRotationModeControl", "click InShip AllyUnitPressSelectClick " + Ally0,
				"click InShip SkillButtonStatus \"UI Root/BasicRoot/Skill/Skill_05\"", "click InShip AllyUnitReleaseSelectClick " + Enemy0, "wait 0.2");
			// The tapped button's slot launched; the torpedoes leave through the caster's own hull without touching it.
			Assert.Equal("5", game.Run("get \"InShip/InShipParentOBJ/AllyWarpArea/SkillObject(Clone)\" InShip_PerfusionOBJ _SkillNum"));
			Assert.Equal("1500", game.Run("get " + Ally0 + " InShip_Status SC.varHull"));
			game.Run("wait 3");
			// After a wait of 3 the enemy's hull is 80 and each of its three break values is 59;
			// the caster's hull stays at 1500.
			Assert.Equal("80", game.Run("get " + Enemy0 + " InShip_Status SC.varHull"));
			Assert.Equal("[59, 59, 59]", game.Run("get " + Enemy0 + " InShip_Status SC.varBreak"));
		}
	}

	[Fact]
	public void EnemiesCloseInAndTheirFireLowersTheAlliesHullAndRaisesTheDamageStatusTheBridgeRepairs()
	{
		using (Play game = Battle("2010110101"))
		{
			InShip_LevelManager lm = Manager;
			while (lm.EnemyWave < 2 || lm.enemyListData.Count < 4) game.Run("wait 0.5");
			InShip_Status chindy = lm.stageLevel.allyLevel[0].shipDatas[0].shipStatus;
			Transform raider = lm.stageLevel.enemyLevel[1].shipDatas[0].shipOBJ.transform;
			float before = Vector3.Distance(raider.position, chindy.transform.position);
			game.Run("wait 8");
			// Over a wait of 8 that raider comes from farther than 60 to about 45 from the first
			// ally, and its fire lowers that ally's hull and first break value.
			Assert.Equal(45f, Vector3.Distance(raider.position, chindy.transform.position), 0);
			Assert.True(before > 60f);
			Assert.True(chindy.SC.varHull < 1500f);
			float[] resistance = (float[])chindy.SC.varBreak.Clone();
			Assert.True(resistance[0] < 100f);
			Destroy(lm.stageLevel.enemyLevel);
			Finish(game);
			ShipInfomation saved = XmlSaveLoad.Game_Data.ShipInfo[0];
			// The saved ship takes the hull cut to an int, and each status is 100 minus the break
			// value cut to an int; for example, a break of 59.4 saves as 41.
			Assert.Equal(new[] { (int)chindy.SC.varHull, 100 - (int)resistance[0], 100 - (int)resistance[1], 100 - (int)resistance[2] },
				new[] { saved.ShipCurrentHealth, saved.EngineStatus, saved.GeneratorStatus, saved.CrackStatus });
		}
	}

	[Fact]
	public void DestroyingEveryEnemyWinsSavesTheFleetAndReturnsToTheBridgeWithTheRewardPending()
	{
		using (Play game = Battle("2010110101"))
		{
			// The win cheat button answers as not tappable during the battle.
			Assert.Contains("cannot be tapped now", game.Run("click InShip WinCheat \"UI Root/Cheat/WinCheat\""));
			// The first ally's hull is set to 1000 so the saved value after the win can be
			// checked: 1000 for it and 1200 for the second ship.
			game.Run("set " + Ally0 + " InShip_Status SC.varHull 1000");
			Destroy(Manager.stageLevel.enemyLevel);
			Assert.Contains("Success Type : All Kill", Finish(game));
			Assert.Equal("Mission complete", game.Run("label \"UI Root/ResultRoot/DResultLabel\""));
			GameSaveData data = XmlSaveLoad.Game_Data;
			Assert.Equal(new[] { 1000, 1200 }, new[] { data.ShipInfo[0].ShipCurrentHealth, data.ShipInfo[1].ShipCurrentHealth });
			// The won mission's number is cleared both in memory and in the file, which stores it
			// as an empty element, while the 200 gold stays pending and is paid on the Bridge
			// after a wait of 4.
			Assert.Equal("", data.InShipMissionNumber);
			Assert.Equal(200, data.RewardGold);
			Assert.Contains("<InShipMissionNumber />", System.IO.File.ReadAllText(System.IO.Path.Combine(game.SaveDir, "GameSaveData.xml")));
			game.Run("wait 4");
			Assert.Equal("04_Bridge", game.Scene);
			Assert.Equal("200 Gold acquired", game.Run("label \"UI Root/Root UI 99 SelectReward/Frame/Label\""));
		}
	}

	// Runs the battle to its end; returns what it printed.
	static string Finish(Play game)
	{
		// At most 100 waits of 0.5 are run, stopping as soon as updateSequence leaves 5; the
		// output of every wait is concatenated and returned.
		string log = "";
		for (int i = 0; i < 100 && Manager.updateSequence == 5; i++) log += game.Run("wait 0.5");
		return log;
	}

	[Theory]
	[InlineData("2010110101", "enemies", "Mission complete")]
	[InlineData("2000000101", "field", "Mission complete")]
	[InlineData("2000000101", "", "Mission failed")]
	[InlineData("2000000102", "eventEnemies", "Mission complete")]
	[InlineData("2000000102", "eventAllies", "Mission failed")]
	[InlineData("2000000103", "eventEnemies", "Mission complete")]
	[InlineData("2000000103", "eventAllies", "Mission failed")]
	[InlineData("2000000104", "eventEnemies", "Mission complete")]
	[InlineData("2000000104", "Tumbler", "Mission failed")]
	[InlineData("2010510101", "enemies", "Mission complete")]
	[InlineData("2010510101", "Chindy", "Fleet lost")]
	public void EachMissionTypeIsWonAndLostByItsOwnRule(string mission, string destroyed, string result)
	{
		using (Play game = Battle(mission))
		{
			InShip_LevelManager lm = Manager;
			InShip_LevelManager.StageLevel level = lm.stageLevel;
			while (destroyed == "field" && lm.enemyListData.Count < 2) game.Run("wait 0.5");
			List<InShip_LevelManager.StageWave> field = new List<InShip_LevelManager.StageWave> { new InShip_LevelManager.StageWave() };
			field[0].shipDatas.AddRange(lm.enemyListData);
			List<InShip_LevelManager.StageWave> ally = new List<InShip_LevelManager.StageWave> { new InShip_LevelManager.StageWave() };
			// "Chindy" and "Tumbler" put ally ship 0 or 1 into a one-wave list; any other value
			// leaves that list empty, so "" destroys nothing.
			if (destroyed == "Chindy" || destroyed == "Tumbler") ally[0].shipDatas.Add(level.allyLevel[0].shipDatas[destroyed == "Chindy" ? 0 : 1]);
			Destroy(destroyed == "enemies" ? level.enemyLevel : destroyed == "field" ? field : destroyed == "eventEnemies" ? level.eventEnemyLevel
				: destroyed == "eventAllies" ? level.eventAllyLevel : ally);
			Finish(game);
			Assert.Equal(result, game.Run("label \"UI Root/ResultRoot/DResultLabel\""));
		}
	}

	[Fact]
	public void LosingEveryDeployedShipFailsAndForfeitsTheRewardLosingChindyLosesHer()
	{
		// Only ship 1 is deployed in slot 0; destroying it fails the mission, leaves its health at
		// 0, drops the 200 gold and keeps both ships in ShipInfo.
		using (Play game = Battle("2010110101", new[] { 1, -1, -1 }))
		{
			Destroy(Manager.stageLevel.allyLevel);
			Finish(game);
			Assert.Equal("Mission failed", game.Run("label \"UI Root/ResultRoot/DResultLabel\""));
			Assert.Equal(new[] { 0, 0, 2 }, new[] { XmlSaveLoad.Game_Data.ShipInfo[1].ShipCurrentHealth, XmlSaveLoad.Game_Data.RewardGold, XmlSaveLoad.Game_Data.ShipInfo.Count });
		}
		// Left without orders, the enemies' fire destroys Chindy: the voyage ends in the Bridge's last event.
		using (Play game = Battle("2010110101"))
		{
			// With no orders given, the enemies destroy the first ship: the game over frame shows
			// and ShipInfo now starts with 10110.
			Assert.Contains("Fail Type : Chindy Dead", Finish(game));
			Assert.Contains("GameOverFrame\n", game.Run("show \"UI Root/ResultRoot\"").Replace("\r", ""));
			Assert.Equal("10110", XmlSaveLoad.Game_Data.ShipInfo[0].ShipIndex);
			// The lost ship's slot becomes -1 and the later ship's index drops by one, as in the
			// Bridge slot test; after a wait of 4 the Bridge offers 821810101 as its final choice
			// event.
			Assert.Equal(new[] { -1, 0, -1 }, XmlSaveLoad.Game_Data.FinalShip);
			game.Run("wait 4");
			Assert.Equal("04_Bridge", game.Scene);
			Assert.Equal("821810101", game.Run("get \"UI Root\" Bridge_Manager FinalChoiceEvent.Index"));
		}
	}
}
