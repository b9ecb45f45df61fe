// The scene builders: each creates what a scene file would hold of the scripts' objects, in the
// order of the game's script execution, and sets the inspector values the scripts read.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Builds the named scene; false when the scene's scripts are not in this build.</summary>
	public static bool Build(string name)
	{
		bool built;
		switch (name)
		{
			case "01_Main": built = MainMenu(); break;
			case "03_ClearLoadScene": built = Loading(); break;
			case "04_Bridge":
			case "04_Bridge Tutorial": built = Bridge(); break;
			case "02_InShip": built = InShip(); break;
			default: built = name.Length > 0 && name[0] == '1' && Squad(name); break;
		}
		if (built) Debug.Log("Scene " + name + " loaded");
		return built;
	}

	static GameObject Child(GameObject parent, string path) { return parent.transform.FindChild(path).gameObject; }

	// The option window every scene holds under its UI root (its graphic check marks off until Awake
	// ticks the saved one); the sliders report to Slider_Change.
	static OptionMng Option(GameObject uiRoot)
	{
		foreach (string check in new[] { "LowCheck", "MiddleCheck", "HighCheck" })
			Child(uiRoot, "Option/GameObject/GraphicFrame/" + check + "/Check").SetActive(false);
		OptionMng option = Child(uiRoot, "Option").AddComponent<OptionMng>();
		foreach (string frame in new[] { "SensitiveFrame", "MusicFrame", "EffectSoundFrame" })
			Child(uiRoot, "Option/GameObject/" + frame + "/ProgressBar").GetComponent<UISlider>().onChange.Add(new EventDelegate(option.Slider_Change));
		return option;
	}
}
