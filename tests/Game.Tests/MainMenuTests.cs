/*
 * Drives the main menu through typed clicks and checks what it shows, which scene it loads and
 * what it writes into the save folder. The normal and endless modes have separate save files,
 * GameSaveData.xml and Infinite_GameSaveData.xml. Several tests quit and restart on the same
 * folder to check that the menu reads back what an earlier session wrote. Others place a
 * hand-written endless save on disk before acting.
 */
using System.IO;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Path prefix shared by the normal tray and the endless tray buttons.
	/// </summary>
	const string Tray = "UI Root/Bottom/ModeTray/";
	/// <summary>
	/// The smallest endless save that still holds a ship (index 10102), written straight to disk
	/// before the menu reads it.
	/// </summary>
	const string EndlessSave = "<GameSaveData><ShipInfo><ShipInfomation><ShipIndex>10102</ShipIndex></ShipInfomation></ShipInfo></GameSaveData>";

	/// <summary>
	/// Builds a click command that calls a function on "UI Root" with the object under "UI Root/"
	/// as sender. The sender picks the branch: Confirm goes on, while Cancel or Back closes the
	/// window.
	/// </summary>
	static string Click(string function, string sender) { return "click \"UI Root\" " + function + " \"UI Root/" + sender + "\""; }

	/// <summary>
	/// Reads a file from the test's own save folder, so a test can assert on what the game wrote to
	/// disk.
	/// </summary>
	static string Save(Play game, string file) { return File.ReadAllText(Path.Combine(game.SaveDir, file)); }

	[Fact]
	public void MenuShowsTheSavedRecordsAndGreysContinueWithoutShips()
	{
		using (Play game = new Play("01_Main"))
		{
			// The score is set in the live status data and written by the quit, so the value after
			// the restart comes from disk. Here 12345 is shown with grouping as "12,345".
			game.Run("set XmlSaveLoad XmlSaveLoad Status_Data.GameHighScore 12345", "quit");
			game.Restart("01_Main");
			Assert.Equal("12,345", game.Run("label \"UI Root/Top/TopScore/DynamicLabel\""));
			Assert.Equal("No saved voyage.", game.Run("label \"" + Tray + "NormalTray/ContinueGame/Frame/MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_01\""));
			// Continue stays grey when the normal save holds no ships, and clicking it below
			// leaves the game in 01_Main.
			Assert.Equal("RGBA(0.392, 0.392, 0.392, 1.000)", game.Run("get \"" + Tray + "NormalTray/ContinueGame\" UISprite color"));
			Assert.Equal("True", game.Run("get \"UI Root/BGM\" AudioSource isPlaying"));
			Assert.Contains("DifficultPanel (inactive)", game.Run("show \"UI Root\""));
			game.Run("click \"UI Root\" ContinueGame", "wait 1");
			Assert.Equal("01_Main", game.Scene);
		}
	}

	[Theory]
	[InlineData("NewGame", "Easy", "0.5", "ChapterSelect")]
	[InlineData("FirstGame", "Original", "1", "OpeningSec")]
	public void NewGameWritesAFreshSaveAndLoadsTheNextScene(string button, string difficulty, string factor, string scene)
	{
		using (Play game = new Play("01_Main"))
		{
			// Three steps are needed before a game starts: the mode button, the confirm panel and
			// then the difficulty panel. The difficulty chosen there is stored as a factor, with
			// Easy as 0.5 and Original as 1.
			game.Run(Click("GameStart", "Bottom/ModeTray/NormalTray/" + button), Click("DifficultSetting", "ConfirmPanel/Confirm"),
				Click("NewGameData", "DifficultPanel/" + difficulty));
			Assert.NotEqual("", game.Run("label \"UI Root/Panel/TooltipLabel\""));
			game.Run("wait 1");
			Assert.Equal(scene, game.Scene);
			Assert.Equal("1", game.Run("get XmlSaveLoad XmlSaveLoad Game_Data.CurrentLevel"));
			// A fresh game holds 2 ships and 3 units, and starts at level 1.
			Assert.Equal("2 3", game.Run("get XmlSaveLoad XmlSaveLoad Game_Data.ShipInfo.Count") + " " + game.Run("get XmlSaveLoad XmlSaveLoad Game_Data.UnitInfo.Count"));
			Assert.Contains("<DifficultFactor>" + factor + "</DifficultFactor>", Save(game, "GameSaveData.xml"));
		}
	}

	[Fact]
	public void ContinueAfterARestartShowsTheVoyageAndLoadsChapterSelect()
	{
		using (Play game = new Play("01_Main"))
		{
			game.Run(Click("GameStart", "Bottom/ModeTray/NormalTray/NewGame"), Click("DifficultSetting", "ConfirmPanel/Confirm"),
				Click("NewGameData", "DifficultPanel/Easy"), "wait 1", "quit");
			game.Restart("01_Main");
			// After a restart, Continue describes the saved voyage by its sector and the distance
			// left. Only the fixed start of the text is checked, because the last-played time
			// changes from run to run.
			Assert.StartsWith("Sector 1, 300 parsecs to go\nLast played 20", game.Run("label \"" + Tray + "NormalTray/ContinueGame/Frame/MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_02\""));
			game.Run("click \"UI Root\" ContinueGame", "wait 1");
			Assert.Equal("ChapterSelect", game.Scene);
		}
	}

	[Fact]
	public void NewEndlessRunDropsTheEndlessSaveAndLoadsTheBridge()
	{
		using (Play game = new Play("01_Main"))
		{
			game.Run(Click("InfinityMode", "Bottom/ModeTray/NormalTray/InfinityMode"));
			Assert.Equal("No saved voyage.", game.Run("label \"" + Tray + "InfinityTray/InfinityContinueGame/Frame/MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_01\""));
			// Just opening the endless tray leaves an endless save file on disk, although no
			// endless run exists yet. Starting a new run deletes that file.
			Assert.True(File.Exists(Path.Combine(game.SaveDir, "Infinite_GameSaveData.xml")));
			game.Run(Click("GameStart", "Bottom/ModeTray/InfinityTray/InfinityNewGame"), Click("DifficultSetting", "ConfirmPanel/Confirm"), "wait 1");
			Assert.Equal("04_Bridge", game.Scene);
			// A new endless run raises both flags, and it skips the difficulty panel.
			Assert.Equal("True True", game.Run("get XmlSaveLoad XmlSaveLoad InfinityModeCheck") + " " + game.Run("get XmlSaveLoad XmlSaveLoad InfiSettingCheck"));
			Assert.False(File.Exists(Path.Combine(game.SaveDir, "Infinite_GameSaveData.xml")));
		}
	}

	[Fact]
	public void ContinueEndlessLoadsTheBridgeAndSavesToTheEndlessFile()
	{
		using (Play game = new Play("01_Main"))
		{
			// An endless run set up with the first unit and the first ship, then left.
			string units = "Root UI 80 InfinityUnitSelectUI/", ships = "Root UI 80 InfinityShipSelectUI/";
			// An endless run needs research, unit choice and ship choice before it has a fleet.
			// Here it takes the first slot of each list and then quits to write the endless save.
			game.Run(Click("InfinityMode", "Bottom/ModeTray/NormalTray/InfinityMode"), Click("GameStart", "Bottom/ModeTray/InfinityTray/InfinityNewGame"),
				Click("DifficultSetting", "ConfirmPanel/Confirm"), "wait 1", "click \"UI Root\" InfinityResearchEnd",
				Click("InfinityUnitSelect", units + "Scroll View/00_Slot/Button"), Click("InfinityUnitSelectEnd", units + "Button"),
				Click("InfinityShipSelect", ships + "Scroll View/00_Slot/Button"), Click("InfinityShipSelectEnd", ships + "Button"), "quit");
			game.Restart("01_Main");
			// The endless tray has to be opened again after the restart before its continue text
			// is filled.
			game.Run(Click("InfinityMode", "Bottom/ModeTray/NormalTray/InfinityMode"));
			Assert.StartsWith("Continue the endless run.\nLast played", game.Run("label \"" + Tray + "InfinityTray/InfinityContinueGame/Frame/MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_03\""));
			game.Run("click \"UI Root\" ContinueInfinityModeGame", "wait 1");
			Assert.Equal("04_Bridge", game.Scene);
			Assert.Equal("10101", game.Run("get XmlSaveLoad XmlSaveLoad Game_Data.ShipInfo[0].ShipIndex"));
			game.Run("quit");
			// Saving after the endless continue writes the fleet only to the endless file and
			// leaves the normal save without ships.
			Assert.Contains("<ShipIndex>10101</ShipIndex>", Save(game, "Infinite_GameSaveData.xml"));
			Assert.DoesNotContain("<ShipIndex>", Save(game, "GameSaveData.xml"));
		}
	}

	[Fact]
	public void EndlessResetDeletesTheEndlessSaveAndResetsTheAccount()
	{
		using (Play game = new Play("01_Main"))
		{
			File.WriteAllText(Path.Combine(game.SaveDir, "Infinite_GameSaveData.xml"), EndlessSave);
			game.Run(Click("InfinityMode", "Bottom/ModeTray/NormalTray/InfinityMode"), "click \"UI Root\" InfinityDataReset");
			Assert.False(File.Exists(Path.Combine(game.SaveDir, "Infinite_GameSaveData.xml")));
			Assert.Equal("No saved voyage.", game.Run("label \"" + Tray + "InfinityTray/InfinityContinueGame/Frame/MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_01\""));
			// Resetting the endless data also puts the account value back to 1000, and continuing
			// afterwards stays in the menu.
			Assert.Equal("1000", game.Run("get XmlSaveLoad XmlSaveLoad Status_Data.InfinityCost"));
			game.Run("click \"UI Root\" ContinueInfinityModeGame", "wait 1");
			Assert.Equal("01_Main", game.Scene);
		}
	}

	// With no normal save on disk (a pause without ships removes it), leaving the endless tray must
	// not write the endless fleet into the normal save.
	[Fact]
	public void LeavingTheEndlessTrayReloadsTheNormalSave()
	{
		using (Play game = new Play("01_Main"))
		{
			File.WriteAllText(Path.Combine(game.SaveDir, "Infinite_GameSaveData.xml"), EndlessSave);
			// Pausing with no ships in the normal data removes GameSaveData.xml, as the assert
			// below confirms.
			game.Run("pause");
			Assert.False(File.Exists(Path.Combine(game.SaveDir, "GameSaveData.xml")));
			// The InfinityMode function toggles the mode: sent from the normal tray it enters
			// endless mode, and sent from the endless tray's Back button it leaves.
			game.Run(Click("InfinityMode", "Bottom/ModeTray/NormalTray/InfinityMode"), Click("InfinityMode", "Bottom/ModeTray/InfinityTray/Back"));
			Assert.Equal("False", game.Run("get XmlSaveLoad XmlSaveLoad InfinityModeCheck"));
			// The normal save is rewritten on leaving, without the ships from the endless file.
			Assert.DoesNotContain("<ShipIndex>", Save(game, "GameSaveData.xml"));
			game.Run("click \"UI Root\" ContinueGame", "wait 1");
			Assert.Equal("01_Main", game.Scene);
		}
	}

	[Fact]
	public void TheCreditsPanelStartsClosedUntilCreatorButtonOpensIt()
	{
		using (Play game = new Play("01_Main"))
		{
			Assert.Contains("CreatorPanel (inactive)", game.Run("show \"UI Root/CreatorPanel\""));
			Assert.DoesNotContain("inactive", game.Run(Click("CreatorButton", "Creator"), "show \"UI Root/CreatorPanel\""));
		}
	}

	[Fact]
	public void EscapeClosesTheTopmostWindowThenTogglesTheExitWindow()
	{
		using (Play game = new Play("01_Main"))
		{
			// Windows are stacked in order: how-to, confirm, credits, then options. Each Escape
			// closes the one opened last. Once no window is open, Escape opens the exit window,
			// and the next Escape closes it again.
			game.Run(Click("GameStart", "Bottom/ModeTray/NormalTray/NewGame"), "click \"UI Root\" HowToPlay", "key Escape");
			Assert.Contains("ConfirmPanel (inactive)", game.Run("show \"UI Root/ConfirmPanel\""));
			game.Run(Click("CreatorButton", "Creator"), "key Escape");
			Assert.Contains("CreatorPanel (inactive)", game.Run("show \"UI Root/CreatorPanel\""));
			game.Run("click \"UI Root\" Option", "key Escape");
			Assert.Contains("Option (inactive)", game.Run("show \"UI Root/Option\""));
			game.Run("key Escape");
			Assert.Contains("HowPanel (inactive)", game.Run("show \"UI Root/HowPanel\""));
			game.Run("key Escape");
			Assert.DoesNotContain("inactive", game.Run("show \"UI Root/EXITGamePanel\""));
			game.Run("key Escape");
			Assert.Contains("EXITGamePanel (inactive)", game.Run("show \"UI Root/EXITGamePanel\""));
		}
	}

	[Fact]
	public void ExitWindowCancelClosesAndConfirmQuitsWithTheSaves()
	{
		using (Play game = new Play("01_Main"))
		{
			game.Run(Click("GameExit", "Exit"), Click("GameExit", "EXITGamePanel/Frame/Cancel"));
			Assert.Contains("EXITGamePanel (inactive)", game.Run("show \"UI Root/EXITGamePanel\""));
			// The win count is changed only in memory just before Confirm, so finding 7 in
			// GameStatus.xml shows that confirming the exit writes the status save before
			// quitting.
			game.Run(Click("GameExit", "Exit"), "set XmlSaveLoad XmlSaveLoad Status_Data.GameWinCount 7", Click("GameExit", "EXITGamePanel/Frame/Confirm"));
			Assert.True(UnityEngine.EngineHost.QuitRequested);
			Assert.Contains("<GameWinCount>7</GameWinCount>", Save(game, "GameStatus.xml"));
		}
	}

	[Fact]
	public void OtherSendersCloseTheNewGameWindowsWithoutStarting()
	{
		using (Play game = new Play("01_Main"))
		{
			// Cancel on the confirm panel and Back on the difficulty panel both close the windows.
			// No game data is made, and the scene stays 01_Main even after a wait.
			game.Run(Click("GameStart", "Bottom/ModeTray/NormalTray/NewGame"), Click("DifficultSetting", "ConfirmPanel/Frame/Cancel"));
			Assert.Contains("DifficultPanel (inactive)", game.Run("show \"UI Root/DifficultPanel\""));
			game.Run(Click("GameStart", "Bottom/ModeTray/NormalTray/NewGame"), Click("DifficultSetting", "ConfirmPanel/Confirm"),
				Click("NewGameData", "DifficultPanel/Frame/Back"), "wait 1");
			Assert.Contains("DifficultPanel (inactive)", game.Run("show \"UI Root/DifficultPanel\""));
			Assert.Equal("0", game.Run("get XmlSaveLoad XmlSaveLoad Game_Data.ShipInfo.Count"));
			Assert.Equal("01_Main", game.Scene);
		}
	}
}
