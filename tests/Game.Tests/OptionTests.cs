using System.IO;
using UnityEngine;
using Xunit;

public class OptionTests
{
	/// <summary>
	/// Every option control sits under this prefix in the option panel.
	/// </summary>
	const string Frame = "UI Root/Option/GameObject/";

	/// <summary>
	/// Starts the main scene with the option panel open; the caller disposes the returned game.
	/// </summary>
	static Play OpenOptions()
	{
		Play game = new Play("01_Main");
		game.Run("click \"UI Root\" Option");
		return game;
	}

	/// <summary>
	/// Reads one field of the saved status, as text.
	/// </summary>
	static string Status(string field, Play game) { return game.Run("get XmlSaveLoad XmlSaveLoad Status_Data." + field); }

	[Fact]
	public void GraphicLevelsTickTheirBoxAndCapTheResolution()
	{
		using (Play game = OpenOptions())
		{
			game.Run("click \"UI Root/Option\" GraphicOption \"" + Frame + "GraphicFrame/HighCheck\"");
			Assert.Equal("2", Status("GraphicLevel", game));
			// The high level caps the screen at 1600x900 and the low level at 1280x720.
			Assert.Equal("1600x900", Screen.width + "x" + Screen.height);
			game.Run("click \"UI Root/Option\" GraphicOption \"" + Frame + "GraphicFrame/LowCheck\"");
			Assert.Equal("0", Status("GraphicLevel", game));
			Assert.Equal("1280x720", Screen.width + "x" + Screen.height);
			// Only the chosen level's box is ticked: "True False" means Low is ticked and High is
			// not.
			Assert.Equal("True False", game.Run("get \"" + Frame + "GraphicFrame/LowCheck/Check\" Transform gameObject.activeSelf") + " "
				+ game.Run("get \"" + Frame + "GraphicFrame/HighCheck/Check\" Transform gameObject.activeSelf"));
		}
	}

	[Fact]
	public void SlidersStoreRoundedLevelsAndSetTheMusicVolume()
	{
		using (Play game = OpenOptions())
		{
			game.Run("slider \"" + Frame + "MusicFrame/ProgressBar\" 0.456", "slider \"" + Frame + "SensitiveFrame/ProgressBar\" 0.2", "slider \"" + Frame + "EffectSoundFrame/ProgressBar\" 0");
			// The slider stores 0.456 rounded to two places, 0.46, compared to 3 decimals.
			Assert.Equal(0.46f, float.Parse(Status("MusicVolume", game)), 3);
			// The BGM source plays at the same rounded volume.
			Assert.Equal(0.46f, float.Parse(game.Run("get \"UI Root/BGM\" AudioSource volume")), 3);
			Assert.Equal(0.2f, float.Parse(Status("SensitiveLevel", game)), 3);
			Assert.Equal("0", Status("EffectSoundVolume", game));
		}
	}

	[Fact]
	public void LanguageFlagReloadsTheMenuInThatLanguageAndIsSaved()
	{
		using (Play game = OpenOptions())
		{
			// The wait lets the menu reload before its label is read.
			game.Run("click \"UI Root/Option\" LangueOption \"" + Frame + "Flag_RU/Background\"", "wait 1");
			Assert.Equal("Версия - 1.0.0", game.Run("label \"UI Root/MAIN_OTHER_TEXT_11\""));
			Assert.Equal("True", game.Run("get \"" + Frame + "Flag_RU/Background/Check\" Transform gameObject.activeSelf"));
			// The language is read from the file after quit, so it is the saved value that is
			// checked.
			game.Run("quit");
			Assert.Contains("<GameLanguage>Rus</GameLanguage>", File.ReadAllText(Path.Combine(game.SaveDir, "GameStatus.xml")));
		}
	}

	[Fact]
	public void TheCommandRightAfterTheLanguageReloadFindsTheMenuStarted()
	{
		using (Play game = OpenOptions())
		{
			// No wait here: the reload must be done before the next command runs.
			game.Run("click \"UI Root/Option\" LangueOption \"" + Frame + "Flag_RU/Background\"");
			Assert.Equal("Версия - 1.0.0", game.Run("label \"UI Root/MAIN_OTHER_TEXT_11\""));
			Assert.DoesNotContain("HowPanel (inactive)", game.Run("click \"UI Root\" HowToPlay", "wait 1", "show \"UI Root/HowPanel\""));
		}
	}

	[Fact]
	public void ConfirmAndMainMenuCloseThePanelAndTutorialOpensTheGuide()
	{
		using (Play game = OpenOptions())
		{
			game.Run("click \"UI Root/Option\" Tutorial");
			Assert.DoesNotContain("HowPanel (inactive)", game.Run("show \"UI Root/Option/HowPanel\""));
			game.Run("click \"UI Root/Option\" Confirm");
			Assert.Contains("Option (inactive)", game.Run("show \"UI Root/Option\""));
			// MainScene writes the 0.5 volume to GameStatus.xml without a quit.
			game.Run("click \"UI Root\" Option", "slider \"" + Frame + "MusicFrame/ProgressBar\" 0.5", "click \"UI Root/Option\" MainScene");
			Assert.Contains("Option (inactive)", game.Run("show \"UI Root/Option\""));
			Assert.Contains("<MusicVolume>0.5</MusicVolume>", File.ReadAllText(Path.Combine(game.SaveDir, "GameStatus.xml")));
			game.Run("click \"UI Root\" Option", "click \"UI Root/Option\" GameExit");
			// GameExit only asks the host to quit, so the flag is checked rather than the process.
			Assert.True(EngineHost.QuitRequested);
		}
	}
}
