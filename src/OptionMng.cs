/*
 * Runs an options panel whose settings live in XmlSaveLoad.Status_Data. Awake copies the saved
 * graphic level, sensitivity, music and effect volumes and language into the check marks, sliders
 * and flag buttons, and Start then translates the panel's labels from an XML text resource for the
 * chosen language. Graphic choices apply a named quality level and a capped screen resolution,
 * slider moves are rounded and written back at once, and a new flag choice reloads the main scene.
 * Confirm closes the panel and, in gameplay, restores the time scale kept by InGame_Button_Manager
 * and camera movement on GameMng. Awake's language pass must come before Start, since
 * OptionTextUIConvert reads the language it restores.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class OptionMng : MonoBehaviour {

    /// <summary>
    /// Set only in Awake, and only in scenes whose name begins with '1'. Confirm uses whether it is
    /// non-null to choose its in-game path.
    /// </summary>
    private GameMng IngameMng;

    private void Awake()
    {
        // Without saved status data the widgets keep their scene defaults, because
        // GraphicOption(null) and LangueOption(null) both read Status_Data.
        if (XmlSaveLoad.Status_Data != null)
        {
            // Null means restore the saved level rather than handle a click: it ticks the saved
            // level's box and reapplies the screen resolution.
            GraphicOption(null);

            float sensitive = XmlSaveLoad.Status_Data.SensitiveLevel;
            if (Application.platform == RuntimePlatform.IPhonePlayer) { sensitive /= 0.3f; }
            transform.FindChild("GameObject/SensitiveFrame/ProgressBar").GetComponent<UISlider>().value = sensitive;
            transform.FindChild("GameObject/MusicFrame/ProgressBar").GetComponent<UISlider>().value = XmlSaveLoad.Status_Data.MusicVolume;
            transform.FindChild("GameObject/EffectSoundFrame/ProgressBar").GetComponent<UISlider>().value = XmlSaveLoad.Status_Data.EffectSoundVolume;
            // Runs after the sliders so the panel is fully restored before Start localizes its
            // text. With null it also decides whether the flags can be pressed in this scene.
            LangueOption(null);
        }

        // Any scene whose name starts with '1' takes GameMng from the main camera, and that
        // includes "01_Main". Confirm takes its in-game path only if the camera actually carries
        // one.
        if (SceneManager.GetActiveScene().name[0] == '1')
        {
            IngameMng = Camera.main.GetComponent<GameMng>();
        }
    }

    // Use this for initialization
    void Start()
    {
        // Translation comes first because GetComponentsInChildren skips inactive objects by
        // default. Labels under the tutorial pages and HowPanel are only reached while those are
        // still active.
        OptionTextUIConvert(gameObject);

        // Each tutorial section starts with its Page hidden, and the whole HowPanel stays closed
        // until Tutorial opens it.
        transform.FindChild("HowPanel/02_Fleet/Page").gameObject.SetActive(false);
        transform.FindChild("HowPanel/03_Army/Page").gameObject.SetActive(false);
        transform.FindChild("HowPanel/04_Station/Page").gameObject.SetActive(false);
        transform.FindChild("HowPanel/05_InshipBat/Page").gameObject.SetActive(false);
        transform.FindChild("HowPanel/06_UnitBat/Page").gameObject.SetActive(false);

        transform.FindChild("HowPanel").gameObject.SetActive(false);

        // When the parent has no GameMng, the panel hides itself after its first Start, already
        // localized. Under a GameMng parent it stays visible.
        if (transform.parent.GetComponent<GameMng>() == null)
        {
            gameObject.SetActive(false);
        }
    }

    private void GameExit()
    {
        // Application.Quit ends the player; in the editor it has no effect.
        Application.Quit();
    }

    /// <summary>
    /// Closes the panel and, depending on the scene, hands control back to the gameplay or bridge
    /// scripts.
    /// </summary>
    public void Confirm()
    {
        if (IngameMng != null)
        {
            // The slow-mode overlay fades out only when slow mode is off; otherwise it stays
            // visible.
            if (IngameMng.SlowCheck == false)
            {
                transform.root.FindChild("04_SlowMode/Slow").GetComponent<TweenAlpha>().PlayReverse();
            }
            IngameMng.CameraMovingCheck = true;
            // The time scale kept in InGame_Button_Manager is read before that field is zeroed.
            // Swapping these two steps would leave the game at time scale 0.
            Time.timeScale = transform.parent.GetComponent<InGame_Button_Manager>().timescale;
            transform.parent.GetComponent<InGame_Button_Manager>().timescale = 0;
        }

        // In the bridge scene, the open panel is tracked through Bridge_ButtonManager.OptionCheck
        // on the root, which is cleared here as the panel closes.
        if (SceneManager.GetActiveScene().name == "04_Bridge")
        {
            transform.root.GetComponent<Bridge_ButtonManager>().OptionCheck = false;
        }

        // The popup's scale tween is rewound and re-enabled before deactivation, so its opening
        // animation plays from the start the next time the panel is shown.
        transform.FindChild("GameObject").GetComponent<TweenScale>().ResetToBeginning();
        transform.FindChild("GameObject").GetComponent<TweenScale>().enabled = true;

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Leaves the current scene for a menu after saving. In 01_Main itself it only closes the
    /// panel.
    /// </summary>
    private void MainScene()
    {
        // Saving happens whenever status data exists, even when no scene change follows, and it
        // also turns InfinityModeCheck off.
        if (XmlSaveLoad.Status_Data != null) {
            XmlSaveLoad.XmlScript.GameData_Save();
            XmlSaveLoad.InfinityModeCheck = false;
        }

        if (SceneManager.GetActiveScene().name != "01_Main")
        {
            // With game data loaded, the save file is read back and InShipMissionNumber cleared
            // before 03_ClearLoadScene loads. Without game data, 01_Main loads directly.
            if (XmlSaveLoad.Game_Data != null)
            {
                XmlSaveLoad.XmlScript.DataLoad("GameSaveData.xml");
                XmlSaveLoad.Game_Data.InShipMissionNumber = null;

                StartCoroutine(LoadSceneCoroutine("03_ClearLoadScene"));
            }
            else
            {
                StartCoroutine(LoadSceneCoroutine("01_Main"));
            }            
        }
        else
        {
            Confirm();
        }
    }

    /// <summary>
    /// Obj is the clicked LowCheck, MiddleCheck or HighCheck object, or null to pick the one
    /// matching the saved level. The method ticks that box, unticks the others, applies the quality
    /// level named LOW, MID or HIGH and stores its index as GraphicLevel, then reapplies the
    /// resolution.
    /// </summary>
    private void GraphicOption(GameObject Obj)
    {
        if ( Obj == null)
        {
            // The 0, 1 and 2 cases here and in ResolutionSetting match the stored index only when
            // the quality levels named LOW, MID and HIGH sit at those indices in
            // QualitySettings.names. Any other value is reset to 0 and shown as Low.
            switch (XmlSaveLoad.Status_Data.GraphicLevel)
            {
                case 0:
                    Obj = transform.FindChild("GameObject/GraphicFrame/LowCheck").gameObject;
                    break;
                case 1:
                    Obj = transform.FindChild("GameObject/GraphicFrame/MiddleCheck").gameObject;
                    break;
                case 2:
                    Obj = transform.FindChild("GameObject/GraphicFrame/HighCheck").gameObject;
                    break;
                default:
                    XmlSaveLoad.Status_Data.GraphicLevel = 0;
                    Obj = transform.FindChild("GameObject/GraphicFrame/LowCheck").gameObject;
                    break;
            }
        }

        // An object whose name is not one of the three boxes changes nothing here, but the
        // resolution is still reapplied below.
        switch (Obj.name)
        {
            case "LowCheck":
                // If the box is already ticked, quality is not reapplied. A repeated click, or a
                // startup restore onto a box already ticked in the scene, only refreshes the
                // resolution.
                if (Obj.transform.Find("Check").gameObject.activeSelf == false)
                {
                    Obj.transform.parent.FindChild("LowCheck/Check").gameObject.SetActive(true);
                    Obj.transform.parent.FindChild("MiddleCheck/Check").gameObject.SetActive(false);
                    Obj.transform.parent.FindChild("HighCheck/Check").gameObject.SetActive(false);

                    // Quality is found by name rather than by index. If no level is named LOW, the
                    // boxes still change but quality and GraphicLevel stay as they were.
                    for (int i = 0; i < QualitySettings.names.Length; i++)
                    {
                        if (QualitySettings.names[i] == "LOW")
                        {
                            QualitySettings.SetQualityLevel(i, false);
                            if (XmlSaveLoad.Status_Data != null)
                            {
                                XmlSaveLoad.Status_Data.GraphicLevel = i;
                            }
                            break;
                        }
                    }
                }
                break;
            case "MiddleCheck":
                if (Obj.transform.Find("Check").gameObject.activeSelf == false)
                {
                    Obj.transform.parent.FindChild("LowCheck/Check").gameObject.SetActive(false);
                    Obj.transform.parent.FindChild("MiddleCheck/Check").gameObject.SetActive(true);
                    Obj.transform.parent.FindChild("HighCheck/Check").gameObject.SetActive(false);

                    for (int i = 0; i < QualitySettings.names.Length; i++)
                    {
                        if (QualitySettings.names[i] == "MID")
                        {
                            QualitySettings.SetQualityLevel(i, false);
                            if (XmlSaveLoad.Status_Data != null)
                            {
                                XmlSaveLoad.Status_Data.GraphicLevel = i;
                            }
                            break;
                        }
                    }
                }
                break;
            case "HighCheck":
                if (Obj.transform.Find("Check").gameObject.activeSelf == false)
                {
                    Obj.transform.parent.FindChild("LowCheck/Check").gameObject.SetActive(false);
                    Obj.transform.parent.FindChild("MiddleCheck/Check").gameObject.SetActive(false);
                    Obj.transform.parent.FindChild("HighCheck/Check").gameObject.SetActive(true);

                    for (int i = 0; i < QualitySettings.names.Length; i++)
                    {
                        if (QualitySettings.names[i] == "HIGH")
                        {
                            QualitySettings.SetQualityLevel(i, false);
                            if (XmlSaveLoad.Status_Data != null)
                            {
                                XmlSaveLoad.Status_Data.GraphicLevel = i;
                            }
                            break;
                        }
                    }
                }
                break;
        }

        // The resolution is reapplied on every call, including the startup restore from Awake.
        StartCoroutine(ResolutionSetting(0f));
    }

    /// <summary>
    /// Caps the full-screen width for the current graphic level: 1280 for levels 0 and 1, 1600 for
    /// level 2. It keeps the aspect ratio of Platform_Manager.PM.StandardResolution. The wait comes
    /// after the resolution is set, so with the 0 used here it only delays the coroutine's end.
    /// </summary>
    IEnumerator ResolutionSetting(float waitTime)
    {
        int StandardWidth=0;
        switch (XmlSaveLoad.Status_Data.GraphicLevel)
        {
            case 0:
                StandardWidth = 1280;
                break;
            case 1:
                StandardWidth = 1280;
                break;
            case 2:
                StandardWidth = 1600;
                break;
            default:
                XmlSaveLoad.Status_Data.GraphicLevel = 0;
                StandardWidth = 1280;
                break;
        }

        int R_width = Platform_Manager.PM.StandardResolution.width;
        int R_height = Platform_Manager.PM.StandardResolution.height;

        // Screens no wider than the cap run at the standard resolution unchanged.
        if (R_width <= StandardWidth)
        {
            Screen.SetResolution(R_width, R_height, true);
        }
        else
        {
            float x = StandardWidth;
            // Integer division keeps the height/width ratio to four decimals. For 1920x1080 at
            // level 2, 1080*10000/1920 is 5625, times 0.0001 is 0.5625, and times 1600 gives 900,
            // so the screen becomes 1600x900. At level 0, a 2560x1440 screen gives the same ratio
            // and becomes 1280x720.
            float y = (R_height * 10000 / R_width) * 0.0001f;
            y *= x;
            Screen.SetResolution(Mathf.RoundToInt(x), Mathf.RoundToInt(y), true);
        }

        yield return new WaitForSeconds(waitTime);
    }
    /// <summary>
    /// Shows the monitor's current resolution in the Resolution label, followed by a fixed "[ 0 ]"
    /// suffix.
    /// </summary>
    private void ResolutionLog()
    {
        string str = "Current Res : " + Screen.currentResolution + " " + "[ " + 0 + " ]";

        transform.FindChild("GameObject/Resolution").GetComponent<UILabel>().text = str;
    }

    /// <summary>
    /// With null, it restores the saved language and sets whether the flags can be pressed. With a
    /// clicked flag background, it switches the language and reloads the main scene.
    /// </summary>
    private void LangueOption(GameObject Obj)
    {
        string ObjName=string.Empty;
        Color FlagColor = new Color();
        Color BackColor = new Color();
        bool buttoncheck = false;

        // Restore path. Flags default to white and pressable, and in 01_Main with no game data or
        // no ships they stay that way.
        if (Obj == null)
        {
            FlagColor = new Color(1, 1, 1);
            BackColor = new Color(1, 1, 1);
            buttoncheck = true;

            if (SceneManager.GetActiveScene().name == "01_Main")
            {
                // In the main scene with at least one ship saved, a filled ShipName_Eng keeps the
                // flags pressable. Otherwise the language is set from the saved data and the flags
                // are greyed and disabled.
                if (XmlSaveLoad.Game_Data != null && XmlSaveLoad.Game_Data.ShipInfo.Count > 0)
                {
                    if (XmlSaveLoad.Game_Data.ShipInfo[0].ShipName_Eng != null && XmlSaveLoad.Game_Data.ShipInfo[0].ShipName_Eng != string.Empty && XmlSaveLoad.Game_Data.ShipInfo[0].ShipName_Eng != "0")
                    {
                        FlagColor = new Color(1, 1, 1);
                        BackColor = new Color(1, 1, 1);
                        buttoncheck = true;
                    }
                    else
                    {
                        int sys1 = 0;

                        // sys1 stays 0, giving "Kor", when ShipName_Dch holds a value other than
                        // null, empty or "0". Otherwise it becomes 1, and the system language
                        // decides: Korean gives "Kor", any other gives "Eng".
                        if (XmlSaveLoad.Game_Data.ShipInfo[0].ShipName_Dch == null || XmlSaveLoad.Game_Data.ShipInfo[0].ShipName_Dch == string.Empty || XmlSaveLoad.Game_Data.ShipInfo[0].ShipName_Dch == "0")
                        {
                            sys1 = 1;
                        }                        

                        switch (sys1)
                        {
                            case 0:
                                XmlSaveLoad.Status_Data.GameLanguage = "Kor";
                                break;
                            case 1:
                                switch (Application.systemLanguage)
                                {
                                    case SystemLanguage.Korean:
                                        XmlSaveLoad.Status_Data.GameLanguage = "Kor";
                                        break;
                                    default:
                                        XmlSaveLoad.Status_Data.GameLanguage = "Eng";
                                        break;
                                }
                                break;
                            case 2:
                                switch (Application.systemLanguage)
                                {
                                    case SystemLanguage.Korean:
                                        XmlSaveLoad.Status_Data.GameLanguage = "Kor";
                                        break;
                                    case SystemLanguage.German:
                                        XmlSaveLoad.Status_Data.GameLanguage = "Dch";
                                        break;
                                    default:
                                        XmlSaveLoad.Status_Data.GameLanguage = "Eng";
                                        break;
                                }
                                break;
                        }

                        // Flags that are greyed, with both UIButtonMessage and the collider turned
                        // off, cannot be clicked, so the language just set stays.
                        FlagColor = new Color(50f / 255f, 50f / 255f, 50f / 255f);
                        BackColor = new Color(100f / 255f, 100f / 255f, 100f / 255f);
                        buttoncheck = false;
                    }
                }          
            }
            else {
                // Outside the main scene the flags are greyed and disabled on restore, so in other
                // scenes this panel's flags cannot change the language.
                FlagColor = new Color(50f / 255f, 50f / 255f, 50f / 255f);
                BackColor = new Color(100f / 255f, 100f / 255f, 100f / 255f);
                buttoncheck = false;
            }

            // The same colours and enabled state go to all five flags. The saved language's flag
            // is then lit white below, even when the others are grey.
            transform.FindChild("GameObject/Flag_KR").GetComponent<UITexture>().color = FlagColor;
            transform.FindChild("GameObject/Flag_KR/Background").GetComponent<UISprite>().color = BackColor;
            transform.FindChild("GameObject/Flag_KR/Background").GetComponent<UIButtonMessage>().enabled = buttoncheck;
            transform.FindChild("GameObject/Flag_KR/Background").GetComponent<BoxCollider>().enabled = buttoncheck;

            transform.FindChild("GameObject/Flag_US").GetComponent<UITexture>().color = FlagColor;
            transform.FindChild("GameObject/Flag_US/Background").GetComponent<UISprite>().color = BackColor;
            transform.FindChild("GameObject/Flag_US/Background").GetComponent<UIButtonMessage>().enabled = buttoncheck;
            transform.FindChild("GameObject/Flag_US/Background").GetComponent<BoxCollider>().enabled = buttoncheck;

            transform.FindChild("GameObject/Flag_GE").GetComponent<UITexture>().color = FlagColor;
            transform.FindChild("GameObject/Flag_GE/Background").GetComponent<UISprite>().color = BackColor;
            transform.FindChild("GameObject/Flag_GE/Background").GetComponent<UIButtonMessage>().enabled = buttoncheck;
            transform.FindChild("GameObject/Flag_GE/Background").GetComponent<BoxCollider>().enabled = buttoncheck;

            transform.FindChild("GameObject/Flag_RU").GetComponent<UITexture>().color = FlagColor;
            transform.FindChild("GameObject/Flag_RU/Background").GetComponent<UISprite>().color = BackColor;
            transform.FindChild("GameObject/Flag_RU/Background").GetComponent<UIButtonMessage>().enabled = buttoncheck;
            transform.FindChild("GameObject/Flag_RU/Background").GetComponent<BoxCollider>().enabled = buttoncheck;

            transform.FindChild("GameObject/Flag_UK").GetComponent<UITexture>().color = FlagColor;
            transform.FindChild("GameObject/Flag_UK/Background").GetComponent<UISprite>().color = BackColor;
            transform.FindChild("GameObject/Flag_UK/Background").GetComponent<UIButtonMessage>().enabled = buttoncheck;
            transform.FindChild("GameObject/Flag_UK/Background").GetComponent<BoxCollider>().enabled = buttoncheck;


            // An unknown language code leaves ObjName empty, so no flag is lit or checked and
            // GameLanguage ends up empty. OptionTextUIConvert in Start then picks a language from
            // the system language.
            switch (XmlSaveLoad.Status_Data.GameLanguage)
            {
                case "Kor":
                    ObjName = "Flag_KR";
                    transform.FindChild("GameObject/Flag_KR").GetComponent<UITexture>().color = new Color(1, 1, 1);
                    transform.FindChild("GameObject/Flag_KR/Background").GetComponent<UISprite>().color = new Color(1, 1, 1);
                    break;
                case "Eng":
                    ObjName = "Flag_US";
                    transform.FindChild("GameObject/Flag_US").GetComponent<UITexture>().color = new Color(1, 1, 1);
                    transform.FindChild("GameObject/Flag_US/Background").GetComponent<UISprite>().color = new Color(1, 1, 1);
                    break;
                case "Dch":
                    ObjName = "Flag_GE";
                    transform.FindChild("GameObject/Flag_GE").GetComponent<UITexture>().color = new Color(1, 1, 1);
                    transform.FindChild("GameObject/Flag_GE/Background").GetComponent<UISprite>().color = new Color(1, 1, 1);
                    break;
                case "Rus":
                    ObjName = "Flag_RU";
                    transform.FindChild("GameObject/Flag_RU").GetComponent<UITexture>().color = new Color(1, 1, 1);
                    transform.FindChild("GameObject/Flag_RU/Background").GetComponent<UISprite>().color = new Color(1, 1, 1);
                    break;
                case "Ukr":
                    ObjName = "Flag_UK";
                    transform.FindChild("GameObject/Flag_UK").GetComponent<UITexture>().color = new Color(1, 1, 1);
                    transform.FindChild("GameObject/Flag_UK/Background").GetComponent<UISprite>().color = new Color(1, 1, 1);
                    break;
            }

            // Clearing the language lets the switch below pass its early-return test, so the saved
            // language is written back and its check mark set. For a saved "Rus", ObjName is
            // Flag_RU, GameLanguage becomes empty and then "Rus" again, with only the RU check
            // shown.
            XmlSaveLoad.Status_Data.GameLanguage = string.Empty;
        }
        else
        {
            // A click arrives on the flag's Background child, so the flag name comes from its
            // parent, such as Flag_US.
            ObjName = Obj.transform.parent.name;
        }

        // Each flag maps to one language code. Choosing the language already set returns at once,
        // with no check change and no reload.
        switch (ObjName)
        {
            case "Flag_KR":
                if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") { return; }
                XmlSaveLoad.Status_Data.GameLanguage = "Kor";
                transform.FindChild("GameObject/Flag_US/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_KR/Background/Check").gameObject.SetActive(true);
                transform.FindChild("GameObject/Flag_GE/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_RU/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_UK/Background/Check").gameObject.SetActive(false);
                break;
            case "Flag_US":
                if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") { return; }
                XmlSaveLoad.Status_Data.GameLanguage = "Eng";
                transform.FindChild("GameObject/Flag_US/Background/Check").gameObject.SetActive(true);
                transform.FindChild("GameObject/Flag_KR/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_GE/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_RU/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_UK/Background/Check").gameObject.SetActive(false);
                break;
            case "Flag_GE":
                if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") { return; }
                XmlSaveLoad.Status_Data.GameLanguage = "Dch";
                transform.FindChild("GameObject/Flag_US/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_KR/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_GE/Background/Check").gameObject.SetActive(true);
                transform.FindChild("GameObject/Flag_RU/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_UK/Background/Check").gameObject.SetActive(false);
                break;
            case "Flag_RU":
                if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") { return; }
                XmlSaveLoad.Status_Data.GameLanguage = "Rus";
                transform.FindChild("GameObject/Flag_US/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_KR/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_GE/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_RU/Background/Check").gameObject.SetActive(true);
                transform.FindChild("GameObject/Flag_UK/Background/Check").gameObject.SetActive(false);
                break;
            case "Flag_UK":
                if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") { return; }
                XmlSaveLoad.Status_Data.GameLanguage = "Ukr";
                transform.FindChild("GameObject/Flag_US/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_KR/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_GE/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_RU/Background/Check").gameObject.SetActive(false);
                transform.FindChild("GameObject/Flag_UK/Background/Check").gameObject.SetActive(true);
                break;
        }

        // Only a real click reloads 01_Main so the new language takes effect; the restore path
        // stops here.
        if (Obj == null) { return; }

        StartCoroutine(LoadSceneCoroutine("01_Main"));
    }

    /// <summary>
    /// Starts an asynchronous scene load and yields once per frame until it reports done.
    /// </summary>
    public IEnumerator LoadSceneCoroutine(string sceneName)
    {
        AsyncOperation AO = SceneManager.LoadSceneAsync(sceneName);
        while (!AO.isDone)
        {
            yield return true;
        }
        yield return new WaitForSeconds(0f);
    }

    public void LoadScene(string sceneName)
    {
        // Loads the scene synchronously, unlike LoadSceneCoroutine.
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// UIProgressBar.current is the bar raising the change, and the name of its parent frame picks
    /// which setting is written. Each value is rounded to two decimals, so 0.734 becomes 0.73.
    /// Nothing is written when Status_Data is null.
    /// </summary>
    public void Slider_Change()
    {
        float value = UIProgressBar.current.value;
        switch (UIProgressBar.current.transform.parent.name)
        {
            case "SensitiveFrame":
                if (XmlSaveLoad.Status_Data != null) {
                    // Rounded to two decimals, so 0.456 is stored as 0.46. On iPhone the stored
                    // sensitivity is then scaled by 0.3, so 0.46 becomes 0.138. Awake undoes that
                    // scaling when it loads the value back into the slider.
                    XmlSaveLoad.Status_Data.SensitiveLevel = Mathf.Round(value * 100) * 0.01f;
                    switch (Application.platform)
                    {
                        case RuntimePlatform.Android:
                            break;
                        case RuntimePlatform.IPhonePlayer:
                            XmlSaveLoad.Status_Data.SensitiveLevel *= 0.3f;
                            break;
                        default:
                            break;
                    }
                }
                break;
            case "MusicFrame":
                if (XmlSaveLoad.Status_Data != null)
                {
                    XmlSaveLoad.Status_Data.MusicVolume = Mathf.Round(value * 100) * 0.01f;
                    // Music and effect volumes are applied through XmlScript right away, while
                    // sensitivity is only stored.
                    XmlSaveLoad.XmlScript.MusicVolumeControl(null);
                }
                break;
            case "EffectSoundFrame":
                if (XmlSaveLoad.Status_Data != null) {
                    XmlSaveLoad.Status_Data.EffectSoundVolume = Mathf.Round(value * 100) * 0.01f;
                    XmlSaveLoad.XmlScript.EffectVolumeControl();
                }
                break;
        }
    }

    private void Tutorial()
    {
        // Opens the how-to panel, whose section pages Start left hidden.
        transform.FindChild("HowPanel").gameObject.SetActive(true);
    }

    /// <summary>
    /// Translates every active UILabel under Obj using the Resource_String_Main XML text resource
    /// and the current language code.
    /// </summary>
    public void OptionTextUIConvert(GameObject Obj)
    {
        string sys5 = null;
        
        // If no language is saved, one is picked from the system language and written back, with
        // English as the fallback. It is written back only when Status_Data exists.
        if (XmlSaveLoad.Status_Data != null && XmlSaveLoad.Status_Data.GameLanguage != null && XmlSaveLoad.Status_Data.GameLanguage != string.Empty) {
            sys5 = XmlSaveLoad.Status_Data.GameLanguage;
        }
        else {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    sys5 = "Kor";
                    break;
                case SystemLanguage.English:
                    sys5 = "Eng";
                    break;
                case SystemLanguage.German:
                    sys5 = "Dch";
                    break;
                case SystemLanguage.Russian:
                    sys5 = "Rus";
                    break;
                case SystemLanguage.Ukrainian:
                    sys5 = "Ukr";
                    break;
                default:
                    sys5 = "Eng";
                    break;
            }
            if (XmlSaveLoad.Status_Data != null) { XmlSaveLoad.Status_Data.GameLanguage = sys5; }
        }

        TextAsset MainNameText;
        XmlDocument xmlTextDoc = new XmlDocument();
        MainNameText = Resources.Load("XML/Text/Resource_String_Main") as TextAsset;
        xmlTextDoc.LoadXml(MainNameText.text);
        // Entries are the child nodes of the document's last node. A label is matched when its
        // object name equals an entry's inner XML, and the text comes from that entry's attribute
        // named by the language code, such as Kor or Eng.
        XmlNodeList nodes = xmlTextDoc.LastChild.ChildNodes;
        Resources.UnloadUnusedAssets();

        UILabel[] child = Obj.GetComponentsInChildren<UILabel>();

        for (int i = 0; i < child.Length; i++)
        {
            // Labels whose object name starts with 'D' are left as they are.
            if (child[i].gameObject.name[0] == 'D') { continue; }
            for (int j = 0; j < nodes.Count; j++)
            {
                // The first matching entry wins. An entry with no attribute for the current code
                // makes Attributes[sys5] null, and reading its text then throws.
                if (child[i].gameObject.name == nodes[j].InnerXml)
                {
                    child[i].text = nodes[j].Attributes[sys5].InnerText;
                    break;
                }
            }
        }
    }
}
