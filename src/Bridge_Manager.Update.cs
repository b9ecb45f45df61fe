/*
 * Sets up and refreshes the infinity-mode ship selection panel, loads event choice scripts and
 * difficulty event rates from XML resources, turns the Escape key into a back action across the
 * bridge panels, and applies a pending event reward to the saved game data. The methods share the
 * global XmlSaveLoad status and game data and the ButtonMng panel references.
 * InfinityShipSelectSetting builds the ship slots and models and must run before
 * InfinityShipSelectReset, which only refreshes lock state and the confirm button.
 * InfinitySettingEnd clears InfiSettingCheck, and RewardUpdate does nothing while that flag is
 * set.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public partial class Bridge_Manager : MonoBehaviour
{
    #region Infinity

    /// <summary>
    /// Fills every ship slot of the infinity ship select panel: localized name, select-button text,
    /// lock state, a 3D model and the unlock cost. Then it hides the unit select panel and shows
    /// this one.
    /// </summary>
    public void InfinityShipSelectSetting()
    {
        Transform ShipSelectUI = ButtonMng.transform.FindChild("Root UI 80 InfinityShipSelectUI");

        // Cost

        ShipSelectUI.FindChild("BottomLine/CostIcon/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.InfinityCost.ToString();

        // Unlock

        if (XmlSaveLoad.Status_Data.InfinityShipUnLock.Length == 14)
            XmlSaveLoad.Status_Data.InfinityShipUnLock = new bool[16];

        // Before this loop, a 14-entry unlock array is replaced by a new 16-entry array, so every
        // flag in it starts false. Slots are found by zero-padded index: ship 0 uses "00_Slot" and
        // ship 11 uses "11_Slot". InfinityShipUnLock[i] is read for each ship, so ShipInfo.Count
        // must not exceed the array length.
        for (int i = 0; i < XmlSaveLoad.Game_Data.ShipInfo.Count; i++)
        {
            // The name label shows a 1-based number, so ship 0 named "X" becomes "1. X". If
            // GameLanguage matches none of the five codes, the label keeps whatever text it
            // already had.
            if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.ShipInfo[i].ShipName;
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.ShipInfo[i].ShipName_Eng;
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.ShipInfo[i].ShipName_Dch;
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.ShipInfo[i].ShipName_Rus;
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Name/DLabel").GetComponent<UILabel>().text = (i + 1).ToString() + ". " + XmlSaveLoad.Game_Data.ShipInfo[i].ShipName_Ukr;

            // The select button's caption comes from entry 16 of the shared ConvertString table,
            // and every slot gets the same text.
            ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").GetComponent<UILabel>().text = ConvertString[16];

            // Unlocked ships show the select button and hide the cost icon and lock overlay.
            // Locked ships get the reverse, so only one of button or cost is ever visible.
            if (XmlSaveLoad.Status_Data.InfinityShipUnLock[i])
            {
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").gameObject.SetActive(true);
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon").gameObject.SetActive(false);
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Locked").gameObject.SetActive(false);
            }
            else
            {
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").gameObject.SetActive(false);
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon").gameObject.SetActive(true);
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Locked").gameObject.SetActive(true);
            }

            // Model

            GameObject model = null;

            // The model is looked up as a slot child named after ShipIndex. An existing model is
            // reused, so calling this method again does not stack duplicate models in a slot.
            if (ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/" + XmlSaveLoad.Game_Data.ShipInfo[i].ShipIndex) != null)
                model = ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/" + XmlSaveLoad.Game_Data.ShipInfo[i].ShipIndex).gameObject;

            if (model == null)
            {
                // No model under the slot yet, so the prefab is loaded from Resources by ShipIndex
                // and instantiated.
                model = Resources.Load("Prefab/Bridge/Bridge Model/" + XmlSaveLoad.Game_Data.ShipInfo[i].ShipIndex) as GameObject;
                GameObject modelOb = Instantiate(model, Vector3.zero, Quaternion.identity) as GameObject;

                // Naming the instance after ShipIndex is what lets the lookup above find it on the
                // next call. Changing this name would create a new model every time the panel
                // opens.
                modelOb.name = XmlSaveLoad.Game_Data.ShipInfo[i].ShipIndex;
                // The model is placed in slot-local coordinates after parenting: raised and pushed
                // back, and scaled by 600 to show at a visible size inside the UI hierarchy.
                modelOb.transform.parent = ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot");
                modelOb.transform.localPosition = new Vector3(0, 300, 100);
                modelOb.transform.localScale = new Vector3(600, 600, 600);
            }

            // Cost Set

            TextAsset Solider_Select = Resources.Load("XML/Infinity/Infinite_UnitSelect") as TextAsset;
            // The unit select XML is loaded and parsed again for every ship in the loop. The cost
            // label takes SelectCost from the UnitSelect node whose UnitIndex equals this ship's
            // ShipIndex. If several nodes match, the last one wins; if none match, the label keeps
            // its previous text.
            XmlDocument Solider_SelectDoc = new XmlDocument();
            Solider_SelectDoc.LoadXml(Solider_Select.text);

            XmlNodeList Solider_SelectList = Solider_SelectDoc.GetElementsByTagName("UnitSelect");

            foreach (XmlNode node in Solider_SelectList)
            {
                if (node["UnitIndex"].InnerText == XmlSaveLoad.Game_Data.ShipInfo[i].ShipIndex)
                    ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon/DCostLabel").GetComponent<UILabel>().text = node["SelectCost"].InnerText;
            }
        }

        // The unit select panel is hidden before the ship select panel is shown, so only one of
        // the two is active.
        ButtonMng.transform.FindChild("Root UI 80 InfinityUnitSelectUI").gameObject.SetActive(false);
        ShipSelectUI.gameObject.SetActive(true);

        // The whole panel goes to XmlScript.TextUIConvert only after the names, button text and
        // costs above are in place.
        XmlSaveLoad.XmlScript.TextUIConvert(ShipSelectUI.gameObject);
    }

    /// <summary>
    /// Light refresh of an already built ship select panel: the cost total and each slot's lock
    /// state, without touching names or models. It uses the same slot paths as
    /// InfinityShipSelectSetting, so it relies on that method having run first.
    /// </summary>
    public void InfinityShipSelectReset()
    {
        Transform ShipSelectUI = ButtonMng.transform.FindChild("Root UI 80 InfinityShipSelectUI");

        // Cost

        ShipSelectUI.FindChild("BottomLine/CostIcon/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.InfinityCost.ToString();

        // Same lock rule as in InfinityShipSelectSetting: select button shown only for unlocked
        // ships, cost icon and lock overlay otherwise.
        for (int i = 0; i < XmlSaveLoad.Game_Data.ShipInfo.Count; i++)
        {
            if (XmlSaveLoad.Status_Data.InfinityShipUnLock[i])
            {
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").gameObject.SetActive(true);
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon").gameObject.SetActive(false);
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Locked").gameObject.SetActive(false);
            }
            else
            {
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/BRIDGE_BATTLE_BUTTON_SELECT_02").gameObject.SetActive(false);
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Button/CostIcon").gameObject.SetActive(true);
                ShipSelectUI.FindChild("Scroll View/" + i.ToString("00") + "_Slot/Locked").gameObject.SetActive(true);
            }
        }

        // Counts the empty entries among the first three FinalShip values, where -1 marks an empty
        // pick. FinalShip must hold at least three entries.
        int InitCheck = 0;

        for (int i = 0; i < 3; i++)
        {
            if (XmlSaveLoad.Game_Data.FinalShip[i] == -1)
                InitCheck++;
        }

        // All three empty, for example {-1,-1,-1}, gives 3 and greys the confirm button. Any
        // chosen ship, for example {2,-1,-1}, gives 1 and turns it green.
        if (InitCheck == 3)
        {
            ShipSelectUI.FindChild("Button").GetComponent<UISprite>().color = Color.gray;
            // The TweenColor start colour is set to match the sprite colour so the button's tween
            // begins from the state just applied.
            ShipSelectUI.FindChild("Button").GetComponent<TweenColor>().from = Color.gray;
        }
        else
        {
            // Green comes from ButtonMng.GreenColor, the same highlight the bridge buttons use
            // elsewhere in this file.
            ShipSelectUI.FindChild("Button").GetComponent<UISprite>().color = ButtonMng.GreenColor;
            ShipSelectUI.FindChild("Button").GetComponent<TweenColor>().from = ButtonMng.GreenColor;
        }
    }

    /// <summary>
    /// Closes infinity setup. It clears InfiSettingCheck, which lets RewardUpdate apply rewards
    /// again, copies the infinity cost into the bridge top bar, hides the ship select panel and
    /// shows the bridge and warp panels.
    /// </summary>
    public void InfinitySettingEnd()
    {
        XmlSaveLoad.InfiSettingCheck = false;

        ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/InfinityCost/DynamicLabel").GetComponent<UILabel>().text = XmlSaveLoad.Status_Data.InfinityCost.ToString();

        ButtonMng.transform.FindChild("Root UI 80 InfinityShipSelectUI").gameObject.SetActive(false);
        ButtonMng.BridgeBasic_UI.SetActive(true);
        ButtonMng.WarpBasic_UI.SetActive(true);
    }
    #endregion

    /// <summary>
    /// Loads the selectable event scripts and attaches them to each event in
    /// XmlScript.EventScriptList. The text for each script comes from one of five numbered string
    /// files.
    /// </summary>
    private void SelectScriptInject()
    {
        // Station Select Script 가져오기

        List<SelectScript> SelectScript = new List<SelectScript>();

        // Holds one node list per string file: index 0 for file 01 up to index 4 for file 05.
        XmlNodeList[] SelectScript01 = new XmlNodeList[5];

        for (int i = 1; i < 6; i++)
        {
            // Builds the path from the loop counter, so i = 3 loads
            // "Resource_String_Event_Script_03".
            TextAsset Character = Resources.Load("XML/Text/Resource_String_Event_Script_0" + i.ToString()) as TextAsset;
            XmlDocument CharacterDoc = new XmlDocument();
            CharacterDoc.LoadXml(Character.text);

            // Keeps the child nodes of the document's last top-level node. The parsed XmlDocument
            // stays reachable through this list, so the TextAsset can be unloaded right after
            // parsing.
            SelectScript01[i - 1] = CharacterDoc.LastChild.ChildNodes;
            Resources.UnloadAsset(Character);
        }

        // Infinity mode reads its event scripts from a separate file. Both branches build
        // SelectScript objects the same way.
        if (!XmlSaveLoad.InfinityModeCheck)
        {
            TextAsset Solider_Skill = Resources.Load("XML/Bridge/Bridge_Event_Script") as TextAsset;
            XmlDocument Solider_SkillDoc = new XmlDocument();
            Solider_SkillDoc.LoadXml(Solider_Skill.text);

            XmlNodeList Solider_SkillList = Solider_SkillDoc.GetElementsByTagName("Script");

            // The first character of ScriptTxet picks the string file: "3..." gives index 2, which
            // is file 03. A first character that is not a digit from 1 to 5 makes int.Parse throw
            // or puts the index outside the array.
            foreach (XmlNode node in Solider_SkillList)
                SelectScript.Add(new SelectScript(node, SelectScript01[int.Parse(node["ScriptTxet"].InnerText[0].ToString()) - 1]));
        }
        else
        {
            TextAsset Solider_Skill = Resources.Load("XML/Infinity/Infinite_Bridge_Event_Script") as TextAsset;
            XmlDocument Solider_SkillDoc = new XmlDocument();
            Solider_SkillDoc.LoadXml(Solider_Skill.text);

            XmlNodeList Solider_SkillList = Solider_SkillDoc.GetElementsByTagName("Script");

            foreach (XmlNode node in Solider_SkillList)
                SelectScript.Add(new SelectScript(node, SelectScript01[int.Parse(node["ScriptTxet"].InnerText[0].ToString()) - 1]));
        }

        // Links each event's SelectScriptIndex entries, in order, to the first SelectScript with
        // the same Index and appends it to SelectScriptNum. Indices with no match are skipped, and
        // because of the break a duplicate Index only ever uses its first entry. SelectScriptNum
        // is appended to without being cleared first.
        for (int i = 0; i < XmlSaveLoad.XmlScript.EventScriptList.Count; i++)
        {
            for (int j = 0; j < XmlSaveLoad.XmlScript.EventScriptList[i].SelectScriptIndex.Count; j++)
            {
                for (int k = 0; k < SelectScript.Count; k++)
                {
                    if (XmlSaveLoad.XmlScript.EventScriptList[i].SelectScriptIndex[j] == SelectScript[k].Index)
                    {
                        XmlSaveLoad.XmlScript.EventScriptList[i].SelectScriptNum.Add(SelectScript[k]);
                        break;
                    }
                }
            }
        }

        return;
    }

    /// <summary>
    /// Finds the EventRate node whose EventDifficultyType equals CurrentGameLevel and makes it
    /// CurrentEventRate. With LevelChange true it also treats this as entering a new level. If no
    /// node matches, CurrentEventRate is left as it was.
    /// </summary>
    void LevelChange(bool LevelChange)
    {
        TextAsset EventRate = Resources.Load("XML/Bridge/Bridge_EventRate") as TextAsset;
        XmlDocument EventRateDoc = new XmlDocument();
        EventRateDoc.LoadXml(EventRate.text);

        XmlNodeList EventRateList = EventRateDoc.GetElementsByTagName("EventRate");

        foreach (XmlNode node in EventRateList)
        {
            if (LevelChange)
            {
                if (int.Parse(node["EventDifficultyType"].InnerText) == CurrentGameLevel)
                {
                    CurrentEventRate = new EventRate(node);

                    // Achievements are reported only when a platform manager exists, and only for
                    // levels 2 to 5. Level 1 and levels above 5 report nothing.
                    if (Platform_Manager.PM != null)
                    {
                        if (CurrentGameLevel == 2)
                            Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_LEVEL_2");
                        else if (CurrentGameLevel == 3)
                            Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_LEVEL_3");
                        else if (CurrentGameLevel == 4)
                            Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_LEVEL_4");
                        else if (CurrentGameLevel == 5)
                            Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_LEVEL_5");
                    }

                    // Entering a level stores it in the save data, refills the remaining parsec
                    // count from the new rate's MaxLevelParsec and restarts the warp count at
                    // zero.
                    XmlSaveLoad.Game_Data.Level = CurrentGameLevel;
                    XmlSaveLoad.Game_Data.CurrentRemainParsec = CurrentEventRate.MaxLevelParsec;
                    XmlSaveLoad.Game_Data.CurrentWarpCount = 0;
                    return;
                }
            }
            else
            {
                // With LevelChange false, only CurrentEventRate is reloaded. Level, parsec and
                // warp count stay unchanged, so this path suits restoring a level already in
                // progress.
                if (int.Parse(node["EventDifficultyType"].InnerText) == CurrentGameLevel)
                {
                    CurrentEventRate = new EventRate(node);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame and treats Escape as the back button. An open options window is confirmed
    /// and closed first. Otherwise ButtonMng.CurrentBackUI names the panel being backed out of, and
    /// each case hides it, refreshes the panel underneath and sets CurrentBackUI to the parent
    /// panel's name.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ButtonMng.OptionCheck)
            {
                transform.FindChild("Option").GetComponent<OptionMng>().Confirm();
                ButtonMng.OptionCheck = false;
            }
            else
            {
                switch (ButtonMng.CurrentBackUI)
                {
                    case "Bridge":

                        // On the bridge itself, back opens the options menu, except while a warp
                        // is in progress, when Escape does nothing.
                        if (!ButtonMng.WarpCheck)
                        {
                            ButtonMng.Option();
                        }

                        break;

                    case "Fleet":
                        // Fleet back-navigation only applies in the "04_Bridge" scene. In any
                        // other scene Escape opens options instead, as in the ShipInfo and
                        // ShipRepair cases.
                        UnityEngine.SceneManagement.Scene LoadScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();

                        if (LoadScene.name == "04_Bridge")
                        {
                            // The previously highlighted bottom button is greyed and the bridge
                            // button highlighted green, with its tween starting from green so it
                            // does not flash back to grey.
                            ButtonMng.Current_Button.GetComponent<UISprite>().color = Color.gray;
                            ButtonMng.Current_Button = ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine/BridgeButton").gameObject;
                            ButtonMng.Current_Button.GetComponent<UISprite>().color = ButtonMng.GreenColor;
                            ButtonMng.Current_Button.GetComponent<TweenColor>().from = ButtonMng.GreenColor;
                            ButtonMng.Current_UI = ButtonMng.WarpBasic_UI;
                            ButtonMng.BackButton.GetComponent<UISprite>().color = new Color(0.29411766f, 0.29411766f, 0.29411766f);
                            ButtonMng.BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.gray;
                            ButtonMng.FleetInformation_UI.SetActive(false);
                            ButtonMng.WarpBasic_UI.SetActive(true);
                            // The chained assignment sets both CurrentUIName and CurrentBackUI to
                            // "Bridge".
                            ButtonMng.CurrentBackUI = ButtonMng.CurrentUIName = "Bridge";
                        }
                        else
                        {
                            ButtonMng.Option();
                        }
                        break;

                    case "Soldier":
                        ButtonMng.Current_Button.GetComponent<UISprite>().color = Color.gray;
                        ButtonMng.Current_Button = ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine/BridgeButton").gameObject;
                        ButtonMng.Current_Button.GetComponent<UISprite>().color = ButtonMng.GreenColor;
                        ButtonMng.Current_Button.GetComponent<TweenColor>().from = ButtonMng.GreenColor;
                        ButtonMng.Current_UI = ButtonMng.WarpBasic_UI;
                        ButtonMng.BackButton.GetComponent<UISprite>().color = new Color(0.29411766f, 0.29411766f, 0.29411766f);
                        ButtonMng.BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.gray;
                        ButtonMng.CompanyInformation_UI.SetActive(false);
                        ButtonMng.WarpBasic_UI.SetActive(true);
                        ButtonMng.CurrentBackUI = ButtonMng.CurrentUIName = "Bridge";
                        break;

                    case "ShipInfo":
                        UnityEngine.SceneManagement.Scene LoadScene1 = UnityEngine.SceneManagement.SceneManager.GetActiveScene();

                        if (LoadScene1.name == "04_Bridge")
                        {
                            // From ship detail back to the fleet list: the chained assignment
                            // empties both the skill name and description labels, and the selected
                            // skill icon is greyed. The fleet list is rebuilt before it is shown.
                            ButtonMng.CurrentBackUI = "Fleet";
                            ButtonMng.Current_UI.SetActive(false);
                            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = string.Empty;
                            if (ButtonMng.CurrentSkillObj != null)
                                ButtonMng.CurrentSkillObj.color = Color.gray;

                            ButtonMng.Current_UI = ButtonMng.FleetInformation_UI;
                            FleetInfomationSetting();
                            ButtonMng.Current_UI.SetActive(true);
                        }
                        else
                        {
                            ButtonMng.Option();
                        }
                        break;

                    case "UnitInfo":
                        // Mirrors the ShipInfo case for units: back to the company list, rebuilt
                        // by CompanyInfomationSetting before it is shown.
                        ButtonMng.CurrentBackUI = "Soldier";
                        ButtonMng.Current_UI.SetActive(false);
                        ButtonMng.Current_UI = ButtonMng.CompanyInformation_UI;
                        CompanyInfomationSetting();
                        ButtonMng.Current_UI.SetActive(true);
                        break;

                    case "ShipItemSlot":
                        ButtonMng.CurrentBackUI = "ShipInfo";
                        // Setting CurrentSelectEquipSlotNum to -1 drops the equipment slot
                        // selection. The info panel for CurrentSlotNum is rebuilt, and only the
                        // item slot overlay is hidden; Current_UI stays on the info panel.
                        CurrentSelectEquipSlotNum = -1;
                        ShipInfomationSetting(ButtonMng.CurrentSlotNum);
                        ButtonMng.ShipItemSlot_UI.SetActive(false);
                        break;

                    case "UnitItemSlot":
                        ButtonMng.CurrentBackUI = "UnitInfo";
                        CurrentSelectEquipSlotNum = -1;
                        UnitInfomationSetting(ButtonMng.CurrentSlotNum);
                        ButtonMng.UnitItemSlot_UI.SetActive(false);
                        break;

                    case "ShipRepair":
                        UnityEngine.SceneManagement.Scene LoadScene2 = UnityEngine.SceneManagement.SceneManager.GetActiveScene();

                        if (LoadScene2.name == "04_Bridge")
                        {
                            ButtonMng.CurrentBackUI = "ShipInfo";
                            ShipInfomationSetting(ButtonMng.CurrentSlotNum);
                            ButtonMng.ShipRepair_UI.SetActive(false);
                        }
                        else
                        {
                            ButtonMng.Option();
                        }
                        break;

                    // Upgrade, cure and training overlays all close the same way: refresh the
                    // owning ship or unit info for CurrentSlotNum, then hide the overlay.
                    case "ShipUpgrade":
                        ButtonMng.CurrentBackUI = "ShipInfo";
                        ShipInfomationSetting(ButtonMng.CurrentSlotNum);
                        ButtonMng.ShipUpgrade_UI.SetActive(false);
                        break;

                    case "UnitCure":
                        ButtonMng.CurrentBackUI = "UnitInfo";
                        UnitInfomationSetting(ButtonMng.CurrentSlotNum);
                        ButtonMng.UnitCure_UI.SetActive(false);
                        break;

                    case "UnitTraning":
                        ButtonMng.CurrentBackUI = "UnitInfo";
                        UnitInfomationSetting(ButtonMng.CurrentSlotNum);
                        ButtonMng.UnitTraning_UI.SetActive(false);
                        break;

                    case "SpaceStation":
                        // EventChoiceUI runs before the station panels are hidden. The back button
                        // is then dimmed because the bridge is the top level.
                        EventChoiceUI();
                        ButtonMng.CurrentUIName = ButtonMng.CurrentBackUI = "Bridge";
                        ButtonMng.Current_UI.SetActive(false);
                        ButtonMng.BackButton.GetComponent<UISprite>().color = new Color(0.29411766f, 0.29411766f, 0.29411766f);
                        ButtonMng.BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.gray;

                        // The station music is swapped back to the main track only if the station
                        // clip is the one currently assigned. Any other clip keeps playing.
                        if (transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip == Station)
                        {
                            transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip = Main;
                            transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().Play();
                        }

                        ButtonMng.Station_UI.SetActive(false);
                        ButtonMng.WarpBasic_UI.SetActive(true);
                        // Here the old button's tween start is also reset to grey, unlike in the
                        // Fleet and Soldier cases.
                        ButtonMng.Current_Button.GetComponent<UISprite>().color = Color.gray;
                        ButtonMng.Current_Button.GetComponent<TweenColor>().from = Color.gray;
                        ButtonMng.Current_Button = ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine/BridgeButton").gameObject;
                        ButtonMng.Current_Button.GetComponent<UISprite>().color = ButtonMng.GreenColor;
                        ButtonMng.Current_Button.GetComponent<TweenColor>().from = ButtonMng.GreenColor;
                        ButtonMng.Current_UI = ButtonMng.WarpBasic_UI;
                        break;

                    case "Lounge":
                        // Lounge, Service and Store each reset their station state, clear any
                        // highlighted selection and return to the station main panel, with
                        // CurrentBackUI set to "SpaceStation".
                        ButtonMng.SpaceStationStoreReset();

                        if (ButtonMng.Current_StationButton != null)
                            ButtonMng.Current_StationButton.GetComponent<UISprite>().color = Color.black;

                        ButtonMng.CurrentBackUI = "SpaceStation";
                        ButtonMng.Lounge_UI.SetActive(false);
                        ButtonMng.Station_UI.SetActive(true);
                        break;

                    case "Service":
                        ButtonMng.SpaceStationServiceReset();

                        ButtonMng.CurrentBackUI = "SpaceStation";
                        ButtonMng.ServiceCenter_UI.SetActive(false);
                        ButtonMng.Station_UI.SetActive(true);
                        break;

                    case "Store":
                        ButtonMng.SpaceStationStoreReset();

                        if (ButtonMng.StoreSlot != null)
                            ButtonMng.StoreSlot.GetComponent<UISprite>().color = Color.gray;

                        ButtonMng.CurrentBackUI = "SpaceStation";
                        ButtonMng.Store_UI.SetActive(false);
                        ButtonMng.Station_UI.SetActive(true);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Applies the pending EventReward once and then clears it. Nothing happens when Index is null
    /// or "0", or while InfiSettingCheck is set during infinity setup. Game_Data.EventReward and
    /// InfiSettingCheck are its only inputs.
    /// </summary>
    void RewardUpdate()
    {
        if (XmlSaveLoad.Game_Data.EventReward.Index != null && XmlSaveLoad.Game_Data.EventReward.Index != "0" && !XmlSaveLoad.InfiSettingCheck)
        {
            // The first four characters of Index pick the reward type. Index must be at least 4
            // characters long, and at least 6 for the "1104" case, or Substring throws.
            switch (XmlSaveLoad.Game_Data.EventReward.Index.ToString().Substring(0, 4))
            {
                case "1104":
                    // Characters 4 and 5 pick the currency. "110401" parses to 1 and adds gold;
                    // "110403" parses to 3 and adds particles. The amount is drawn between
                    // MinValue and MaxValue.
                    if (int.Parse(XmlSaveLoad.Game_Data.EventReward.Index.ToString().Substring(4, 2)) <= 2)
                        XmlSaveLoad.Game_Data.RewardGold += Random.Range(XmlSaveLoad.Game_Data.EventReward.MinValue, XmlSaveLoad.Game_Data.EventReward.MaxValue);
                    else
                        XmlSaveLoad.Game_Data.RewardParticle += Random.Range(XmlSaveLoad.Game_Data.EventReward.MinValue, XmlSaveLoad.Game_Data.EventReward.MaxValue);
                    break;
                case "1201":
                    // Cuts MinValue from the remaining warp count of every research in progress.
                    // Each entry is read into a local, reduced and written back at the same index.
                    // Nothing here stops the count from going below zero.
                    for (int i = 0; i < XmlSaveLoad.Game_Data.CurrentResearchingList.Count; i++)
                    {
                        Researching list = XmlSaveLoad.Game_Data.CurrentResearchingList[i];
                        list.RequireWarpCount -= XmlSaveLoad.Game_Data.EventReward.MinValue;
                        XmlSaveLoad.Game_Data.CurrentResearchingList[i] = list;
                    }
                    break;
                case "1202":
                    for (int i = 0; i < XmlSaveLoad.Game_Data.CurrentResearchingList.Count; i++)
                    {
                        // Only research whose ResearchIndex has "01" at characters 1 and 2 is
                        // shortened. The "1203" case does the same for "02".
                        if (XmlSaveLoad.Game_Data.CurrentResearchingList[i].ResearchIndex.Substring(1, 2) == "01")
                        {
                            Researching list = XmlSaveLoad.Game_Data.CurrentResearchingList[i];
                            list.RequireWarpCount -= XmlSaveLoad.Game_Data.EventReward.MinValue;
                            XmlSaveLoad.Game_Data.CurrentResearchingList[i] = list;
                        }
                    }
                    break;
                case "1203":
                    for (int i = 0; i < XmlSaveLoad.Game_Data.CurrentResearchingList.Count; i++)
                    {
                        if (XmlSaveLoad.Game_Data.CurrentResearchingList[i].ResearchIndex.Substring(1, 2) == "02")
                        {
                            Researching list = XmlSaveLoad.Game_Data.CurrentResearchingList[i];
                            list.RequireWarpCount -= XmlSaveLoad.Game_Data.EventReward.MinValue;
                            XmlSaveLoad.Game_Data.CurrentResearchingList[i] = list;
                        }
                    }
                    break;
                case "1301":
                    // Declared inside the "1301" section but also assigned and used in "1302".
                    // That is valid because a switch section's locals are scoped to the whole
                    // switch block.
                    UnitInfomation UnitHealthInfo;

                    for (int i = 0; i < XmlSaveLoad.Game_Data.UnitInfo.Count; i++)
                    {
                        UnitHealthInfo = XmlSaveLoad.Game_Data.UnitInfo[i];
                        // Heals each unit by MinValue percent of its maximum health, rounded, then
                        // caps at the maximum. For example, max 200 and MinValue 25 gives
                        // round(200 × 25 × 0.01) = 50 added.
                        UnitHealthInfo.UnitCurrentHealth += Mathf.RoundToInt(XmlSaveLoad.Game_Data.UnitInfo[i].UnitMaxHealth * XmlSaveLoad.Game_Data.EventReward.MinValue * 0.01f);

                        if (UnitHealthInfo.UnitCurrentHealth > UnitHealthInfo.UnitMaxHealth)
                            UnitHealthInfo.UnitCurrentHealth = UnitHealthInfo.UnitMaxHealth;

                        XmlSaveLoad.Game_Data.UnitInfo[i] = UnitHealthInfo;
                    }
                    break;
                case "1302":
                    for (int i = 0; i < XmlSaveLoad.Game_Data.UnitInfo.Count; i++)
                    {
                        UnitHealthInfo = XmlSaveLoad.Game_Data.UnitInfo[i];
                        // Lowers panic, fracture and bleed by MinValue percent of each maximum,
                        // then floors each at zero. For example, max 40 and MinValue 50 removes
                        // 20.
                        UnitHealthInfo.PanicStatus -= Mathf.RoundToInt(XmlSaveLoad.Game_Data.UnitInfo[i].PanicMaxStatus * XmlSaveLoad.Game_Data.EventReward.MinValue * 0.01f);
                        UnitHealthInfo.FractureStatus -= Mathf.RoundToInt(XmlSaveLoad.Game_Data.UnitInfo[i].FractureMaxStatus * XmlSaveLoad.Game_Data.EventReward.MinValue * 0.01f);
                        UnitHealthInfo.BleedStatus -= Mathf.RoundToInt(XmlSaveLoad.Game_Data.UnitInfo[i].BleedMaxStatus * XmlSaveLoad.Game_Data.EventReward.MinValue * 0.01f);

                        if (UnitHealthInfo.PanicStatus < 0) UnitHealthInfo.PanicStatus = 0;
                        if (UnitHealthInfo.FractureStatus < 0) UnitHealthInfo.FractureStatus = 0;
                        if (UnitHealthInfo.BleedStatus < 0) UnitHealthInfo.BleedStatus = 0;

                        XmlSaveLoad.Game_Data.UnitInfo[i] = UnitHealthInfo;
                    }
                    break;
                case "1401":
                    ShipInfomation ShipHealthInfo;

                    for (int i = 0; i < XmlSaveLoad.Game_Data.ShipInfo.Count; i++)
                    {
                        ShipHealthInfo = XmlSaveLoad.Game_Data.ShipInfo[i];
                        // Repairs each ship by MinValue percent of its maximum health, capped at
                        // the maximum, using the same arithmetic as the unit heal above.
                        ShipHealthInfo.ShipCurrentHealth += Mathf.RoundToInt(XmlSaveLoad.Game_Data.ShipInfo[i].ShipMaxHealth * XmlSaveLoad.Game_Data.EventReward.MinValue * 0.01f);

                        if (ShipHealthInfo.ShipCurrentHealth > ShipHealthInfo.ShipMaxHealth)
                            ShipHealthInfo.ShipCurrentHealth = ShipHealthInfo.ShipMaxHealth;

                        XmlSaveLoad.Game_Data.ShipInfo[i] = ShipHealthInfo;
                    }
                    break;
                case "1402":
                    for (int i = 0; i < XmlSaveLoad.Game_Data.ShipInfo.Count; i++)
                    {
                        ShipHealthInfo = XmlSaveLoad.Game_Data.ShipInfo[i];
                        // Lowers engine, generator and crack damage by MinValue percent of each
                        // maximum, floored at zero, as in the unit status case.
                        ShipHealthInfo.EngineStatus -= Mathf.RoundToInt(XmlSaveLoad.Game_Data.ShipInfo[i].EngineMaxStatus * XmlSaveLoad.Game_Data.EventReward.MinValue * 0.01f);
                        ShipHealthInfo.GeneratorStatus -= Mathf.RoundToInt(XmlSaveLoad.Game_Data.ShipInfo[i].GeneratorMaxStatus * XmlSaveLoad.Game_Data.EventReward.MinValue * 0.01f);
                        ShipHealthInfo.CrackStatus -= Mathf.RoundToInt(XmlSaveLoad.Game_Data.ShipInfo[i].CrackMaxStatus * XmlSaveLoad.Game_Data.EventReward.MinValue * 0.01f);

                        if (ShipHealthInfo.EngineStatus < 0) ShipHealthInfo.EngineStatus = 0;
                        if (ShipHealthInfo.GeneratorStatus < 0) ShipHealthInfo.GeneratorStatus = 0;
                        if (ShipHealthInfo.CrackStatus < 0) ShipHealthInfo.CrackStatus = 0;

                        XmlSaveLoad.Game_Data.ShipInfo[i] = ShipHealthInfo;
                    }
                    break;
            }

            // The reward is replaced with a fresh RewardInfo whether or not its prefix matched a
            // case, so an unknown reward is also discarded.
            XmlSaveLoad.Game_Data.EventReward = new RewardInfo();
        }
    }
}
