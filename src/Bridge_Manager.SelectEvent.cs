/*
 * Drives the bridge screen's event choice. SelectEventUI fills the warp panel from one entry of
 * CurrentChoiceEvent and records it in FinalChoiceEvent and FinalEventSlotNum. EventClick later
 * commits that entry: it copies its reward into the save data and fills WarpDialogueList with
 * localized dialogue lines read from two XML resources. ResearchingListSetting separately redraws
 * the three research slots on the top line from the saved research list. SelectEventUI must run
 * before EventClick, because EventClick reads FinalChoiceEvent without checking it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public partial class Bridge_Manager : MonoBehaviour
{
    /// <summary>
    /// Builds the warp detail panel for the clicked slot. The slot number comes from the first two
    /// characters of the object's name, which are one-based, so an object named "03..." selects
    /// CurrentChoiceEvent[2].
    /// </summary>
    void SelectEventUI(GameObject Obj)
    {
        // int.Parse throws if the name is shorter than two characters or those characters are not
        // digits.
        int objIndex = int.Parse(Obj.name.Substring(0, 2)) - 1;
        // Clicking the slot that is already shown does nothing, so the model and labels are not
        // rebuilt. EventClick sets this field to -1, which lets the same slot be rebuilt
        // afterwards.
        if (FinalEventSlotNum == objIndex)
            return;

        this.FinalEventSlotNum = objIndex;

        Transform WarpButtonObj = ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton");

        // Removes every child whose name starts with 'B'. Unity's Destroy takes effect at the end
        // of the frame, so childCount and the indices do not shift while this loop runs.
        for (int i = 0; i < WarpButtonObj.childCount; i++)
        {
            if (WarpButtonObj.GetChild(i).name[0] == 'B')
            {
                Destroy(WarpButtonObj.GetChild(i).gameObject);
            }
        }

        WarpButtonObj.FindChild("EventFrame").gameObject.SetActive(true);

        // Loads the event's model prefab by its resource name and parents it under WarpButton.
        // Setting the parent keeps the world position, so the next line places the model at local
        // (0, 50, 0).
        GameObject WarpModel = Instantiate(Resources.Load("Prefab/Bridge/Bridge Model/"
            + this.CurrentChoiceEvent[objIndex].ObjectResourceName)
            , Vector3.zero, Quaternion.identity)
            as GameObject;
        WarpModel.transform.parent = ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton");
        WarpModel.transform.localPosition = new Vector3(0, 50, 0);

        ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/WarpMissionIcon").GetComponent<UISprite>().spriteName = this.CurrentChoiceEvent[objIndex].IconResourceName;

        // Title and description are picked by GameLanguage. A language code outside these five
        // leaves both labels showing their previous text.
        if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
        {
            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpNameLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventTitle);

            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpDescriptionLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventDescription);
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
        {
            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpNameLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventTitle_Eng);

            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpDescriptionLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventDescription_Eng);
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
        {
            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpNameLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventTitle_Dch);

            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpDescriptionLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventDescription_Dch);
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
        {
            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpNameLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventTitle_Rus);

            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpDescriptionLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventDescription_Rus);
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
        {
            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpNameLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventTitle_Ukr);

            ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpDescriptionLabel").GetComponent<UILabel>().text = ScriptConversion(this.CurrentChoiceEvent[objIndex].EventDescription_Ukr);
        }

        // Mathf.RoundToInt rounds halves to the even integer, so a ParsecResult of 12.5 shows as
        // "12 Parsec" and 13.5 shows as "14 Parsec".
        ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/DWarpDistanceLabel").GetComponent<UILabel>().text = (Mathf.RoundToInt((float)this.CurrentChoiceEvent[objIndex].ParsecResult)).ToString() + " Parsec";

        // Rewards whose index starts with "1104" show a value range raised by 1%. For example,
        // MinValue 1000 and MaxValue 2000 become 1010 and 2020, and "n0" formats them as
        // "1,010~2,020", with a group separator that depends on the culture. Substring throws if
        // Index has fewer than four characters.
        if (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Index.Substring(0, 4) == "1104")
        {
            if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name + " "
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue * 0.01f).ToString("n0") + "~"
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue * 0.01f).ToString("n0");
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name_Eng + " "
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue * 0.01f).ToString("n0") + "~"
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue * 0.01f).ToString("n0");
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name_Dch + " "
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue * 0.01f).ToString("n0") + "~"
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue * 0.01f).ToString("n0");
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name_Rus + " "
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue * 0.01f).ToString("n0") + "~"
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue * 0.01f).ToString("n0");
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name_Ukr + " "
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MinValue * 0.01f).ToString("n0") + "~"
                + (this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue + this.CurrentChoiceEvent[objIndex].BasicRewardIndex.MaxValue * 0.01f).ToString("n0");
            }
        }
        else
        {
            // Any other reward shows only its localized name, with no amounts.
            if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name_Eng;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name_Dch;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name_Rus;
            }
            else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
            {
                ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton/RewardLabel").GetComponent<UILabel>().text = this.CurrentChoiceEvent[objIndex].BasicRewardIndex.Name_Ukr;
            }
        }


        // Kept for EventClick, which reads the reward and dialogue index from this field.
        this.FinalChoiceEvent = this.CurrentChoiceEvent[objIndex];

        ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/WarpButton").gameObject.SetActive(true);

        // The panel is switched on before the coroutine starts, so ScrollValue runs with the panel
        // visible.
        StartCoroutine(ScrollValue(true));
    }

    /// <summary>
    /// Always redraws exactly three slots, Researching_00 to Researching_02. Entries past the third
    /// in CurrentResearchingList are not shown. Slots with no entry are grayed, given the "Alpha"
    /// sprite and an empty label.
    /// </summary>
    public void ResearchingListSetting()
    {
        for (int i = 0; i < 3; i++)
        {
            if (i < XmlSaveLoad.Game_Data.CurrentResearchingList.Count)
            {
                //초를 연구중으로
                ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + i.ToString("00")).GetComponent<UISprite>().color = ButtonMng.GreenColor;
                // The research index is used directly as the sprite name, so each research needs a
                // sprite with that exact name.
                ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + i.ToString("00") + "/ResearchIcon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.CurrentResearchingList[i].ResearchIndex;
                ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + i.ToString("00") + "/DRemainWarpLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.CurrentResearchingList[i].RequireWarpCount.ToString();
            }
            else
            {
                //없을때
                ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + i.ToString("00")).GetComponent<UISprite>().color = Color.gray;
                ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + i.ToString("00") + "/ResearchIcon").GetComponent<UISprite>().spriteName = "Alpha";
                ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + i.ToString("00") + "/DRemainWarpLabel").GetComponent<UILabel>().text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Commits the selected event. It hides the station button, stores the reward in the save data
    /// and resets the slot number. When the event has a dialogue index other than "0", it also
    /// resolves that index into localized lines in WarpDialogueList.
    /// </summary>
    public void EventClick()
    {
        ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine/StationButton").gameObject.SetActive(false);
        XmlSaveLoad.Game_Data.EventReward = FinalChoiceEvent.BasicRewardIndex;

        this.FinalEventSlotNum = -1;

        if (FinalChoiceEvent.WarpDialogueIndex != "0")
        {
            //워프 스크립트 List 가져옴
            TextAsset xmlFile = Resources.Load("XML/Bridge/Bridge_WarpScript_List") as TextAsset;
            XmlDocument dataXML = new XmlDocument();
            dataXML.LoadXml(xmlFile.text);
            // Every WarpScriptList element whose Index matches adds its lines. Lines are appended
            // to WarpDialogueList and are not cleared here.
            XmlNodeList nodes = dataXML.GetElementsByTagName("WarpScriptList");

            foreach (XmlNode node in nodes)
            {
                if (this.FinalChoiceEvent.WarpDialogueIndex == node["Index"].InnerText)
                {
                    // "ScriptIndex0" + i reads the fields ScriptIndex00 to ScriptIndex09. A value
                    // of "0" marks an empty field and is skipped. If a matching element lacks one
                    // of these children, the lookup returns null and InnerText throws.
                    for (int i = 0; i < 10; i++)
                    {
                        if (node["ScriptIndex0" + i].InnerText != "0")
                        {
                            WarpDialogueList.Add(node["ScriptIndex0" + i].InnerText);
                        }
                    }
                }
            }

            //워프 스크립트 Ref 스크립트
            xmlFile = Resources.Load("XML/Text/Resource_String_WarpScript") as TextAsset;
            dataXML.LoadXml(xmlFile.text);
            // The string entries are read as the children of the document's last top-level node.
            nodes = dataXML.LastChild.ChildNodes;

            // Replaces each script ID in place with its text in the current language, found by
            // comparing the ID against each node's InnerXml. An ID with no matching node stays in
            // the list unchanged. The loop stops at the first "0" entry.
            for (int i = 0; i < WarpDialogueList.Count; i++)
            {
                if (WarpDialogueList[i] != "0")
                {
                    for (int j = 0; j < nodes.Count; j++)
                    {
                        if (WarpDialogueList[i] == nodes[j].InnerXml)
                        {
                            if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
                            {
                                WarpDialogueList[i] = nodes[j].Attributes["Kor"].InnerText;
                            }
                            else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
                            {
                                WarpDialogueList[i] = nodes[j].Attributes["Eng"].InnerText;
                            }
                            else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
                            {
                                WarpDialogueList[i] = nodes[j].Attributes["Dch"].InnerText;
                            }
                            else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
                            {
                                WarpDialogueList[i] = nodes[j].Attributes["Rus"].InnerText;
                            }
                            else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
                            {
                                WarpDialogueList[i] = nodes[j].Attributes["Ukr"].InnerText;
                            }
                            // Stops at the first matching node, so later nodes with the same ID
                            // are ignored. If the language is not one of these five, the entry
                            // keeps its ID.
                            break;
                        }
                    }
                }
                else
                    break;
            }
        }
    }
}
