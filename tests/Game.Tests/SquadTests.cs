/*
 * Builds a squad battle from a real new-game save and plays it through typed commands: pointer
 * clicks on the ground at (x, z), button taps and waits. Each unit plans two action slots that
 * TurnStart then plays. After that the enemies fire and planning starts again. The tests check the
 * save that the battle writes when it is won or lost. The helpers are internal so the tutorial
 * tests can reuse them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SquadTests
{
	// A new game's squad (Rook: pistol and shotgun, Vale: rifle, Sable: sniper rifle, standing at
	// x -6, 0 and 6; the enemies at x -10, 0 and 10, z 22) in a squad scene. Setup may change the
	// save first.
	internal static Play Squad(Action<GameSaveData> setup = null)
	{
		// The save is made through the menu and changed by setup while still in memory. The quit
		// writes it, and the restart into the battle scene reads it back.
		Play game = new Play("01_Main");
		game.Run("click \"UI Root\" GameStart \"UI Root/Bottom/ModeTray/NormalTray/NewGame\"", "click \"UI Root\" DifficultSetting \"UI Root/ConfirmPanel/Confirm\"",
			"click \"UI Root\" NewGameData \"UI Root/DifficultPanel/Easy\"");
		if (setup != null) setup(XmlSaveLoad.Game_Data);
		game.Run("quit");
		game.Restart("11005112");
		return game;
	}

	// With Tern (cloak supply, a unit hired later: save slot 3) in place of Sable.
	internal static void WithTern(GameSaveData save)
	{
		// Adds the hired unit as save index 3 and puts it in the third squad place, where Sable
		// stood.
		save.UnitInfo.Add(new UnitInfomation("2000110"));
		save.FinalUnit[2] = 3;
	}

	/// <summary>
	/// Moving the pointer before pressing the mouse makes the click land on the ground point (x,
	/// z).
	/// </summary>
	internal static string[] Click(float x, float z) { return new[] { "point " + x + " " + z, "mouse down", "mouse up" }; }
	internal static string Tap(string function, string button) { return "click \"UI Root\" " + function + " \"" + button + "\""; }
	internal const string TurnStart = "click \"UI Root\" TurnStart \"02_ActionBar/TurnStartButton\"";
	/// <summary>
	/// Manager prefix with a trailing space, so a field name can follow it directly.
	/// </summary>
	internal const string Manager = "\"CameraRig/Main Camera\" GameMng ";

	// An aimed attack by the selected unit with a weapon at the enemy at (x, z).
	internal static string[] Aim(string weaponButton, float x, float z, string bullets)
	{
		// An aimed order takes four steps in this order: the aimed button, the weapon, a click on
		// the target, then the number of bullets.
		return new[] { Tap("AimOrder", "01_OrderFrame/Order/AimedButton"), Tap("WeaponSelect", "01_OrderFrame/" + weaponButton),
			"point " + x + " " + z, "mouse down", "mouse up", Tap("BulletApply", "02_ActionBar/AttackFrame/" + bullets) };
	}

	[Fact]
	public void TheSquadTakesItsHealthAndWeaponsFromTheSave()
	{
		using (Play game = Squad(save => { UnitInfomation vale = save.UnitInfo[1]; vale.UnitCurrentHealth = 55; save.UnitInfo[1] = vale; }))
		{
			// Vale's 55 of 110 health gives a fill of 55/110 = 0.5 in the unit tray.
			Assert.Equal("[FFFFFF]55[-] / 110", game.Run("label \"UI Root/UnitUI_1/HealthLabel\""));
			Assert.Equal("0.5", game.Run("get \"UI Root/05_UnitTray/Unit_1\" UISprite fillAmount"));
			Assert.Equal("Pistol Shotgun Rifle Sniper_Rifle", game.Run("get Unit_0 Player_Unit SubWeapon", "get Unit_0 Player_Unit MainWeapon",
				"get Unit_1 Player_Unit MainWeapon", "get Unit_2 Player_Unit MainWeapon").Replace(Environment.NewLine, " "));
			Assert.Equal("6 / 24", game.Run("label \"UI Root/UnitUI_0/BulletLabel\""));
		}
	}

	[Fact]
	public void AMovePlannedWithThePointerIsPlayedInTheTurn()
	{
		using (Play game = Squad())
		{
			game.Run(Click(-6, 0));
			// The target at z 6 is within the move range, so only slot 0 is filled with a move
			// (3). The unit then stops at z 5.6 rather than 6.
			game.Run(Tap("MoveOrder", "01_OrderFrame/Order/MoveButton"), "point -6 6", "mouse down", "mouse up");
			Assert.Equal("[3, 0]", game.Run("get Unit_0 Player_Unit TurnBehaviour"));
			Assert.Contains("[40_Ingame_Move_Icon]", game.Run("show \"UI Root/02_ActionBar/Slot_0\""));
			game.Run(TurnStart, "wait 4");
			Assert.Equal("(-6.0, 0.0, 5.6)", game.Run("get Unit_0 Transform position"));
		}
	}

	[Fact]
	public void WhenEveryUnitHasFinishedTheEnemiesFireAndTheNextPlanningPhaseStarts()
	{
		using (Play game = Squad())
		{
			game.Run(TurnStart);
			// Right after TurnStart, all 3 units count as having ended their turns.
			Assert.Equal("True 3", game.Run("get " + Manager + "Ready", "get " + Manager + "TurnEndUnit").Replace(Environment.NewLine, " "));
			game.Run("wait 3");
			Assert.Equal("False False", game.Run("get " + Manager + "Ready", "get Unit_0 Player_Unit TurnEnd").Replace(Environment.NewLine, " "));
			Assert.DoesNotContain("inactive", game.Run("show \"UI Root/02_ActionBar/TurnStartButton\""));
			// A full Rook and a full Sable hold 100 + 90 = 190 health, so any lower sum shows that
			// the enemies fired.
			Assert.True(int.Parse(game.Run("get Unit_0 Player_Unit CurrentHealth")) + int.Parse(game.Run("get Unit_2 Player_Unit CurrentHealth")) < 190);
		}
	}

	[Fact]
	public void KillingEveryEnemyWritesTheSquadToTheSaveAndReturnsToTheBridge()
	{
		using (Play game = Squad())
		{
			// After the first turn, two enemies are killed by setting their health, and Sable
			// fires at the middle enemy at (0, 22).
			game.Run(TurnStart, "wait 3", "set Enemy_0 Enemy_Unit CurrentHealth 0", "set Enemy_2 Enemy_Unit CurrentHealth 0");
			game.Run(Click(6, 0));
			game.Run(Aim("MainWeaponButton", 0, 22, "Bullet_All"));
			game.Run(TurnStart, "wait 6");
			Assert.Contains("  WinFrame" + Environment.NewLine, game.Run("show \"UI Root/03_ResultFrame\""));
			string save = File.ReadAllText(Path.Combine(game.SaveDir, "GameSaveData.xml"));
			Assert.Contains("<InShipMissionNumber />", save);
			Assert.Contains("<RewardGold>60</RewardGold>", save);
			string health = string.Join(" ", game.Run("get Unit_0 Player_Unit CurrentHealth", "get Unit_1 Player_Unit CurrentHealth", "get Unit_2 Player_Unit CurrentHealth").Split(Environment.NewLine));
			// The health written for each unit must match the live units, and it must differ from
			// the full "100 110 90".
			Assert.Equal(health, string.Join(" ", Regex.Matches(save, "<UnitCurrentHealth>(\\d+)<").Select(m => m.Groups[1].Value)));
			Assert.NotEqual("100 110 90", health);
			game.Run(Tap("ResultConfirm", "03_ResultFrame/ConfirmButton"), "wait 2");
			Assert.Equal("04_Bridge", game.Scene);
		}
	}

	[Fact]
	public void ADragPastTheMoveRangeFillsBothSlotsUpToTwiceTheRangeAndCancelFreesTheSecond()
	{
		using (Play game = Squad())
		{
			game.Run(Click(-6, 0));
			// Pointing at z 30 is beyond the range. Each slot moves at most 8 (to z 8, then z 16),
			// so the path stops at twice the range. With both slots full, the order frame is
			// hidden.
			game.Run(Tap("MoveOrder", "01_OrderFrame/Order/MoveButton"), "point -6 30", "mouse down", "mouse up");
			Assert.Equal("[3, 3]", game.Run("get Unit_0 Player_Unit TurnBehaviour"));
			Assert.Equal("[(-6.0, 0.0, 8.0), (-6.0, 0.0, 16.0)]", game.Run("get Unit_0 Player_Unit MoveTarget"));
			Assert.Contains("(inactive)", game.Run("show \"UI Root/01_OrderFrame\"").Split(Environment.NewLine)[0]);
			// Cancelling slot 1 frees only that slot, and the order frame comes back.
			game.Run(Tap("OrderCancel", "02_ActionBar/Slot_1/OrderCancelButton"));
			Assert.Equal("[3, 0]", game.Run("get Unit_0 Player_Unit TurnBehaviour"));
			Assert.DoesNotContain("(inactive)", game.Run("show \"UI Root/01_OrderFrame\"").Split(Environment.NewLine)[0]);
		}
	}

	[Fact]
	public void ASupplyChargeIsSpentWhenPlannedAndComesBackOnCancel()
	{
		using (Play game = Squad(WithTern))
		{
			game.Run(Click(6, 0));
			game.Run(Tap("SupplyOrder", "01_OrderFrame/Order/SupplyButton"));
			// Each supply order spends a charge as soon as it is planned, going from 2 to 1 to 0.
			// Cancelling slot 0 clears both slots and gives both charges back.
			Assert.Equal("[5, 0] 1", game.Run("get Unit_2 Player_Unit TurnBehaviour", "get Unit_2 Player_Unit RemainSupplyCount").Replace(Environment.NewLine, " "));
			game.Run(Tap("SupplyOrder", "01_OrderFrame/Order/SupplyButton"));
			Assert.Equal("[5, 5] 0", game.Run("get Unit_2 Player_Unit TurnBehaviour", "get Unit_2 Player_Unit RemainSupplyCount").Replace(Environment.NewLine, " "));
			game.Run(Tap("OrderCancel", "02_ActionBar/Slot_0/OrderCancelButton"));
			Assert.Equal("[0, 0] 2", game.Run("get Unit_2 Player_Unit TurnBehaviour", "get Unit_2 Player_Unit RemainSupplyCount").Replace(Environment.NewLine, " "));
			Assert.DoesNotContain("inactive", game.Run("show \"UI Root/01_OrderFrame/Order/SupplyButton\""));
		}
	}

	[Fact]
	public void AHiredUnitsDeathThinsTheSquadButACoreUnitsDeathLosesTheBattle()
	{
		using (Play game = Squad(WithTern))
		{
			// Damage 500 kills Tern, a hired unit. The squad count drops to 2 and Tern's tray fill
			// goes to 0, but the battle goes on.
			game.Run("set Unit_2 Player_Unit Damage 500", "wait 0.2");
			Assert.Equal("True 2 False 0", game.Run("get Unit_2 Player_Unit Dead", "get " + Manager + "PUCount", "get " + Manager + "EndCheck",
				"get \"UI Root/05_UnitTray/Unit_2\" UISprite fillAmount").Replace(Environment.NewLine, " "));
			// Rook's death ends the battle with the game-over frame, sets GameEndCheck and marks
			// the dead unit in the save.
			game.Run("set Unit_0 Player_Unit Damage 500", "wait 0.2");
			string result = game.Run("show \"UI Root/03_ResultFrame\"");
			Assert.Contains("  GameOverFrame" + Environment.NewLine, result);
			Assert.Contains("Icon [2000101]", result);
			Assert.True(XmlSaveLoad.GameEndCheck);
			Assert.Contains("<UnitDead>true</UnitDead>", File.ReadAllText(Path.Combine(game.SaveDir, "GameSaveData.xml")));
		}
	}

	[Fact]
	public void NoEnemyFiresOnceACoreUnitsDeathHasEndedTheBattle()
	{
		using (Play game = Squad())
		{
			// Rook at 1 health dies in the turn, which ends the battle. Health saved afterwards
			// matches the live units, so no enemy fired after the end.
			game.Run("set Unit_0 Player_Unit CurrentHealth 1", TurnStart, "wait 5");
			Assert.Equal("True", game.Run("get " + Manager + "EndCheck"));
			string health = string.Join(" ", game.Run("get Unit_0 Player_Unit CurrentHealth", "get Unit_1 Player_Unit CurrentHealth", "get Unit_2 Player_Unit CurrentHealth").Split(Environment.NewLine));
			Assert.Equal(health, string.Join(" ", Regex.Matches(File.ReadAllText(Path.Combine(game.SaveDir, "GameSaveData.xml")), "<UnitCurrentHealth>(\\d+)<").Select(m => m.Groups[1].Value)));
		}
	}
}
