/*
 * Adds single scripts to bare objects in the main scene, changes their fields with typed commands,
 * and checks what they do over simulated waits: removing an object, fading a text, running
 * particles while the game is paused, changing a texture, and switching scenes.
 */
using Xunit;

public class SmallScriptTests
{
	[Fact]
	public void ParticleDestroyRemovesItsObjectAfterItsTime()
	{
		using (Play game = new Play("01_Main"))
		{
			// With Destroy_Time at 2, the object still exists at 1.9 s. At 2.1 s it is gone, and
			// show prints an error that starts with "cannot".
			game.Run("add Spark Particle_Destroy", "set Spark Particle_Destroy Destroy_Time 2", "wait 1.9");
			Assert.Equal("Spark", game.Run("show Spark"));
			Assert.StartsWith("cannot", game.Run("wait 0.2", "show Spark"));
		}
	}

	[Fact]
	public void TextAlphaChangeFadesOutAndInOverChangeTime()
	{
		using (Play game = new Play("01_Main"))
		{
			// The fields are set after a short wait, so they apply to components that are already
			// running. AlphaStatus 0 fades out over ChangeTime: after 1 s of 2 s, alpha is 0.5.
			game.Run("add Fade TextMesh", "add Fade MeshRenderer", "add Fade TextAlphaChange", "wait 0.1",
				"set Fade TextAlphaChange ChangeTime 2", "set Fade TextAlphaChange AlphaStatus 0", "wait 1");
			Assert.Equal("RGBA(1.000, 1.000, 1.000, 0.500)", game.Run("get Fade TextMesh color"));
			// AlphaStatus 1 fades back in, and once full alpha is reached the script sets
			// AlphaStatus to -1.
			game.Run("wait 1.1", "set Fade TextAlphaChange AlphaStatus 1", "wait 2.1");
			Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", game.Run("get Fade TextMesh color"));
			Assert.Equal("-1", game.Run("get Fade TextAlphaChange AlphaStatus"));
		}
	}

	[Fact]
	public void ParticaleAnimatorRunsTheParticlesWhileTheGameIsPaused()
	{
		using (Play game = new Play("01_Main"))
		{
			game.Run("add Smoke ParticleSystem", "add Smoke ParticaleAnimator", "wait 0.1");
			// With the time scale at 0, a 1 s wait should still move the particle time forward by
			// about 1 s.
			UnityEngine.Time.timeScale = 0f;
			float before = float.Parse(game.Run("get Smoke ParticleSystem time"));
			game.Run("wait 1");
			Assert.InRange(float.Parse(game.Run("get Smoke ParticleSystem time")) - before, 0.95f, 1.05f);
		}
	}

	[Fact]
	public void TextureAnimSwapsTheTextureAfterThreeToSixSeconds()
	{
		using (Play game = new Play("01_Main"))
		{
			game.Run("add Sign MeshRenderer", "add Sign textureAnim", "set Sign textureAnim phases a,b,c", "wait 2.9");
			// No texture is set before 2.9 s, and by 6.1 s one of the listed phase names is in
			// place.
			Assert.Equal("null", game.Run("get Sign MeshRenderer material.mainTexture"));
			game.Run("wait 3.2");
			Assert.Contains(game.Run("get Sign MeshRenderer material.mainTexture.name"), new[] { "a", "b", "c" });
		}
	}

	[Fact]
	public void TestMainSceneLoadsTheBattleScenesAndQuits()
	{
		using (Play game = new Play("01_Main"))
		{
			// The script is added again before each click because every click loads a new scene.
			game.Run("add Test testMainScene", "click Test Inship", "wait 0.1");
			Assert.Equal("02_InShip", game.Scene);
			game.Run("add Test testMainScene", "click Test Ingame", "wait 0.1");
			Assert.Equal("11005112", game.Scene);
			game.Run("add Test testMainScene", "click Test Exit");
			Assert.True(UnityEngine.EngineHost.QuitRequested);
		}
	}
}
