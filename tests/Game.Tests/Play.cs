// Runs the game the way the host does: boot on a fresh save folder, then typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	public readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly List<Exception> errors = new List<Exception>();

	public Play(string scene, int seed = 1) { Restart(scene, seed); }

	/// <summary>Starts the game again (as after a quit) on the same save folder.</summary>
	public void Restart(string scene, int seed = 1)
	{
		errors.AddRange(EngineHost.Errors);
		XmlSaveLoad.InfinityModeCheck = false;
		XmlSaveLoad.InfiSettingCheck = false;
		XmlSaveLoad.GameEndCheck = false;
		GameHost.Out = output;
		output.GetStringBuilder().Clear();
		GameHost.Boot(SaveDir, seed, scene);
	}

	/// <summary>Runs the command lines and returns what they printed.</summary>
	public string Run(params string[] lines)
	{
		output.GetStringBuilder().Clear();
		foreach (string line in lines) GameHost.Execute(line);
		return output.ToString().Trim();
	}

	public string Scene { get { return EngineHost.ActiveScene; } }

	// A script that threw during the test fails it.
	public void Dispose()
	{
		errors.AddRange(EngineHost.Errors);
		EngineHost.Reset();
		Directory.Delete(SaveDir, true);
		Assert.True(errors.Count == 0, string.Join("\n", errors));
	}
}
