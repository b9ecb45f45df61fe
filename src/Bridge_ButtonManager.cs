/*
 * Drives the bridge screen's buttons, mainly the warp sequence. A warp click resets the warp event
 * sprites, notifies the bridge manager and starts a coroutine chain. The chain plays a fade and
 * warp-start effect, steps through the manager's warp dialogue lines, then plays a warp-end effect
 * and loads the event script. The float WarpSkip is both the countdown for the timed effect phases
 * and the value a dialogue click sets to -1 to cut a phase short, and DialogueSequence is advanced
 * by both the coroutine and the click handler. Other handlers load an event choice, return to the
 * main scene behind a loading tooltip, or step back through the infinity mode panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

public partial class Bridge_ButtonManager : MonoBehaviour
{
	/// <summary>
	/// Supplies WarpDialogueList, CurrentEventScript, EventClick and ScriptLoad, which the warp and
	/// event dialogue code here reads and calls.
	/// </summary>
	public Bridge_Manager BridgeMng;

	public GameObject BridgeBasic_UI;
	public GameObject WarpBasic_UI;
	public GameObject WarpDialogue_UI;
	public GameObject Event_Dialogue_UI;
	public GameObject FleetInformation_UI;
	public GameObject ShipInfomation_UI;
	public GameObject ShipRepair_UI;
	public GameObject ShipUpgrade_UI;
	public GameObject CompanyInformation_UI;
	public GameObject UnitInformation_UI;
	public GameObject UnitCure_UI;
	public GameObject UnitTraning_UI;
	public GameObject UnitItemSlot_UI;
	public GameObject ShipItemSlot_UI;
	public GameObject Station_UI;
	public GameObject Lounge_UI;
	public GameObject ServiceCenter_UI;
	public GameObject Store_UI;
    public GameObject Reward_UI;
    public GameObject BackButton;
	public GameObject ItemDelete_UI;
	public GameObject UnitDelete_UI;
	public GameObject ShipDelete_UI;
	public TweenAlpha Fade_UI;
	public GameObject WarpStart_UI;
	public GameObject WarpEnd_UI;

	public GameObject ShipChoice_UI;
	public GameObject UnitChoice_UI;

	/// <summary>
	/// Two scene lights found by name in Start; the warp turns them off for the dialogue and back
	/// on when it ends.
	/// </summary>
	private GameObject[] LightObj = new GameObject[2];

	public Texture Chindy;
	public Texture Gray;
	public Texture Unhappy;

	/// <summary>
	/// Each channel is a byte value divided by 255, because Color takes components in the 0–1
	/// range.
	/// </summary>
	public Color GreenColor = new Color( 2 / 255f, 247 / 255f, 198 / 255f );

	public GameObject Current_Button;
	public GameObject Current_UI;
	public GameObject Current_StationButton;

	private bool CurrentEquipCheck = false;
	public string CurrentBackUI;

	private int CurrentSelectRewardItemNum;
	private int CurrentSelectInvenItemNum;

	/// <summary>
	/// Three steps per dialogue line: step 0 loads the text, step 1 waits for the typewriter to
	/// finish, and step 2 waits for a DialogueClick to move to the next line. With 2 lines the
	/// dialogue ends when this reaches 6.
	/// </summary>
	private int DialogueSequence = 0;
	private bool DialogueEnd = false;

	/// <summary>
	/// Incremented only when the speaker changes; odd values put the speaker's portrait on the
	/// left, even values on the right. Speakers SG, CH, SG give 1, 2, 3, so the portraits go left,
	/// right, left.
	/// </summary>
	private int PersonSequence = 0;
	/// <summary>
	/// Seconds left in the current timed warp phase, with 0 meaning no phase is running.
	/// DialogueClick sets it to -1 so the running phase loop exits on its next check.
	/// </summary>
	private float WarpSkip = 0;
	/// <summary>
	/// Time accumulated while there are no warp dialogue lines; the wait ends at 5, and
	/// DialogueClick jumps it straight to 5.
	/// </summary>
	private float NodialogueSkip = 0;

	/// <summary>
	/// Code of the last speaker, so that consecutive lines from the same speaker do not flip the
	/// portrait side.
	/// </summary>
	private string DialoguePerson = string.Empty;

	/// <summary>
	/// True from the start of the warp effect until the warp dialogue coroutine finishes.
	/// </summary>
	public bool WarpCheck = false;

	public string CurrentUIName = "Bridge";
    public int CurrentSlotNum = -1;
	private int CurrentSelectItemNum = -1;

	public UISprite CurrentSkillObj;

	private UISprite CurrentResearchSlot;
	private int CurrentSelectLoungeSlotNum;
	private int RecoveryHealthAmount = 0;
	private int Percent = 0;
	private int CurrentSelectServiceShipSlotNum;
	private int CurrentSelectServiceUnitSlotNum;

	private string ItemInfoIndex = "1000101";

	/* 매장 */
	public GameObject StoreSlot;

	public UISprite TraySprite;
	/* 매장 */

	private GameObject InfinityResearchSlot;

	bool inficheck;

	public bool OptionCheck = false;

	void Start ()
	{
		// Replaces any BackButton assigned in the inspector with the child found at this path.
		BackButton = BridgeBasic_UI.transform.FindChild ("BottomLine/Backbutton").gameObject;

		// GameObject.Find only returns active objects, so the lights must be active when Start
		// runs.
		LightObj [0] = GameObject.Find ("light_01");
		LightObj [1] = GameObject.Find ("light_02");
	}

	void WarpClick (GameObject Button)
	{
		// Resets the three warp event entries, whose child paths are 01_WarpEvent to 03_WarpEvent,
		// to white and hides their highlight sprites.
		for( int i=0; i<3; i++ )
		{
			WarpBasic_UI.transform.FindChild ( "Scroll View/0" + (i+1) + "_WarpEvent" ).GetComponent<UISprite> ().color = Color.white;
			WarpBasic_UI.transform.FindChild ( "Scroll View/0" + (i+1) + "_WarpEvent/Sprite" + (i+1) ).GetComponent<UISprite> ().alpha = 0;
            WarpBasic_UI.transform.FindChild("Scroll View/0" + (i + 1) + "_WarpEvent").GetComponent<Renderer>().material.color = Color.white;
        }

		transform.FindChild ("UI Background").gameObject.SetActive (false );
		WarpBasic_UI.transform.FindChild ("Scroll View/WarpButton").gameObject.SetActive (false );
		WarpBasic_UI.transform.FindChild ("Scroll View").GetComponent<UIScrollView> ().UpdatePosition ();
		WarpBasic_UI.transform.FindChild ("ScrollBar").GetComponent<UIScrollBar> ().value = 0.8f;

		BridgeMng.EventClick ();

        // Must be set before the coroutine starts, since WarpEffectStart starts the fade only on a
        // frame where the timer is exactly 5.5.
        WarpSkip = 5.5f;

        StartCoroutine ("WarpDialogueStart");

		foreach (UITweener UT in WarpStart_UI.GetComponentsInChildren<UITweener> ()) { UT.PlayForward (); }
		WarpBasic_UI.transform.FindChild ("ScrollBar").GetComponent<UIScrollBar> ().value = 1;
	}

	void DialogueClick (GameObject Button)
	{
        // A running timed phase takes priority, so a click during the warp effects only skips that
        // phase and never advances the dialogue.
        if (WarpSkip != 0)
        {
            WarpSkip = -1;
        }
        else if (Button.name == "DialogueClick")
		{
			if (BridgeMng.WarpDialogueList.Count != 0 )
				DialogueSequence++;
			else
				NodialogueSkip = 5;
		}
		else if (Button.name == "DialogueFrame")
		{
			// The first click on the frame finishes the typing; the next one disables the frame's
			// collider and shows the choice buttons.
			if (Button.transform.FindChild( "DialogueLabel" ).GetComponent<TypewriterEffect> ().EndCheck == false)
			{
				Button.transform.FindChild ( "DialogueLabel" ).GetComponent<TypewriterEffect> ().SkipCheck = true;
			}
			else
			{
				Button.GetComponent<BoxCollider> ().enabled = false;

				// Shows one choice button per entry in SelectScriptNum for counts 1 to 3; any
				// other count leaves the buttons as they were.
				if (BridgeMng.CurrentEventScript.SelectScriptNum.Count == 3) {
					Event_Dialogue_UI.transform.FindChild ("Select_01").gameObject.SetActive (true);
					Event_Dialogue_UI.transform.FindChild ("Select_02").gameObject.SetActive (true);
					Event_Dialogue_UI.transform.FindChild ("Select_03").gameObject.SetActive (true);
				} else if (BridgeMng.CurrentEventScript.SelectScriptNum.Count == 2) {
					Event_Dialogue_UI.transform.FindChild ("Select_01").gameObject.SetActive (true);
					Event_Dialogue_UI.transform.FindChild ("Select_02").gameObject.SetActive (true);
					Event_Dialogue_UI.transform.FindChild ("Select_03").gameObject.SetActive (false);
				} else if (BridgeMng.CurrentEventScript.SelectScriptNum.Count == 1) {
					Event_Dialogue_UI.transform.FindChild ("Select_01").gameObject.SetActive (true);
					Event_Dialogue_UI.transform.FindChild ("Select_02").gameObject.SetActive (false);
					Event_Dialogue_UI.transform.FindChild ("Select_03").gameObject.SetActive (false);
				}
			}
		}
	}

	IEnumerator WarpDialogueStart ()
	{
        
        WarpCheck = true;

        // Each yield waits for the inner coroutine to finish, so the dialogue starts only after
        // the effect phase ends.
        yield return StartCoroutine ("WarpEffectStart");
		yield return StartCoroutine ("WarpDialogueing");

		WarpCheck = false;

    }

    IEnumerator WarpEffectStart ()
    {
        do
        {
            // The first frame of the 5.5-second phase starts the fade-out.
            if (WarpSkip == 5.5f)
            {
                Fade_UI.PlayForward();
            }
            else if (WarpSkip < 5 && WarpSkip >= 4.9f)
            {
                foreach (UITweener UT in WarpStart_UI.GetComponentsInChildren<UITweener>()) { UT.enabled = true; }
                WarpStart_UI.SetActive(true);
                BridgeBasic_UI.transform.FindChild("BottomLine").gameObject.SetActive(false);
                BridgeBasic_UI.SetActive(false);
                WarpBasic_UI.SetActive(false);
                WarpDialogue_UI.SetActive(true);
                DialogueEnd = false;
                Fade_UI.PlayReverse();
                WarpStart_UI.GetComponent<AudioSource>().volume = XmlSaveLoad.Status_Data.EffectSoundVolume;
                WarpStart_UI.GetComponent<AudioSource>().Play();
            }

            WarpSkip -= Time.deltaTime;
            yield return null;
        } while (WarpSkip > 0);

        // Repeats the UI switch after the loop so a phase skipped before the window ends in the
        // same state.
        Fade_UI.gameObject.SetActive(false);
        WarpSkip = 0;

        BridgeBasic_UI.transform.FindChild("BottomLine").gameObject.SetActive(false);
        BridgeBasic_UI.SetActive(false);
        WarpBasic_UI.SetActive(false);
        WarpDialogue_UI.SetActive(true);
        // Integer Random.Range excludes the maximum, so this enables Position01 or Position02.
        WarpDialogue_UI.transform.FindChild ("Bridge_Mesh/Position0" + Random.Range(1,3)).gameObject.SetActive(true);
        DialogueEnd = false;
        Fade_UI.PlayReverse ();
        foreach (UITweener UT in WarpStart_UI.GetComponentsInChildren<UITweener> ()) { UT.ResetToBeginning(); }
        WarpStart_UI.GetComponent<AudioSource>().Stop();
        WarpStart_UI.SetActive(false);

        LightObj[0].SetActive(false);
        LightObj[1].SetActive(false);
        // Dialogue is shown with the lights off and a field of view of 55; the end phase sets it
        // back to 20.
        transform.FindChild("UICamera").GetComponent<Camera>().fieldOfView = 55;
    }

	IEnumerator WarpDialogueing ()
	{
		do
		{
            if (BridgeMng.WarpDialogueList.Count != 0)
            {
				// Ends the dialogue once every line has gone through its three steps, then hides
				// the dialogue parts and enables the warp-end tweens.
				if (DialogueSequence >= BridgeMng.WarpDialogueList.Count * 3)
				{
					DialogueSequence = 0;
					DialogueEnd = true;

                    foreach (UITweener UT in WarpEnd_UI.GetComponentsInChildren<UITweener>()) { UT.enabled = true; }

					WarpDialogue_UI.transform.FindChild ("DialogueObject/Line").gameObject.SetActive (false);
					WarpDialogue_UI.transform.FindChild ("DialogueObject/BG").gameObject.SetActive (false);

					WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").gameObject.SetActive (false);
					WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").gameObject.SetActive (false);
					WarpDialogue_UI.transform.FindChild ("DialogueObject/DialogueLabel").GetComponent<UILabel> ().text = string.Empty;
				}
				else
				{
					TypewriterEffect TE = WarpDialogue_UI.transform.FindChild ("DialogueObject/DialogueLabel").GetComponent<TypewriterEffect> ();

					if (DialogueSequence % 3 == 0)
					{
						TE.EndCheck = false;

						// Each line starts with a three-character speaker code and the text
						// follows it, so every line must be at least three characters long or
						// Substring throws.
						string tempstr = BridgeMng.WarpDialogueList [DialogueSequence / 3];

						// A code that matches no case leaves the portraits unchanged, but its
						// first three characters are still stripped from the text.
						switch (tempstr.Substring(0,3) )
						{
							case "%SG":

								if (DialoguePerson != "SG")
								{
									DialoguePerson = "SG";
									PersonSequence++;
								}

								if (PersonSequence % 2 == 1)
								{
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().mainTexture = Gray;

									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().color = Color.white;
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().color = Color.gray;
								}
								else
								{
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().mainTexture = Gray;

									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().color = Color.white;
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().color = Color.gray;
								}

								break;

							case "%CH":

								if (DialoguePerson != "CH")
								{
									DialoguePerson = "CH";
									PersonSequence++;
								}

								if (PersonSequence % 2 == 1)
								{
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().mainTexture = Chindy;

									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().color = Color.white;
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().color = Color.gray;
								}
								else
								{
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().mainTexture = Chindy;

									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().color = Color.white;
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().color = Color.gray;
								}

								break;

							case "%UH":

								if (DialoguePerson != "UH")
								{
									DialoguePerson = "UH";
									PersonSequence++;
								}

								if (PersonSequence % 2 == 1)
								{
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().mainTexture = Unhappy;

									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().color = Color.white;
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().color = Color.gray;
								}
								else
								{
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().mainTexture = Unhappy;

									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Right").GetComponent<UITexture> ().color = Color.white;
									WarpDialogue_UI.transform.FindChild ("DialogueObject/DialoguePerson_Left").GetComponent<UITexture> ().color = Color.gray;
								}

								break;
						}

						WarpDialogue_UI.transform.FindChild ("DialogueObject/DialogueLabel").GetComponent<TypewriterEffect> ().mText = tempstr.Substring(3, tempstr.Length-3 );
						WarpDialogue_UI.transform.FindChild ("DialogueObject/DialogueArrow").gameObject.SetActive (true);
						DialogueSequence++;
					}
					else if (DialogueSequence % 3 == 1)
					{
						if (TE.EndCheck == true)
						{
							WarpDialogue_UI.transform.FindChild ("DialogueObject/DialogueArrow").gameObject.SetActive (false);
							DialogueSequence++;
						}
					}
					else if (DialogueSequence % 3 == 2)
					{
						// Reached after a click during step 1, while the text is still typing; it
						// forces the typewriter to finish.
						if (TE.EndCheck == false)
						{
							WarpDialogue_UI.transform.FindChild ("DialogueObject/DialogueArrow").gameObject.SetActive (false);
							TE.SkipCheck = true;
						}
					}
				}

				yield return null;
            }
            else
            {
                // With no lines, the dialogue parts are hidden each frame and the wait lasts 5
                // seconds, or ends early when a click sets the counter to 5.
                NodialogueSkip += Time.deltaTime;

                WarpDialogue_UI.transform.FindChild("DialogueObject/Line").gameObject.SetActive(false);
                WarpDialogue_UI.transform.FindChild("DialogueObject/BG").gameObject.SetActive(false);

                WarpDialogue_UI.transform.FindChild("DialogueObject/DialoguePerson_Left").gameObject.SetActive(false);
                WarpDialogue_UI.transform.FindChild("DialogueObject/DialoguePerson_Right").gameObject.SetActive(false);
                WarpDialogue_UI.transform.FindChild("DialogueObject/DialogueLabel").GetComponent<UILabel>().text = string.Empty;

                if (NodialogueSkip >= 5)
                {
                    NodialogueSkip = 0;
                    foreach (UITweener UT in WarpEnd_UI.GetComponentsInChildren<UITweener>()) { UT.enabled = true; }

                    DialogueEnd = true;
                }

                yield return null;
            }

        }
		while (DialogueEnd == false);

        // WarpSkip is 0 during the dialogue, so clicks advance lines; from here it times a
        // 7-second end phase that a click can again skip.
        WarpSkip = 7;
        do
        {
            // On frames in the first 0.1 seconds of the phase it restores the dialogue parts, the
            // camera and the lights, and plays the warp-end sound.
            if (WarpSkip < 7 && WarpSkip >= 6.9f)
            {
                WarpDialogue_UI.transform.FindChild("DialogueObject/Line").gameObject.SetActive(true);
                WarpDialogue_UI.transform.FindChild("DialogueObject/BG").gameObject.SetActive(true);

                WarpDialogue_UI.transform.FindChild("DialogueObject/DialoguePerson_Left").gameObject.SetActive(true);
                WarpDialogue_UI.transform.FindChild("DialogueObject/DialoguePerson_Right").gameObject.SetActive(true);
                WarpDialogue_UI.transform.FindChild("DialogueObject/DialogueLabel").GetComponent<UILabel>().text = string.Empty;

                transform.FindChild("UICamera").GetComponent<Camera>().fieldOfView = 20;
                LightObj[0].SetActive(true);
                LightObj[1].SetActive(true);
                WarpEnd_UI.SetActive(true);
                WarpEnd_UI.GetComponent<AudioSource>().volume = XmlSaveLoad.Status_Data.EffectSoundVolume;
                WarpEnd_UI.GetComponent<AudioSource>().Play();
                Fade_UI.gameObject.SetActive(true);
                Fade_UI.PlayReverse();
            }

            WarpSkip -= Time.deltaTime;
            yield return null;
        }
        while (WarpSkip > 0);

        // Restores the same state after the loop, so skipping the end phase before its window
        // still leaves the scene consistent.
        WarpDialogue_UI.transform.FindChild("DialogueObject/Line").GetComponent<UISprite>().enabled = true;
        WarpDialogue_UI.transform.FindChild("DialogueObject/BG").GetComponent<UISprite>().enabled = true;

        // Disables every bridge position, including the one chosen at random when the effect phase
        // ended.
        WarpDialogue_UI.transform.FindChild("Bridge_Mesh/Position01").gameObject.SetActive(false);
        WarpDialogue_UI.transform.FindChild("Bridge_Mesh/Position02").gameObject.SetActive(false);
        WarpDialogue_UI.transform.FindChild("Bridge_Mesh/Position03").gameObject.SetActive(false);


        transform.FindChild("UICamera").GetComponent<Camera>().fieldOfView = 20;
        WarpSkip = 0;
        LightObj[0].SetActive(true);
        LightObj[1].SetActive(true);
        Fade_UI.PlayReverse();

        foreach (UITweener UT in WarpEnd_UI.GetComponentsInChildren<UITweener>()) { UT.ResetToBeginning(); UT.enabled = true; }

        WarpEnd_UI.GetComponent<AudioSource>().Stop();
        WarpEnd_UI.SetActive(false);

        WarpDialogue_UI.SetActive(false);
		BridgeBasic_UI.SetActive (true);
		Event_Dialogue_UI.SetActive (true);
		// Called only after the event dialogue UI is active again; the arguments true and 0 are
		// what ScriptLoad receives when the warp finishes.
		BridgeMng.ScriptLoad (true, 0);
	}

	void EventDialogueClick (GameObject Obj)
	{
		Event_Dialogue_UI.transform.FindChild ("DialogueFrame").GetComponent<BoxCollider> ().enabled = true;

		// The last character of the button name is parsed as the choice number, so Select_02 gives
		// index 1; a name that does not end in a digit makes int.Parse throw.
		BridgeMng.ScriptLoad (false, int.Parse (Obj.name [Obj.name.Length - 1].ToString ()) - 1);
	}

	/// <summary>
	/// 게임 오버 시에 나오는 버튼
	/// </summary>
	void BridgeBack ()
	{
        // Hides the game over panel before the main scene starts loading.
        transform.FindChild("GameOver").gameObject.SetActive(false);

        StartCoroutine(MainSceneLoad());
	}

	IEnumerator MainSceneLoad ()
	{
        // Reloads the saved game data before the scene changes.
        XmlSaveLoad.XmlScript.DataLoad("GameSaveData.xml");

		transform.FindChild ("LoadingPanel").gameObject.SetActive (true);

		TextAsset textXML = (TextAsset)Resources.Load ("XML/Bridge/Game_ToolTip") as TextAsset;
		XmlDocument xmldoc = new XmlDocument ();
		xmldoc.LoadXml (textXML.text);

		XmlNodeList elem = xmldoc.GetElementsByTagName ("ToolTip");

		// Integer Random.Range excludes the maximum, so any child of the first ToolTip element can
		// be picked and the index is always in range.
		transform.FindChild ("LoadingPanel/TooltipLabel").GetComponent<UILabel> ().text = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip",elem [0].ChildNodes [Random.Range (0, elem [0].ChildNodes.Count)].InnerText);

		// Waits half a second before the asynchronous load begins.
		yield return new WaitForSeconds (0.5f);
		AsyncOperation AO = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("01_Main");

		// Yields once per frame until the main scene has finished loading.
		while (!AO.isDone) {
			yield return true;
		}
	}

	void InfinityBackButton (GameObject Obj)
	{
		// Switches on the name of the clicked button's parent panel. The research panel clears
		// both infinity flags and returns to the main scene, while the unit and ship panels each
		// go back one step. Any other parent does nothing.
		switch (Obj.transform.parent.name) {
		case "Root UI 80 InfinityResearchUI":
			XmlSaveLoad.InfiSettingCheck = false;
			XmlSaveLoad.InfinityModeCheck = false;
			StartCoroutine (MainSceneLoad ());
			break;
		case "Root UI 80 InfinityUnitSelectUI":
			transform.FindChild ("Root UI 80 InfinityUnitSelectUI").gameObject.SetActive (false);
			transform.FindChild ("Root UI 80 InfinityResearchUI").gameObject.SetActive (true);
			break;
		case "Root UI 80 InfinityShipSelectUI":
			transform.FindChild ("Root UI 80 InfinityShipSelectUI").gameObject.SetActive (false);
			transform.FindChild ("Root UI 80 InfinityUnitSelectUI").gameObject.SetActive (true);
			break;
		}
	}
}
