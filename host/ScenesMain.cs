// Scene builders of the main menu (01_Main) and the loading scene (03_ClearLoadScene).
using UnityEngine;

public static partial class Scenes
{
	static bool MainMenu()
	{
		GameObject root = new GameObject("UI Root");
		Option(root);
		Child(root, "HowPanel").AddComponent<HowToPlayScript>();
		Child(root, "BGM").AddComponent<AudioSource>();
		// The description labels the menu renames to text keys; the loading and credits panels open on a tap.
		foreach (string button in new[] { "NormalTray/NewGame", "NormalTray/ContinueGame", "InfinityTray/InfinityNewGame", "InfinityTray/InfinityContinueGame" })
			Child(root, "Bottom/ModeTray/" + button + "/Frame/DynamicLabel").AddComponent<UILabel>();
		Child(root, "Panel").SetActive(false);
		Child(root, "CreatorPanel").SetActive(false);
		root.AddComponent<Main_Button_Manager>();
		return true;
	}

	static bool Loading()
	{
		GameObject manager = new GameObject("Scene_LoadManager");
		GameObject ui = new GameObject("LoadingUI");
		new GameObject("Label").AddComponent<UILabel>().transform.parent = ui.transform;
		new GameObject("TooltipLabel").AddComponent<UILabel>().transform.parent = ui.transform;
		manager.AddComponent<Scene_LoadManager>().LoadingUI = ui;
		return true;
	}
}
