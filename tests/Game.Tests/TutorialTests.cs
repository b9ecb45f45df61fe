/*
 * Plays the field tutorial from its start: a new-game save, then the loading scene given the
 * tutorial's mission code. Dialogue lines are read by tapping, and each tooltip must be closed
 * before the next step. The tutorial's sequence number moves forward only when the expected action
 * happens, and the battle helpers in SquadTests drive moves and aimed attacks.
 */
using System.Collections.Generic;
using Xunit;
using static SquadTests;

public class TutorialTests
{
	// A new game's squad in the field tutorial, reached as the mission code "0000000000" through the
	// loading scene: Rook, Vale and Sable stand at x 44, 50 and 56; the weapon crate at x 70.
	static Play Tutorial()
	{
		Play game = new Play("01_Main");
		game.Run("click \"UI Root\" GameStart \"UI Root/Bottom/ModeTray/NormalTray/NewGame\"", "click \"UI Root\" DifficultSetting \"UI Root/ConfirmPanel/Confirm\"",
			"click \"UI Root\" NewGameData \"UI Root/DifficultPanel/Easy\"", "quit");
		game.Restart("03_ClearLoadScene");
		// The mission code is set after the boot, and the 3 s wait lets the loading scene open the
		// tutorial.
		game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.InShipMissionNumber 0000000000", "wait 3");
		return game;
	}

	// Reads the next lines of the dialogue, one tap after each is typed.
	static string[] Read(int lines)
	{
		List<string> taps = new List<string>();
		// Each line gets 2 s to be typed out before the tap that moves the dialogue on.
		for (int i = 0; i < lines; i++) taps.AddRange(new[] { "wait 2", "click \"UI Root\" DialogueClick DialogueUI" });
		return taps.ToArray();
	}

	static string Close(string tooltip) { return "click \"UI Root/Tutorial\" ToolTipEnd " + tooltip; }
	const string MoveButton = "click \"UI Root\" MoveOrder \"01_OrderFrame/Order/MoveButton\"";

	static string[] Move(float x, float z, float toX, float toZ)
	{
		// Select the unit at (x, z), press Move, then click the target at (toX, toZ).
		List<string> lines = new List<string>(Click(x, z)) { MoveButton };
		lines.AddRange(Click(toX, toZ));
		return lines.ToArray();
	}

	static string Shows(Play game, string path) { return game.Run("show \"UI Root/Tutorial/" + path + "\""); }

	[Fact]
	public void StartingTheTurnBeforeTheMoveTargetLeavesNoUnitSelectedAndTheTutorialWaits()
	{
		using (Play game = Tutorial())
		{
			game.Run(Read(7));
			game.Run(Click(44, 0));
			game.Run(Close("OrderTooltip"), MoveButton, Close("MoveTooltip"), TurnStart, "wait 2");
			// Starting the turn before a move target is chosen leaves the sequence at 4, so the
			// tutorial waits.
			Assert.Equal("4", game.Run("get \"UI Root/Tutorial\" OldTutorialScript TutorialSequence"));
		}
	}

