// The scene builders: each creates what a scene file would hold of the scripts' objects, in the
// order of the game's script execution, and sets the inspector values the scripts read.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>
	{
		{ "01_Main", MainMenu },
		{ "03_ClearLoadScene", Loading },
	};

	public static bool Build(string name)
	{
		if (!builders.TryGetValue(name, out System.Action build)) return false;
		build();
		Debug.Log("Scene " + name + " loaded");
		return true;
	}

	static GameObject Child(GameObject parent, string path) { return parent.transform.FindChild(path).gameObject; }

	// The option window every scene holds under its UI root; the sliders report to Slider_Change.
	static OptionMng Option(GameObject uiRoot)
	{
		OptionMng option = Child(uiRoot, "Option").AddComponent<OptionMng>();
		foreach (string frame in new[] { "SensitiveFrame", "MusicFrame", "EffectSoundFrame" })
			Child(uiRoot, "Option/GameObject/" + frame + "/ProgressBar").GetComponent<UISlider>().onChange.Add(new EventDelegate(option.Slider_Change));
		return option;
	}

	static void MainMenu()
	{
		GameObject root = new GameObject("UI Root");
		Option(root);
		Child(root, "HowPanel").AddComponent<HowToPlayScript>();
		Child(root, "BGM").AddComponent<AudioSource>();
		root.AddComponent<Main_Button_Manager>();
	}

	static void Loading()
	{
		GameObject manager = new GameObject("Scene_LoadManager");
		GameObject ui = new GameObject("LoadingUI");
		new GameObject("Label").AddComponent<UILabel>().transform.parent = ui.transform;
		new GameObject("TooltipLabel").AddComponent<UILabel>().transform.parent = ui.transform;
		manager.AddComponent<Scene_LoadManager>().LoadingUI = ui;
	}
}
