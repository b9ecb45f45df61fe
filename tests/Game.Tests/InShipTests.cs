using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InShipTests
{
	const string LM = "InShip InShip_LevelManager ";

	// A new game (ships 0 and 1 deployed), the mission handed on, then the loading scene routes to
	// the battle.
	static Play Sortie(string mission)
	{
		Play game = new Play("01_Main");
		game.Run("click \"UI Root\" GameStart \"UI Root/Bottom/ModeTray/NormalTray/NewGame\"", "click \"UI Root\" DifficultSetting \"UI Root/ConfirmPanel/Confirm\"",
			"click \"UI Root\" NewGameData \"UI Root/DifficultPanel/Easy\"");
		XmlSaveLoad.Game_Data.InShipMissionNumber = mission;
		EngineHost.LoadNow("03_ClearLoadScene");
		game.Run("wait 1");
		return game;
	}

	static InShip_LevelManager Manager { get { return Object.FindObjectOfType<InShip_LevelManager>(); } }

	[Fact]
	public void AMissionNumberLoadsItsMissionStageSetAndShips()
	{
		using (Play game = Sortie("2000000102"))
		{
			game.Run("wait 1");
			Assert.Equal("02_InShip", game.Scene);
			Assert.Equal("2", game.Run("get " + LM + "LevelMissionDB.MissionType"));
			Assert.Equal("2000000102", game.Run("get " + LM + "LevelMissionDB.StageSetDB.Index"));
			Assert.Equal("Siege", game.Run("label \"UI Root/BasicRoot/Mission/DMissionTitle\""));
			Assert.Equal("Destroy every target in the sector", game.Run("label \"UI Root/BasicRoot/Mission/DMissionSubtitle\""));
			InShip_LevelManager lm = Manager;
			Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { lm.stageLevel.enemyLevel.Count, lm.stageLevel.eventEnemyLevel.Count, lm.stageLevel.eventAllyLevel.Count, lm.missionListData.Count });
			Assert.Equal(new[] { "10101", "10110", null }, InShip_ComboMissionData.CMD.LoadData.RefISList.ConvertAll(s => s == null ? null : s.shipCode));
		}
	}

	[Fact]
	public void TheDialogueStepsThroughItsLinesThenTheFleetWarpsIn()
	{
		using (Play game = Sortie("2010110101"))
		{
			const string label = "label \"UI Root/DialogueRoot/DialogueLabel\"";
			Assert.Equal("Enemy fleet ahead! Battle stations!", game.Run("wait 2", label));
			Assert.Equal("Destroy every enemy ship.", game.Run("click InShip DialogueClick", "wait 2", label));
			Assert.Equal("Aye, captain!", game.Run("click InShip DialogueClick", "wait 2", label));
			Assert.Equal("0", game.Run("click InShip DialogueClick", "get " + LM + "allyListData.Count"));
			game.Run("wait 1");
			Assert.Contains("DialogueRoot (inactive)", game.Run("show \"UI Root\""));
			InShip_LevelManager lm = Manager;
			Assert.Equal(2, lm.allyListData.Count);
			Vector3 a = lm.allyListData[0].shipOBJ.transform.position, b = lm.allyListData[1].shipOBJ.transform.position;
			Assert.Equal(30f, Vector3.Distance(a, b), 2);
			Assert.Equal(2, lm.obstacleMergeListData.Count);
			game.Run("wait 10");
			Assert.True(lm.enemyListData.Count >= 2);
			Assert.All(lm.enemyListData, e => Assert.Equal("Enemy_Ship", e.shipStatus.shipBody.tag));
		}
	}

	[Theory]
	[InlineData("2000000100", MissionType_Ref.ALLKILL)]
	[InlineData("2000000101", MissionType_Ref.TIMER_SURVIVAL)]
	[InlineData("2000000103", MissionType_Ref.NPC_GUARD)]
	[InlineData("2000000104", MissionType_Ref.ENEMY_ARREST)]
	[InlineData("2000000105", MissionType_Ref.BOSS_ONLY)]
	public void TheMissionTypeIsTheThirdCharacterOfTheConditionCodeTheFailCodeWinning(string mission, MissionType_Ref type)
	{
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
			List<Vector3> free = grid.WarpAreaObstacleCheck(19, area, 10f, new List<InShip_Status> { obstacle });
			Assert.Equal(12, free.Count);
			Assert.All(free, p => Assert.True(p.magnitude > 40f));
		}
	}
}