	[Fact]
	public void FollowingTheTutorialArmsTheSquadAtTheCrateAndAfterTheTargetsLoadsTheShipTutorial()
	{
		using (Play game = Tutorial())
		{
			Assert.Equal("Field training starts now. Listen up.", game.Run("label \"UI Root/DialogueUI/DialogueLabel\""));
			game.Run(Read(7));
			game.Run(Click(44, 0));
			Assert.Equal("OrderTooltip", Shows(game, "OrderTooltip"));
			game.Run(Close("OrderTooltip"), MoveButton);
			Assert.Equal("MoveTooltip", Shows(game, "MoveTooltip"));
			game.Run(Close("MoveTooltip"));
			// Rook's move target is set, which brings up the cancel tooltip before the turn can
			// start.
			game.Run(Click(58, 6));
			Assert.Equal("OrderCancelTooltip", Shows(game, "OrderCancelTooltip"));
			game.Run(Close("OrderCancelTooltip"), TurnStart, "wait 6");
			// Vale is still 20 from the crate: it stays shut until the whole squad is there.
			Assert.Equal("WeaponBox 6 False", game.Run("show WeaponBox", "get \"UI Root/Tutorial\" OldTutorialScript TutorialSequence",
				"get \"UI Root/ClickObj\" BoxCollider enabled").Replace(System.Environment.NewLine, " "));
			// Moving Vale to (60, -6) brings the whole squad to the crate, and the crate then
			// closes.
			game.Run(Move(50, 0, 60, -6));
			game.Run(TurnStart, "wait 6");
			Assert.Equal("WeaponBox (inactive)", game.Run("show WeaponBox"));

			game.Run(Read(4));
			Assert.Equal("WeaponActiveTooltip", Shows(game, "WeaponActiveTooltip"));
			game.Run(Close("WeaponActiveTooltip"), "click \"UI Root/Tutorial\" WeaponApply \"UI Root/ClickObj\"");
			Assert.Equal("True", game.Run("get Unit_0 WeaponAIM enabled"));
			game.Run(Read(3));
			// The 14 s wait lets the targets walk in; one of them ends at (100, 15).
			game.Run("wait 14");
			Assert.Equal("(100.0, 0.0, 15.0)", game.Run("get Enemy_2 Transform position"));
			// The start points are where the first moves left the units, and each unit moves on
			// toward x 69 to 72.
			game.Run(Move(57.6f, 5.8f, 72, 6));
			game.Run(Move(59.7f, -5.8f, 72, -6));
			game.Run(Move(56, 0, 69, 0));
			game.Run(TurnStart, "wait 8");
			// Each unit empties its main weapon's magazine at one of the three targets, which
			// stand at x 100.
			game.Run(Aim(72, 6, 100, 0));
			game.Run(Aim(72, -6, 100, -15));
			game.Run(Aim(69, 0, 100, 15));
			game.Run(TurnStart, "wait 10");
			Assert.Equal("3", game.Run("get " + Manager + "DeadEnemy"));
			// The tutorial's end is its own: no result screen.
			Assert.Equal("03_ResultFrame (inactive)", game.Run("show \"UI Root/03_ResultFrame\"").Split(System.Environment.NewLine)[0]);

			game.Run(Read(4));
			game.Run("wait 4");
			// After the last lines a tooltip label is shown, and it must hold real text rather
			// than a GAME_TOOLTIP key.
			game.Run(Read(4));
			string tip = game.Run("label \"UI Root/Tutorial/Panel/TooltipLabel\"");
			Assert.DoesNotContain("GAME_TOOLTIP", tip);
			Assert.NotEmpty(tip);
			game.Run("wait 1");
			Assert.Equal("02_InShip Tutorial", game.Scene);
		}
	}

	// The selected unit at (x, z) fires its main weapon's magazine at the target at (toX, toZ).
	static string[] Aim(float x, float z, float toX, float toZ)
	{
		List<string> lines = new List<string>(Click(x, z));
		lines.AddRange(SquadTests.Aim("MainWeaponButton", toX, toZ, "Bullet_All"));
		return lines.ToArray();
	}

	[Fact]
	public void TheFirstHitOpensTheSurvivalTooltipsOneAfterAnother()
	{
		using (Play game = Tutorial())
		{
			// A 10-damage hit on Vale opens the first survival tooltip. Closing each tooltip opens
			// the next one.
			game.Run("set Unit_1 Player_Unit Damage 10", "wait 0.1");
			Assert.Equal("SurvivalTooltip_01", Shows(game, "SurvivalTooltip_01"));
			game.Run(Close("SurvivalTooltip_01"));
			Assert.Equal("SurvivalTooltip_02", Shows(game, "SurvivalTooltip_02"));
			game.Run(Close("SurvivalTooltip_02"));
			Assert.Equal("BreakTooltip", Shows(game, "BreakTooltip"));
		}
	}
}
