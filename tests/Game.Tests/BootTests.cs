using System.IO;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootOnAnEmptySaveFolderWritesBothSavesAndShowsTheVersion()
	{
		// Both saves must exist right after boot, before any command runs.
		using (Play game = new Play("01_Main"))
		{
			Assert.True(File.Exists(Path.Combine(game.SaveDir, "GameStatus.xml")));
			Assert.True(File.Exists(Path.Combine(game.SaveDir, "GameSaveData.xml")));
			Assert.Equal("Version - 1.0.0", game.Run("label \"UI Root/MAIN_OTHER_TEXT_11\""));
		}
	}
}
