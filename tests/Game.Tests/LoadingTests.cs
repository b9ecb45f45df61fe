/*
 * Tests the loading scene that a resumed game passes through. Each test makes a new-game save
 * through the main menu, quits, and restarts in the loading scene on the same save folder. The
 * mission number in the shared save data then decides which scene the loading scene opens, and
 * restarting with different seeds changes which tooltip text it shows.
 */
using System.Collections.Generic;
using Xunit;

public class LoadingTests
{
	// A new game from the menu (whose option panel chooses the language), then a quit: the next
	// start resumes through the loading scene.
	static Play AfterTheMenu()
	{
		Play game = new Play("01_Main");
		game.Run("click \"UI Root\" GameStart \"UI Root/Bottom/ModeTray/NormalTray/NewGame\"", "click \"UI Root\" DifficultSetting \"UI Root/ConfirmPanel/Confirm\"",
			"click \"UI Root\" NewGameData \"UI Root/DifficultPanel/Easy\"", "quit");
		// Restart keeps SaveDir, so the loading scene reads the save that the menu clicks and the
		// quit wrote.
		game.Restart("03_ClearLoadScene");
		return game;
	}

	[Fact]
	public void LoadingShowsATipThenLoadsTheBridgeForAnEmptyMission()
	{
		using (Play game = AfterTheMenu())
		{
			Assert.Equal("Tip", game.Run("label LoadingUI/Label"));
			Assert.NotEqual("", game.Run("label LoadingUI/TooltipLabel"));
			game.Run("wait 1");
			Assert.Equal("04_Bridge", game.Scene);
		}
	}

	[Theory]
	[InlineData(null, "01_Main")]
	[InlineData("2010110101", "02_InShip")]
	[InlineData("0000000000", "10005101N")]
	[InlineData("1111111111", "02_InShip Tutorial")]
	[InlineData("2222222222", "04_Bridge Tutorial")]
	[InlineData("999_GrayEnding", "999_GrayEnding")]
	[InlineData("11005112", "11005112")]
	public void MissionNumberPicksTheScene(string mission, string scene)
	{
		using (Play game = AfterTheMenu())
		{
			// Set after the boot but before the wait, so the test relies on the number being read
			// during the wait. A null number leads back to the main menu.
			XmlSaveLoad.Game_Data.InShipMissionNumber = mission;
			game.Run("wait 1");
			Assert.Equal(scene, game.Scene);
		}
	}

	[Fact]
	public void EveryTipCanBeShown()
	{
		HashSet<string> tips = new HashSet<string>();
		using (Play game = AfterTheMenu())
			for (int seed = 1; seed < 40 && tips.Count < 5; seed++)
			{
				game.Restart("03_ClearLoadScene", seed);
				tips.Add(game.Run("label LoadingUI/TooltipLabel"));
			}
		Assert.Equal(5, tips.Count);
	}
}
