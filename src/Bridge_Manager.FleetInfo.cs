/*
 * Fills the bridge screen's NGUI panels from the saved game data in XmlSaveLoad. StoreSwap
 * switches the store and inventory tabs, FleetInfomationSetting builds a scrolling list with one
 * slot per ship, and ShipInfomationSetting fills a detail panel for one chosen ship. Each method
 * reads ShipInfo entries and writes label text, sprite names, fill amounts and active flags on
 * children found by fixed path strings under ButtonMng's UI roots, so renaming a child in a prefab
 * breaks its lookup. The methods share the state in CurrentStoreButton, CurrentInfoUIObj,
 * SelectUIUnitNum and ConvertCheck_Shipinfo.
 */
using System;
using UnityEngine;
public partial class Bridge_Manager : MonoBehaviour {
    /// <summary>
    /// Chooses the tab from the first character of the clicked object's name. "S" shows the store
    /// scroll view and bar and hides the inventory pair; any other first character does the
    /// reverse. Both branches clear the button label. Obj.name must be non-empty, and
    /// CurrentStoreButton must already hold a button before the first call, because it is
    /// recoloured before it is reassigned.
    /// </summary>
    private void StoreSwap(GameObject Obj) {
        if (Obj.name[0].ToString() == "S") {
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/StoreScroll View").gameObject.SetActive(true);
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/StoreScrollBar").gameObject.SetActive(true);
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/InvenScroll View").gameObject.SetActive(false);
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/InvenScrollBar").gameObject.SetActive(false);
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/Button/Label").GetComponent<UILabel>().text = string.Empty;
        }
        else {
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/StoreScroll View").gameObject.SetActive(false);
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/StoreScrollBar").gameObject.SetActive(false);
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/InvenScroll View").gameObject.SetActive(true);
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/InvenScrollBar").gameObject.SetActive(true);
            ButtonMng.Store_UI.transform.FindChild("ProductFrame/Button/Label").GetComponent<UILabel>().text = string.Empty;
        }
        // The previously selected button goes back to gray, and then the clicked one becomes
        // current and gets the highlight colour, so only one tab button is highlighted at a time.
        CurrentStoreButton.GetComponent<UISprite>().color = Color.gray;
        CurrentStoreButton = Obj;
        CurrentStoreButton.GetComponent<UISprite>().color = new Color(1f, 0.7529412f, 0f);
    }
    /// <summary>
    /// Makes the Grid's active children match ShipInfo one to one. Existing children are reused by
    /// position, and new ones are added only when the fleet has more ships than the Grid has
    /// children.
    /// </summary>
    public void FleetInfomationSetting() {
        ButtonMng.FleetInformation_UI.transform.FindChild("DSlotNumber").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo.Count.ToString();
        // Loaded once per call but only used when the Grid runs out of children to reuse.
        var UIFormat = Resources.Load("Prefab/Bridge/UIModel/ShipSlot") as GameObject;
        // Declared outside the loop so that the second loop below continues from the first index
        // past the last ship.
        int Count;
        for (Count = 0; Count < XmlSaveLoad.Game_Data.ShipInfo.Count; Count++) {
            GameObject Element;
            // Reuses the Grid child at the same position when one exists, which keeps earlier
            // slots and their ship models across calls.
            if (Count < ButtonMng.FleetInformation_UI.transform.FindChild("Scroll View/Grid").childCount) {
                Element = ButtonMng.FleetInformation_UI.transform.FindChild("Scroll View/Grid").GetChild(Count).gameObject;
                Element.SetActive(true);
            }
            else {
                Element = Instantiate(UIFormat, Vector3.zero, Quaternion.identity) as GameObject;
                Element.transform.parent = ButtonMng.FleetInformation_UI.transform.FindChild("Scroll View/Grid");
                Element.transform.localScale = Vector3.one;
                // New slots are laid out 454 units apart starting at x = -527. Count 0 gives -527
                // and Count 2 gives -527 + 908 = 381.
                Element.transform.localPosition = new Vector3(-527 + (454 * Count), 26, 0);
            }
            // Each slot is renamed to its plain index: "0", "1" and so on.
            Element.name = Count.ToString();
            // Only the first slot outside infinity mode gets its HeroFrame turned on. This method
            // never turns it off.
            if (XmlSaveLoad.InfinityModeCheck == false && Count == 0) {
                Element.transform.FindChild("HeroFrame").gameObject.SetActive(true);
            }
            // Removes every child of the slot whose name starts with '1'. Destroy only takes
            // effect at the end of the frame, so childCount does not shrink during the loop and
            // the indices stay valid.
            for (int i = 0; i < Element.transform.childCount; ++i) {
                if (Element.transform.GetChild(i).name[0] == '1') {
                    Destroy(Element.transform.GetChild(i).gameObject);
                }
            }
            GameObject Ship = null;
            // The existence check looks for a child named by ShipIndex directly under the
            // FleetInformation_UI root, while the fetch uses a path inside the Grid. If nothing is
            // found, Ship stays null and the model is instantiated below.
            if (ButtonMng.FleetInformation_UI.transform.FindChild(XmlSaveLoad.Game_Data.ShipInfo[Count].ShipIndex) != null) {
                Ship = ButtonMng.FleetInformation_UI.transform.FindChild("Scroll View/Grid/" + Count.ToString("00") + "_ShipSlot/" + XmlSaveLoad.Game_Data.ShipInfo[Count].ShipIndex).gameObject;
            }
            if (Ship == null) {
                // The ship model prefab is loaded by its ShipIndex, named after it, parented to
                // the slot and raised to y = 320 inside it.
                Ship = Instantiate(Resources.Load("Prefab/Bridge/Bridge Model/" + XmlSaveLoad.Game_Data.ShipInfo[Count].ShipIndex), Vector3.zero, Quaternion.identity) as GameObject;
                Ship.name = XmlSaveLoad.Game_Data.ShipInfo[Count].ShipIndex.ToString();
                Ship.transform.parent = Element.transform;
                Ship.transform.localPosition = new Vector3(0, 320, 0);
            }
            // Picks the name field that matches the language code. The label reads as a two-digit
            // 1-based number followed by the name, so Count 0 gives "01. " plus the name. With an
            // unlisted code the label keeps whatever text it had.
            if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
                Element.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text = (Count + 1).ToString("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo[Count].ShipName;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
                Element.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text = (Count + 1).ToString("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo[Count].ShipName_Eng;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
                Element.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text = (Count + 1).ToString("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo[Count].ShipName_Dch;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
                Element.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text = (Count + 1).ToString("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo[Count].ShipName_Rus;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
                Element.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text = (Count + 1).ToString("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo[Count].ShipName_Ukr;
            }
            // Shows the hull as "current / max".
            Element.transform.FindChild("HPFrame/DHealthLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[Count].ShipCurrentHealth.ToString() + " / " + XmlSaveLoad.Game_Data.ShipInfo[Count].ShipMaxHealth.ToString();
            // Each bar fill is status divided by max, done in float so it is not truncated: 30 of
            // 40 gives 0.75. A max of 0 gives Infinity or NaN rather than an exception.
            Element.transform.FindChild("HPFrame/Generator").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[Count].GeneratorStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[Count].GeneratorMaxStatus;
            Element.transform.FindChild("HPFrame/Engine").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[Count].EngineStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[Count].EngineMaxStatus;
            Element.transform.FindChild("HPFrame/Crack").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[Count].CrackStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[Count].CrackMaxStatus;
            Element.SetActive(true);
        }
        // Hides Grid children beyond the fleet size without destroying them, so they can be reused
        // if the fleet grows again.
        for (; Count < ButtonMng.FleetInformation_UI.transform.FindChild("Scroll View/Grid").childCount; Count++) {
            ButtonMng.FleetInformation_UI.transform.FindChild("Scroll View/Grid").GetChild(Count).gameObject.SetActive(false);
        }
        // Scrolling is off for 0 to 2 ships and on for 3 or more.
        if (XmlSaveLoad.Game_Data.ShipInfo.Count < 3) {
            ButtonMng.FleetInformation_UI.transform.FindChild("Scroll View").GetComponent<UIScrollView>().enabled = false;
        }
        else {
            ButtonMng.FleetInformation_UI.transform.FindChild("Scroll View").GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Fills the detail panel for the ship at SlotNum and returns true. It returns false and
    /// changes nothing when SlotNum is not below the ship count. Only that upper bound is checked,
    /// so a negative SlotNum reaches the ShipInfo indexer.
    /// </summary>
    public bool ShipInfomationSetting(int SlotNum) {
        int SkillNum;
        int index, Counter;
        if (SlotNum < XmlSaveLoad.Game_Data.ShipInfo.Count) {
            // On first use the panel is activated and then passed through TextUIConvert. The flag
            // keeps that pass from running again.
            if (!ConvertCheck_Shipinfo) {
                ButtonMng.ShipInfomation_UI.SetActive(true);
                XmlSaveLoad.XmlScript.TextUIConvert(ButtonMng.ShipInfomation_UI);
                ConvertCheck_Shipinfo = true;
            }
            GameObject InfoUIObj = null;
            UIAtlas SkillAtlas;
            GameObject Gameobj;
            // Records the shown slot in shared state for other code to read.
            SelectUIUnitNum = SlotNum;

            // Ship models are cached as children of the panel, named by their ShipIndex, so each
            // ship type is instantiated at most once.
            if (ButtonMng.ShipInfomation_UI.transform.FindChild(XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipIndex.ToString()) != null) {
                InfoUIObj = ButtonMng.ShipInfomation_UI.transform.FindChild(XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipIndex.ToString()).gameObject;
            }
            // Backbutton is visible exactly when InfiSettingCheck is true.
            if (XmlSaveLoad.InfiSettingCheck == true) {
                ButtonMng.ShipInfomation_UI.transform.FindChild("Backbutton").gameObject.SetActive(true);
            }
            else {
                ButtonMng.ShipInfomation_UI.transform.FindChild("Backbutton").gameObject.SetActive(false);
            }
            // FireButton is only updated when InfiSettingCheck is false: it is shown for slot 1
            // and above and hidden for slot 0. When InfiSettingCheck is true, it keeps its
            // previous state.
            if (XmlSaveLoad.InfiSettingCheck == false) {
                if (SlotNum >= 1) {
                    ButtonMng.ShipInfomation_UI.transform.FindChild("FireButton").gameObject.SetActive(true);
                }
                else {
                    ButtonMng.ShipInfomation_UI.transform.FindChild("FireButton").gameObject.SetActive(false);
                }
            }
            // A new model is placed at (0, 70, 400) and scaled by 1000 in the panel's local space.
            if (InfoUIObj == null) {
                InfoUIObj = Instantiate(Resources.Load("Prefab/Bridge/Bridge Model/" + XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipIndex), Vector3.zero, Quaternion.identity) as GameObject;
                InfoUIObj.name = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipIndex.ToString();
                InfoUIObj.transform.parent = ButtonMng.ShipInfomation_UI.transform;
                InfoUIObj.transform.localPosition = new Vector3(0, 70, 400);
                InfoUIObj.transform.localScale = new Vector3(1000, 1000, 1000);
            }
            // Hides the previously shown model so that only the selected ship's model stays
            // visible.
            if (CurrentInfoUIObj != null) {
                CurrentInfoUIObj.SetActive(false);
            }
            CurrentInfoUIObj = InfoUIObj;
            CurrentInfoUIObj.SetActive(true);

            // Same language selection as the fleet list, applied to both name and description.
            // With an unlisted code both labels keep their previous text.
            if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipName;
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipDescriptionLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipDescription;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipName_Eng;
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipDescriptionLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipDescription_Eng;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipName_Dch;
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipDescriptionLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipDescription_Dch;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipName_Rus;
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipDescriptionLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipDescription_Rus;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipName_Ukr;
                ButtonMng.ShipInfomation_UI.transform.FindChild("DShipDescriptionLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipDescription_Ukr;
            }

            // The stat labels show raw values. Power charge and turn speed get a " / s" suffix.
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/BRIDGE_SHIP_INFO_STATUS_TEXT_HULL/DLabel").GetComponent<UILabel>().text
                = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipCurrentHealth + " / " + XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipMaxHealth;
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/BRIDGE_SHIP_INFO_STATUS_TEXT_POWER/DLabel").GetComponent<UILabel>().text
                = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipEnergy.ToString();
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/BRIDGE_SHIP_INFO_STATUS_TEXT_POWERCHARGE/DLabel").GetComponent<UILabel>().text
                = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipEnergyRecovery.ToString() + " / s";
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/BRIDGE_SHIP_INFO_STATUS_TEXT_MOVESPEED/DLabel").GetComponent<UILabel>().text
                = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipSpeed.ToString();
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/BRIDGE_SHIP_INFO_STATUS_TEXT_TURNSPEED/DLabel").GetComponent<UILabel>().text
                = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipRotateAccel.ToString() + " / s";

            // Slot position is 1-based: SlotNum 0 in a fleet of 4 shows "1 / 4".
            ButtonMng.ShipInfomation_UI.transform.FindChild("DSlotLabel").GetComponent<UILabel>().text = (SlotNum + 1) + " / " + XmlSaveLoad.Game_Data.ShipInfo.Count;
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/GeneratorIcon").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].GeneratorStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].GeneratorMaxStatus;
            // The percentage is the same ratio times 100, rounded to the nearest integer: 2 of 3
            // gives 66.67, shown as 67.
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/GeneratorIcon/DAmount").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].GeneratorStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].GeneratorMaxStatus * 100).ToString();
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/EngineIcon").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].EngineStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].EngineMaxStatus;
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/EngineIcon/DAmount").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].EngineStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].EngineMaxStatus * 100).ToString();
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/CrackIcon").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].CrackStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].CrackMaxStatus;
            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame/CrackIcon/DAmount").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].CrackStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[SlotNum].CrackMaxStatus * 100).ToString();
            // There are seven research icons, "01_ResearchIcon" to "07_ResearchIcon". Entries past
            // the seventh are not shown. Completed research is white and incomplete research is
            // gray. Icons with no entry get the "Alpha" sprite and keep their previous colour.
            for (index = 0; index < 7; index++) {
                if (index < XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipResearch.Count) {
                    ButtonMng.ShipInfomation_UI.transform.FindChild((index + 1).ToString("00") + "_ResearchIcon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipResearch[index].ResearchIndex;
                    if (XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipResearch[index].ResearchCompleteCheck == false) {
                        ButtonMng.ShipInfomation_UI.transform.FindChild((index + 1).ToString("00") + "_ResearchIcon").GetComponent<UISprite>().color = Color.gray;
                    }
                    else {
                        ButtonMng.ShipInfomation_UI.transform.FindChild((index + 1).ToString("00") + "_ResearchIcon").GetComponent<UISprite>().color = Color.white;
                    }
                }
                else {
                    ButtonMng.ShipInfomation_UI.transform.FindChild((index + 1).ToString("00") + "_ResearchIcon").GetComponent<UISprite>().spriteName = "Alpha";
                }
            }
            // Skill frames are found as "0" plus the 1-based position, so skill 0 maps to
            // "01_SkillFrame". A SkillIndex of "0" marks an empty skill and hides its frame.
            for (Counter = 0; Counter < XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipSkill.Count; Counter++) {
                if (XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipSkill[Counter].SkillIndex != "0") {
                    SkillAtlas = ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/0" + (Counter + 1) + "_SkillFrame").GetComponent<UISprite>().atlas;
                    // Takes the first sprite, in atlas list order, whose name contains the
                    // SkillIndex text. If no sprite matches, the frame keeps its old sprite but is
                    // still shown.
                    for (SkillNum = 0; SkillNum < SkillAtlas.spriteList.Count; SkillNum++) {
                        string SkillName = SkillAtlas.spriteList[SkillNum].name;
                        if (SkillName.Contains(XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipSkill[Counter].SkillIndex)) {
                            ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/0" + (Counter + 1) + "_SkillFrame").GetComponent<UISprite>().spriteName = SkillAtlas.spriteList[SkillNum].name;
                            break;
                        }
                    }
                    ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/0" + (Counter + 1) + "_SkillFrame").gameObject.SetActive(true);
                }
                else {
                    ButtonMng.ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/0" + (Counter + 1) + "_SkillFrame").gameObject.SetActive(false);
                }
            }
            // There are five equipment slots, EquipSlot_01 to EquipSlot_05, and ShipEquip must
            // have at least five entries.
            for (index = 0; index < 5; index++) {
                Gameobj = null;
                switch (index) {
                    case 0:
                        Gameobj = ButtonMng.ShipInfomation_UI.transform.FindChild("EquipSlot_01").gameObject;
                        break;
                    case 1:
                        Gameobj = ButtonMng.ShipInfomation_UI.transform.FindChild("EquipSlot_02").gameObject;
                        break;
                    case 2:
                        Gameobj = ButtonMng.ShipInfomation_UI.transform.FindChild("EquipSlot_03").gameObject;
                        break;
                    case 3:
                        Gameobj = ButtonMng.ShipInfomation_UI.transform.FindChild("EquipSlot_04").gameObject;
                        break;
                    case 4:
                        Gameobj = ButtonMng.ShipInfomation_UI.transform.FindChild("EquipSlot_05").gameObject;
                        break;
                }
                // A null Index marks an empty equipment slot. For a filled slot the image shows
                // the item sprite.
                if (XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipEquip[index].Index != null) {
                    Gameobj.transform.FindChild("ItemImage").GetComponent<UISprite>().spriteName
                        = XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipEquip[index].Index;
                    // Lights stars 1 to OptionStackCount out of five: a count of 3 turns on
                    // 01_Star to 03_Star and turns off 04_Star and 05_Star.
                    for (int i = 0; i < 5; ++i) {
                        if (i < XmlSaveLoad.Game_Data.ShipInfo[SlotNum].ShipEquip[index].OptionStackCount) {
                            Gameobj.transform.FindChild("ItemImage/" + (i + 1).ToString("00") + "_Star").gameObject.SetActive(true);
                        }
                        else {
                            Gameobj.transform.FindChild("ItemImage/" + (i + 1).ToString("00") + "_Star").gameObject.SetActive(false);
                        }
                    }
                    Gameobj.transform.FindChild("ItemImage").gameObject.SetActive(true);
                    Gameobj.transform.FindChild("Empty").gameObject.SetActive(false);
                }
                else {
                    // An empty slot shows its "Empty" marker and turns off all five stars, so no
                    // stars remain from a ship shown earlier.
                    Gameobj.transform.FindChild("ItemImage").gameObject.SetActive(false);
                    Gameobj.transform.FindChild("Empty").gameObject.SetActive(true);
                    for (int k = 0; k < 5; ++k) {
                        Gameobj.transform.FindChild("ItemImage/" + (k + 1).ToString("00") + "_Star").gameObject.SetActive(false);
                    }
                }
            }
            return true;
        }
        return false;
    }
}
