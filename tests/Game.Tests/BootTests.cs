using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootOnAnEmptySaveFolderWritesBothSavesAndShowsTheVersion()
	{
		using (Play game = new Play("01_Main"))
		{
			Assert.True(File.Exists(Path.Combine(game.SaveDir, "GameStatus.xml")));
			Assert.True(File.Exists(Path.Combine(game.SaveDir, "GameSaveData.xml")));
			Assert.Equal("Version - 1.0.0", game.Run("label \"UI Root/MAIN_OTHER_TEXT_11\""));
		}
	}

	// Going to the background saves the game (the system may end the app there); coming back
	// clears the pause mark in memory, so a later save is not taken for a pause save.
	[Fact]
	public void GoingToTheBackgroundSavesTheGameAndComingBackClearsThePauseMark()
	{
		using (Play game = new Play("01_Main"))
		{
			game.Run("click \"UI Root\" GameStart \"UI Root/Bottom/ModeTray/NormalTray/NewGame\"", "click \"UI Root\" DifficultSetting \"UI Root/ConfirmPanel/Confirm\"",
				"click \"UI Root\" NewGameData \"UI Root/DifficultPanel/Easy\"", "set XmlSaveLoad XmlSaveLoad Game_Data.Gold 777");
			EngineHost.Broadcast("OnApplicationPause", true);
			string save = File.ReadAllText(Path.Combine(game.SaveDir, "GameSaveData.xml"));
			Assert.Contains("<Gold>777</Gold>", save);
			Assert.Contains("<AppPauseCheck>true</AppPauseCheck>", save);
			EngineHost.Broadcast("OnApplicationPause", false);
			Assert.Equal("False", game.Run("get XmlSaveLoad XmlSaveLoad Game_Data.AppPauseCheck"));
		}
	}
}
