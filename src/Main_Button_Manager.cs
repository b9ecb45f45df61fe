using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.IO;
using System.Xml; 

public class Main_Button_Manager : MonoBehaviour {

	public AudioClip CancelUIClick;

	private bool HowButtonClick;					// How to play Window click
	private bool ExitCheck;							// Exit Window click

	public bool TutorialCheck;						// new game tutorial check

	private bool NewGameButtonClick;				// New Game click, Confirm window open
	private bool OptionButtonCheck;					// Option click

	private bool CreateButtonClick;					// Creator click

	IEnumerator Start() {
		// Endless mode is switched off on entry; GameStart and DifficultSetting read this flag to
		// choose between the normal and endless flows.
		XmlSaveLoad.InfinityModeCheck = false;

		if(XmlSaveLoad.Game_Data.ShipInfo.Count == 0) {
			// Renaming the DynamicLabel object to a text key picks which description TextUIConvert
			// shows later; with no ships saved the _01 texts are used and Continue is drawn grey.
			transform.FindChild("Bottom/ModeTray/NormalTray/NewGame/Frame/DynamicLabel").name = "MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_01";
			transform.FindChild("Bottom/ModeTray/NormalTray/ContinueGame/Frame/DynamicLabel").name = "MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_01";
			transform.FindChild("Bottom/ModeTray/NormalTray/ContinueGame/MAIN_COMMON_BUTTON_CONTINUE_TITLE").GetComponent<UILabel>().color = new Color(0.431372549f, 0.431372549f, 0.431372549f);
			Color BtnSlicedColor = new Color(0.392156863f, 0.392156863f, 0.392156863f);
			transform.FindChild("Bottom/ModeTray/NormalTray/ContinueGame/Icon").GetComponent<UISprite>().color = BtnSlicedColor;
			transform.FindChild("Bottom/ModeTray/NormalTray/ContinueGame").GetComponent<UISprite>().color = BtnSlicedColor;
		}
		else {
			transform.FindChild("Bottom/ModeTray/NormalTray/NewGame/Frame/DynamicLabel").name = "MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_02";
			transform.FindChild("Bottom/ModeTray/NormalTray/ContinueGame/Frame/DynamicLabel").name = "MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_02";
			transform.FindChild("Bottom/ModeTray/NormalTray/ContinueGame/MAIN_COMMON_BUTTON_CONTINUE_TITLE").GetComponent<UILabel>().color = Color.white;
			transform.FindChild("Bottom/ModeTray/NormalTray/ContinueGame/Icon").GetComponent<UISprite>().color = Color.white;
			transform.FindChild("Bottom/ModeTray/NormalTray/ContinueGame").GetComponent<UISprite>().color = Color.red;
		}

		transform.FindChild("Top/GooglePlay/Logout/Label").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_10";
		transform.FindChild("Top/TopScore/Score").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_09";
		transform.FindChild("Top/TopScore/DynamicLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.GameHighScore.ToString("n0");
		transform.FindChild("Top/WinGameCount/Win").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_13";
		transform.FindChild("Top/WinGameCount/DynamicLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.GameWinCount.ToString("n0");
		transform.FindChild("Top/LoseGameCount/Lose").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_14";
		transform.FindChild("Top/LoseGameCount/DynamicLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.GameLoseCount.ToString("n0");
		// Time scale is restored in case the previous scene left the game paused or slowed.
		Time.timeScale = 1f;
		
		transform.FindChild("DifficultPanel/Easy/DynamicLabel").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_02";
		transform.FindChild("DifficultPanel/Original/DynamicLabel").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_03";

		transform.FindChild("Creator/Label").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_04";
		transform.FindChild("CreatorPanel/Frame/MelvoTiaLogo/Label").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_01";
		transform.FindChild("CreatorPanel/Frame/GameDesign").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_05";
		transform.FindChild("CreatorPanel/Frame/GameGraphic").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_06";
		transform.FindChild("CreatorPanel/Frame/GameProgram").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_07";

		transform.FindChild("HowToPlay/Label").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_08";

		transform.FindChild("CopyRight").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_12";
		transform.FindChild("AppVersion").GetComponent<UILabel>().name = "MAIN_OTHER_TEXT_11";

		// Labels are renamed to text keys before this call, so each FindChild path above must use
		// the name the object has before conversion; after it, lookups must use the key name, as
		// the AppVersion lookup below does.
		XmlSaveLoad.XmlScript.TextUIConvert(gameObject);
		// The build version is appended after TextUIConvert so the converted text is not
		// overwritten.
		transform.FindChild("MAIN_OTHER_TEXT_11").GetComponent<UILabel>().text += " - " + Platform_Manager.PM.EnvironmentSetting.BuildVersion;

		transform.FindChild("EXITGamePanel").gameObject.SetActive(false);
		transform.FindChild("ConfirmPanel").gameObject.SetActive(false);
		transform.FindChild("DifficultPanel").gameObject.SetActive(false);

		transform.FindChild("HowPanel/02_Fleet/Page").gameObject.SetActive(false);				// Tutorial Child Obj disable
		transform.FindChild("HowPanel/03_Army/Page").gameObject.SetActive(false);
		transform.FindChild("HowPanel/04_Station/Page").gameObject.SetActive(false);
		transform.FindChild("HowPanel/05_InshipBat/Page").gameObject.SetActive(false);
		transform.FindChild("HowPanel/06_UnitBat/Page").gameObject.SetActive(false);

		transform.FindChild("HowPanel").gameObject.SetActive(false);								// Tutorial Window disable

		XmlSaveLoad.GameEndCheck = false;
		XmlSaveLoad.XmlScript.EffectVolumeControl();
		
		XmlSaveLoad.XmlScript.MusicVolumeControl(null);
		transform.FindChild("BGM").GetComponent<AudioSource>().Play();
		
		// Reward totals from the last run are cleared on every return to the menu, so a new
		// session never starts with leftover rewards.
		XmlSaveLoad.Game_Data.RewardGold = XmlSaveLoad.Game_Data.RewardParticle = XmlSaveLoad.Game_Data.ShipDamage = 0;			// Particle Data Reset
		XmlSaveLoad.Game_Data.RewardShipIndex.Clear();			// Reward Ship Index Data Reset
		XmlSaveLoad.Game_Data.RewardUnitIndex.Clear();			// Reward Unit Index Data Reset

		yield return null;
	}

	void HowToPlay() {									// How To Play Button
		HowButtonClick = true;
		transform.FindChild("HowPanel").gameObject.SetActive(true);						// How Window Active
	}

	void Update() {										// Update

		// Back key closes the topmost open window, in this order: new-game confirm/difficulty,
		// creator, options, how-to-play; with none open it toggles the exit window.
		if(Input.GetKeyDown(KeyCode.Escape)) { 				// Esc Key
			NGUITools.PlaySound(CancelUIClick);
			if(NewGameButtonClick) {
				transform.FindChild("ConfirmPanel").gameObject.SetActive(false);		// Confirm Window disable
				transform.FindChild("DifficultPanel").gameObject.SetActive(false);
				NewGameButtonClick = false;												// New Game Button, Confirm Window Click toggle
			} else if(CreateButtonClick) {
				transform.FindChild("CreatorPanel").gameObject.SetActive(false);		// Creator Window disable
				CreateButtonClick = false;												// Creator Window click toggle
			} else if(OptionButtonCheck) {
				// Confirm also stores the option settings, so backing out of options keeps the
				// changes.
				transform.FindChild("Option").GetComponent<OptionMng>().Confirm();		// Option Window disable and Setting data save
				OptionButtonCheck = false;												// Option Window click toggle
			} else if(HowButtonClick) {
				transform.FindChild("HowPanel").GetComponent<HowToPlayScript>().TutorialEnd();			// Tutorial disable
				HowButtonClick = false;													// Tutorial Window Click toggle
			} else if(!ExitCheck) {
				transform.FindChild("EXITGamePanel").gameObject.SetActive(true);		// Exit Window Active
				transform.FindChild("EXITGamePanel/Frame").GetComponent<TweenScale>().PlayForward();		// Window Tween Active
				ExitCheck = true;														// Exit Window Click toggle
			} else {
				transform.FindChild("EXITGamePanel").gameObject.SetActive(false);		// Exit Window disable
				transform.FindChild("EXITGamePanel/Frame").GetComponent<TweenScale>().ResetToBeginning();	// Window Tween Reset
				ExitCheck = false;														// Exit Window Click toggle
			}
		}
	}

	void ContinueGame() {								// Continue Game
		// Continue does nothing with no ships in the loaded save, matching the greyed-out button
		// set up in Start.
		if(XmlSaveLoad.Game_Data.ShipInfo.Count == 0) {					// No Data
			return;
		}
		
		transform.FindChild("Panel").gameObject.SetActive(true);		// Loading Panel Active
		
		TextAsset AS = Resources.Load("XML/Bridge/Game_ToolTip") as TextAsset;	// Tooltip Data Load
		XmlDocument XD = new XmlDocument();
		XD.LoadXml(AS.text);
		XmlNodeList XNL = XD.GetElementsByTagName("ToolTip");

		// Picks one ToolTip child at random; Random.Range with int bounds excludes the max, so the
		// index stays in 0..Count-1. An empty ToolTip node would make Count 0 and the index
		// invalid.
		transform.FindChild("Panel/TooltipLabel").GetComponent<UILabel>().text = 
			XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip", XNL[0].ChildNodes[Random.Range(0,XNL[0].ChildNodes.Count)].InnerText);	// Tooltip Random
		
		StartCoroutine(SaveScene_Change());				// Loading Scene Start
	}
	
	void InfinityMode(GameObject Obj) {
		// One handler serves both tray buttons; only the object named "InfinityMode" opens the
		// endless tray, any other sender closes it.
		if(Obj.name == "InfinityMode") {
			XmlSaveLoad.XmlScript.InfinityMode(transform);		// Infinity Mode control
			Obj.transform.parent.parent.GetComponent<TweenPosition>().PlayForward();		// Infinity Mode Window Tween Active
		}
		else {
			XmlSaveLoad.XmlScript.InfinityModeBack();		// Infinity Mode control
			Obj.transform.parent.parent.GetComponent<TweenPosition>().PlayReverse();		// Infinity Mode Window Tween Reverse
		}
	}

	void NewInfinityModeGame() {
		// Marks endless setup as a new run before the mode starts and the old endless save is
		// removed.
		XmlSaveLoad.InfiSettingCheck = true;

		XmlSaveLoad.XmlScript.InfinityModeStart();			// Infinity Mode Mode Start!!

		if(Directory.Exists(Application.persistentDataPath)) {		// "Application.persistentDataPath" -> generating files and data path

			DirectoryInfo DI = new DirectoryInfo(Application.persistentDataPath);

			// Only the endless save file is deleted; the normal GameSaveData.xml is left alone.
			foreach(FileInfo fi in DI.GetFiles()) {				// Infinity Game Save Data Delete
				if(fi.Name == "Infinite_GameSaveData.xml") {
					fi.Delete();
				}
			}
		}
		
		// New Game Data Init
		XmlSaveLoad.Game_Data = new GameSaveData();
		
		transform.FindChild("Panel").gameObject.SetActive(true);			// Loading Panel Active
		
		TextAsset AS = Resources.Load("XML/Bridge/Game_ToolTip") as TextAsset;			// Tooltip Data Load
		XmlDocument XD = new XmlDocument();
		XD.LoadXml(AS.text);
		XmlNodeList XNL = XD.GetElementsByTagName("ToolTip");
		
		transform.FindChild("Panel/TooltipLabel").GetComponent<UILabel>().text
			= XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip", XNL[0].ChildNodes[Random.Range(0,XNL[0].ChildNodes.Count)].InnerText);	// Tooltip Random
		
		StartCoroutine(NoTutorialGame_Change("04_Bridge"));						// Loading Scene Start
	}

	void ContinueInfinityModeGame() {
		if(XmlSaveLoad.Game_Data.ShipInfo.Count == 0) {					// No Data
			return;
		}

		// Unlike a new endless run, continuing keeps the loaded Game_Data and only raises the mode
		// flag.
		XmlSaveLoad.InfinityModeCheck = true;

		transform.FindChild("Panel").gameObject.SetActive(true);			// Loading Panel Active
		XmlSaveLoad.XmlScript.InfinityModeStart();						// Infinity Mode Mode Start!!
		
		TextAsset AS = Resources.Load("XML/Bridge/Game_ToolTip") as TextAsset;							// Tooltip Data Load
		XmlDocument XD = new XmlDocument();
		XD.LoadXml(AS.text);
		XmlNodeList XNL = XD.GetElementsByTagName("ToolTip");
		
		transform.FindChild("Panel/TooltipLabel").GetComponent<UILabel>().text
			= XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip", XNL[0].ChildNodes[Random.Range(0,XNL[0].ChildNodes.Count)].InnerText);	// Tooltip Random
		
		StartCoroutine(NoTutorialGame_Change("04_Bridge"));						// Loading Scene Start
	}

	void InfinityDataReset() {
		if(Directory.Exists(Application.persistentDataPath)) {		// "Application.persistentDataPath" -> generating files and data path
			
			DirectoryInfo DI = new DirectoryInfo(Application.persistentDataPath);
			
			foreach(FileInfo fi in DI.GetFiles()) {			// Infinity Game Save Data Delete
				if(fi.Name == "Infinite_GameSaveData.xml") {
					fi.Delete();
				}
			}
		}
		
		// Game Data Reset
		XmlSaveLoad.Game_Data = new GameSaveData();

		// Right after the reset ShipInfo is empty, so this branch always runs; the name checks
		// skip labels already renamed to _01 by an earlier reset.
		if(XmlSaveLoad.Game_Data.ShipInfo.Count == 0) {				// New Game Data
			if(transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityNewGame/Frame/MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_02") != null) {
				transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityNewGame/Frame/MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_02").name
					= "MAIN_COMMON_TEXT_NEWGAME_DESCRIPTION_01";
			}
			if(transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/Frame/MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_03") != null) {
				transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/Frame/MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_03").name
					= "MAIN_COMMON_TEXT_CONTINUE_DESCRIPTION_01";
			}
			transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/TITLE_INFINITE_BUTTON_NEWGAME").GetComponent<UILabel>().color = new Color(0.431372549f, 0.431372549f, 0.431372549f);
			Color BtnSlicedColor = new Color(0.392156863f, 0.392156863f, 0.392156863f);
			transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame/Icon").GetComponent<UISprite>().color = BtnSlicedColor;
			transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame").GetComponent<UISprite>().color = BtnSlicedColor;
		}

		// Text is converted again so the renamed description labels show the _01 texts at once.
		XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityNewGame").gameObject);
		XmlSaveLoad.XmlScript.TextUIConvert(transform.FindChild("Bottom/ModeTray/InfinityTray/InfinityContinueGame").gameObject);

		XmlSaveLoad.XmlScript.AccountReset();					// Account Reset
	}

	void Cancel(GameObject Obj) {										// Cancel button click
		// Closes the window two levels above the button, so this relies on the button sitting at
		// that depth in the hierarchy.
		Obj.transform.parent.parent.gameObject.SetActive(false);								// Window setactive false
	}

	/// <summary>
	/// In normal mode the sender name sets whether the tutorial runs; endless mode skips difficulty
	/// and goes straight to the confirm window.
	/// </summary>
	void GameStart(GameObject Obj) {
		if(XmlSaveLoad.InfinityModeCheck == false) {
			if(Obj.name == "FirstGame") {
				TutorialCheck = true;
			}
			else {
				TutorialCheck = false;
			}
			
			NewGameButtonClick = true;
			
			DataReset();															// Save data check and Confirm or Difficult Change
		}
		else {
			transform.FindChild("ConfirmPanel").gameObject.SetActive(true);		// Confirm Window active
		}
	}

	/// <summary>
	/// If a normal save exists, the player must confirm overwriting it first; otherwise the
	/// difficulty choice opens directly.
	/// </summary>
	void DataReset() {								// save file check
		if(Directory.Exists(Application.persistentDataPath)) {			// "Application.persistentDataPath" -> generating files and data path

			DirectoryInfo DI = new DirectoryInfo(Application.persistentDataPath);

			foreach(FileInfo fi in DI.GetFiles()) {								// Game Save Data check
				if(fi.Name == "GameSaveData.xml") {
					transform.FindChild("ConfirmPanel").gameObject.SetActive(true);		// Confirm Window active
					return;
				}
			}
		}
		
		transform.FindChild("ConfirmPanel").gameObject.SetActive(false);			// Window active false
		transform.FindChild("DifficultPanel").gameObject.SetActive(true);			// Difficult Window active
		return;
	}

	/// <summary>
	/// Starts with the tutorial: deletes the old normal save, resets data, sets difficulty and
	/// saves before loading the opening scene.
	/// </summary>
	void NewGame(bool Difficult) {						// Tutorial Game
		if(Directory.Exists(Application.persistentDataPath)) {		// "Application.persistentDataPath" -> generating files and data path
			
			DirectoryInfo DI = new DirectoryInfo(Application.persistentDataPath);
			
			foreach(FileInfo fi in DI.GetFiles()) {			// Game Save Data Delete
				if(fi.Name == "GameSaveData.xml") {
					fi.Delete();
				}
			}
		}

		// Game Data Reset
		XmlSaveLoad.XmlScript.DataReset();

		// Game Difficult Setting
		if(Difficult) {
			// Original difficulty uses factor 1; Easy halves it to 0.5.
			XmlSaveLoad.Game_Data.DifficultFactor = 1f;					// Original, Hard mode
		}
		else {
			XmlSaveLoad.Game_Data.DifficultFactor = 0.5f;				// Easy mode
		}
		
		// Saved right away so the fresh game with its difficulty is on disk before the scene
		// change.
		XmlSaveLoad.XmlScript.GameData_Save();
		
		transform.FindChild("Panel").gameObject.SetActive(true);					// Loading Panel Active
		
		TextAsset AS = Resources.Load("XML/Bridge/Game_ToolTip") as TextAsset;						// Tooltip Data Load
		XmlDocument XD = new XmlDocument();
		XD.LoadXml(AS.text);
		XmlNodeList XNL = XD.GetElementsByTagName("ToolTip");
		
		transform.FindChild("Panel/TooltipLabel").GetComponent<UILabel>().text
			= XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip", XNL[0].ChildNodes[Random.Range(0,XNL[0].ChildNodes.Count)].InnerText);	// Tooltip Random

		StartCoroutine(NewScene_Change());										// Loading Scene Start
	}

	/// <summary>
	/// Same reset and save as NewGame, but loads chapter select and skips the opening scene.
	/// </summary>
	void NoTutorialGame(bool Difficult) {
		if(Directory.Exists(Application.persistentDataPath)) {		// "Application.persistentDataPath" -> generating files and data path
			
			DirectoryInfo DI = new DirectoryInfo(Application.persistentDataPath);
			
			foreach(FileInfo fi in DI.GetFiles()) {				// Game Save Data Delete
				if(fi.Name == "GameSaveData.xml") {
					fi.Delete();
				}
			}
		}

		// Game Data Reset
		XmlSaveLoad.XmlScript.DataReset();

		// Game Difficult Setting
		if(Difficult) {
			XmlSaveLoad.Game_Data.DifficultFactor = 1f;				// Original, Hard mode
		}
		else {
			XmlSaveLoad.Game_Data.DifficultFactor = 0.5f;			// Easy mode
		}
		
		XmlSaveLoad.XmlScript.GameData_Save();
		
		transform.FindChild("Panel").gameObject.SetActive(true);				// Loading Panel Active
		
		TextAsset AS = Resources.Load("XML/Bridge/Game_ToolTip") as TextAsset;					// Tooltip Data Load
		XmlDocument XD = new XmlDocument();
		XD.LoadXml(AS.text);
		XmlNodeList XNL = XD.GetElementsByTagName("ToolTip");
		
		transform.FindChild("Panel/TooltipLabel").GetComponent<UILabel>().text
			= XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip", XNL[0].ChildNodes[Random.Range(0,XNL[0].ChildNodes.Count)].InnerText);	// Tooltip Random
		
		StartCoroutine(NoTutorialGame_Change("ChapterSelect"));					// Loading Scene Start
	}
	
	/// <summary>
	/// Waits half a second so the loading panel and tooltip show before the async load starts; then
	/// yields each frame until the scene is done.
	/// </summary>
	public IEnumerator NoTutorialGame_Change(string Scene) {					// Delay Loading Scene Start
		yield return new WaitForSeconds(0.5f);										// Delay Start
		AsyncOperation AO = SceneManager.LoadSceneAsync(Scene);						// Load Scene Async
		while(AO.isDone == false) {													// Scene change
			yield return true;
		}
	}
	
	public IEnumerator NewScene_Change() {										// Delay Loading Scene Start
		yield return new WaitForSeconds(0.5f);										// Delay Start
		AsyncOperation AO = SceneManager.LoadSceneAsync("OpeningSec");				// Load Scene Async
		while(AO.isDone == false) {													// Scene change
			yield return true;
		}
	}

	public IEnumerator SaveScene_Change() {										// Delay Loading Scene Start
		yield return new WaitForSeconds(0.5f);										// Delay Start
		AsyncOperation AO = SceneManager.LoadSceneAsync("ChapterSelect");			// Load Scene Async
		while(AO.isDone == false) {													// Scene change
			yield return true;
		}
	}
	
	void Option() {						// Option setting button click
		transform.FindChild("Option").gameObject.SetActive(true);											// window active
		OptionButtonCheck = true;																			// Option Window Click toggle
	}

	/// <summary>
	/// Confirm quits, Cancel closes and resets the tween; any other sender opens the exit window
	/// without playing the tween.
	/// </summary>
	void GameExit(GameObject Obj) {											// Exit button
		if(Obj.name == "Confirm") {
			
			Application.Quit();													// Game Exit
		}
		else if(Obj.name == "Cancel") {
			transform.FindChild("EXITGamePanel").gameObject.SetActive(false);				// Exit Window disable
			transform.FindChild("EXITGamePanel/Frame").GetComponent<TweenScale>().ResetToBeginning();	// Window Tween Reset
			ExitCheck = false;																// Exit Window Click toggle
		}
		else {
			transform.FindChild("EXITGamePanel").gameObject.SetActive(true);				// Exit Window Active
			ExitCheck = true;																// Exit Window Click toggle
		}
	}

	/// <summary>
	/// Senders other than "Easy" or "Original" start nothing but still close the difficulty window.
	/// </summary>
	void NewGameData(GameObject Obj) {					// Game difficult Change
		if(Obj.name == "Easy") {
			if(TutorialCheck) {
				NewGame(false);														// Tutorial Game(Easy)
			}
			else {
				NoTutorialGame(false);												// No Tutorial Game(Easy)
			}
		}
		else if(Obj.name == "Original") {
			if(TutorialCheck) {
				NewGame(true);														// Tutorial Game(Original)
			}
			else {
				NoTutorialGame(true);												// No Tutorial Game(Original)
			}
		}
		transform.FindChild("DifficultPanel").gameObject.SetActive(false);			// Window disable
	}

	/// <summary>
	/// Confirm opens the difficulty window in normal mode or starts a new endless run in endless
	/// mode; any other sender just closes the confirm window.
	/// </summary>
	void DifficultSetting(GameObject Obj) {						// Where is Confirm Window and Difficult Window
		
		if(XmlSaveLoad.InfinityModeCheck == false) {
			if(Obj.name == "Confirm") {							// Confirm Window
				transform.FindChild("DifficultPanel").gameObject.SetActive(true);	// Difficult Window active
			}
			transform.FindChild("ConfirmPanel").gameObject.SetActive(false);			// Confirm Window disable
		}
		else {
			if(Obj.name == "Confirm") {
				NewInfinityModeGame();
			}
			transform.FindChild("ConfirmPanel").gameObject.SetActive(false);			// Confirm Window disable
		}
		
	}
	
	/// <summary>
	/// Unlike GameExit's Cancel path, this leaves ExitCheck set, so the next back key press hides
	/// the already hidden window.
	/// </summary>
	void Cancel() {
		transform.FindChild("EXITGamePanel").gameObject.SetActive(false);					// Exit Window disable
	}

	void CreatorButton(GameObject Obj) {
		if(Obj.name == "Creator")	{							// Creator button click
			transform.FindChild("CreatorPanel").gameObject.SetActive(true);						// Creator Window active
			CreateButtonClick = true;															// Creator Window click toggle
		}
		else {
			transform.FindChild("CreatorPanel").gameObject.SetActive(false);					// Creator Window disable
			CreateButtonClick = false;															// Creator Window click toggle
		}
	}
}
