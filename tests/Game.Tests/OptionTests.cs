/*
 * Drives the main menu's option panel through the Play harness: each test opens the panel from
 * 01_Main, runs click, slider and get commands against scene paths, and checks the Status_Data
 * fields, the screen size, the BGM volume or the saved GameStatus.xml. WithText points
 * Resources.Root at a temporary copy of the data tables with chosen English texts, so a test runs
 * against changed strings.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class OptionTests
{
	/// <summary>
	/// Path prefix of the option panel's frames, shared by the checkbox, slider and flag paths
	/// below.
	/// </summary>
	const string Frame = "UI Root/Option/GameObject/";

	/// <summary>
	/// Returns the game undisposed; each caller owns it through its using block.
	/// </summary>
	static Play OpenOptions()
	{
		Play game = new Play("01_Main");
		game.Run("click \"UI Root\" Option");
		return game;
	}

	static string Status(string field, Play game) { return game.Run("get XmlSaveLoad XmlSaveLoad Status_Data." + field); }

	[Fact]
	public void GraphicLevelsTickTheirBoxAndCapTheResolution()
	{
		using (Play game = OpenOptions())
		{
			// HighCheck stores graphic level 2 and caps the screen at 1600x900; LowCheck stores 0
			// and 1280x720. Only the ticked box shows its Check child.
			game.Run("click \"UI Root/Option\" GraphicOption \"" + Frame + "GraphicFrame/HighCheck\"");
			Assert.Equal("2", Status("GraphicLevel", game));
			Assert.Equal("1600x900", Screen.width + "x" + Screen.height);
			game.Run("click \"UI Root/Option\" GraphicOption \"" + Frame + "GraphicFrame/LowCheck\"");
			Assert.Equal("0", Status("GraphicLevel", game));
			Assert.Equal("1280x720", Screen.width + "x" + Screen.height);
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
			// The music slider's 0.456 is stored as 0.46, and the BGM AudioSource takes the same
			// volume. Sensitivity 0.2 is kept as it is, and an effect volume of 0 is stored as
			// "0".
			Assert.Equal(0.46f, float.Parse(Status("MusicVolume", game)), 3);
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
			// "wait 1" lets the menu reload in Russian before the label is read. "quit" then
			// writes GameStatus.xml, which must hold the Rus language.
			game.Run("click \"UI Root/Option\" LangueOption \"" + Frame + "Flag_RU/Background\"", "wait 1");
			Assert.Equal("Версия - 1.0.0", game.Run("label \"UI Root/MAIN_OTHER_TEXT_11\""));
			Assert.Equal("True", game.Run("get \"" + Frame + "Flag_RU/Background/Check\" Transform gameObject.activeSelf"));
			game.Run("quit");
			Assert.Contains("<GameLanguage>Rus</GameLanguage>", File.ReadAllText(Path.Combine(game.SaveDir, "GameStatus.xml")));
		}
	}

	[Fact]
	public void TheCommandRightAfterTheLanguageReloadFindsTheMenuStarted()
	{
		using (Play game = OpenOptions())
		{
			// No wait follows this click. The label read next, and the HowToPlay click after it,
			// must both find the menu already restarted.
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
			// Confirm hides the panel. MainScene hides it too and saves the slider's 0.5 to
			// GameStatus.xml. GameExit only raises EngineHost.QuitRequested.
			game.Run("click \"UI Root/Option\" Confirm");
			Assert.Contains("Option (inactive)", game.Run("show \"UI Root/Option\""));
			game.Run("click \"UI Root\" Option", "slider \"" + Frame + "MusicFrame/ProgressBar\" 0.5", "click \"UI Root/Option\" MainScene");
			Assert.Contains("Option (inactive)", game.Run("show \"UI Root/Option\""));
			Assert.Contains("<MusicVolume>0.5</MusicVolume>", File.ReadAllText(Path.Combine(game.SaveDir, "GameStatus.xml")));
			game.Run("click \"UI Root\" Option", "click \"UI Root/Option\" GameExit");
			Assert.True(EngineHost.QuitRequested);
		}
	}

	// The string tables copied with an English text changed, for the time of one test.
	static void WithText(Action body, params string[] fileKeyText)
	{
		string root = Resources.Root, copy = Path.Combine(Path.GetTempPath(), "game-tables-" + Guid.NewGuid().ToString("N"));
		foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(copy, Path.GetRelativePath(root, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target);
		}
		// fileKeyText is read in threes: the table's file name, the row text to match, and the new
		// English text. Each row whose text equals the key gets that Eng attribute.
		for (int i = 0; i < fileKeyText.Length; i += 3)
		{
			string table = Path.Combine(copy, "XML/Text/" + fileKeyText[i] + ".xml");
			XmlDocument doc = new XmlDocument();
			doc.Load(table);
			foreach (XmlElement row in doc.DocumentElement.ChildNodes)
				if (row.InnerText == fileKeyText[i + 1]) row.SetAttribute("Eng", fileKeyText[i + 2]);
			doc.Save(table);
		}
		// Loads go to the copy until finally restores the real folder and deletes the copy, even
		// if the body throws.
		Resources.Root = copy;
		try { body(); }
		finally { Resources.Root = root; Directory.Delete(copy, true); }
	}

	// A '%' with no two-letter code after it stays as it is, in the menu, on the Bridge and in
	// StringConvert.
	[Fact]
	public void ATextEndingInAPercentSignShowsItInEveryScene()
	{
		WithText(() =>
		{
			using (Play game = new Play("01_Main"))
			{
				// The texts end in "0%.", "100%", "5%" and a bare "%", and each must show
				// unchanged. Restart goes to 04_Bridge after a new game has been made, so the
				// Bridge label can be checked.
				Assert.Equal("Saved 0%.", game.Run("label \"UI Root/Bottom/ModeTray/NormalTray/ContinueGame/Frame/MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_01\""));
				Assert.Equal("Done 100%", XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge", "BRIDGE_RESEARCH_BUTTON_COMPLETE"));
				Assert.Equal("Mission 5%", XmlSaveLoad.XmlScript.StringConvert("INSHIP_UI_TEXT_01"));
				game.Run("click \"UI Root\" GameStart \"UI Root/Bottom/ModeTray/NormalTray/NewGame\"", "click \"UI Root\" DifficultSetting \"UI Root/ConfirmPanel/Confirm\"",
					"click \"UI Root\" NewGameData \"UI Root/DifficultPanel/Easy\"");
				game.Restart("04_Bridge");
				Assert.Equal("Remaining %", game.Run("label \"UI Root/Root UI 00 BridgeUI/TopLine/BRIDGE_TEXT_CURRENTCOUNT_01\""));
			}
		}, "Resource_String_Main", "MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_01", "Saved 0%.", "Resource_String_Bridge", "BRIDGE_RESEARCH_BUTTON_COMPLETE", "Done 100%",
			"Resource_String_Bridge", "BRIDGE_TEXT_CURRENTCOUNT_01", "Remaining %", "Resource_String_Game", "INSHIP_UI_TEXT_01", "Mission 5%");
	}
}
