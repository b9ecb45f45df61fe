using UnityEngine;

// The game's wrapper of the platform services (achievements) and of the build settings. One
// persistent instance sits in the first scene; the other scripts reach it through PM.
public class Platform_Manager : MonoBehaviour {

	public static Platform_Manager PM;

	[System.Serializable]
	public class Environment_Setting {
		public string BuildVersion = "1.0.0";
		public bool CheatBuildCheck = false;		// cheat buttons in battle
	}

	public Environment_Setting EnvironmentSetting = new Environment_Setting();
	public Resolution StandardResolution;			// device resolution at start

	void Awake() {
		if(PM != null) {
			Destroy(gameObject);
			return;
		}
		PM = this;
		DontDestroyOnLoad(gameObject);
		StandardResolution = Screen.currentResolution;
	}

	public void DebugLog(string log) {
		Debug.Log(log);
	}

	public void Platform_ReportAchievement(string id) {
		Social.ReportProgress(id, 100.0, null);
	}

	public void Platform_IncrementAchievement(string id) {
		Platform_IncrementAchievement(id, 1f);
	}

	public void Platform_IncrementAchievement(string id, float steps) {
		Social.ReportProgress(id, steps, null);
	}
}
