/*
 * Builds the space-station visit and the three station sub-panels for Bridge_Manager, a Unity
 * component that drives NGUI widgets. SpaceStationSetting runs on arrival: it swaps the music,
 * applies the last event's parsec result to the saved game data, logs a record, and rolls fresh
 * lounge and store stock into both the working lists and the save data. LoungeSetting,
 * ServiceCenterSetting and StoreSetting each hide Station_UI, show their own panel, and fill it
 * from that shared state, so SpaceStationSetting must run first. Each panel's text goes through
 * TextUIConvert only on its first opening, guarded by a ConvertCheck_* flag.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Bridge_Manager : MonoBehaviour
{

    // 우주정거장 셋팅
    void SpaceStationSetting()
    {
        // The BGM clip changes to Station and restarts only while Main is loaded; any other clip
        // is left playing.
        if (ButtonMng.transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip == Main)
        {
            ButtonMng.transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip = Station;
            ButtonMng.transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().Play();
        }
        // The achievement report is skipped when no Platform_Manager instance exists.
        if (Platform_Manager.PM != null)
        {
            Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
        }

        ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine/StationButton").gameObject.SetActive(true);

        // The previous bottom-bar button is greyed before Current_Button is reassigned, so exactly
        // one button, the station button, ends up green.
        ButtonMng.Current_Button.GetComponent<UISprite>().color = Color.gray;
        ButtonMng.Current_UI = ButtonMng.Station_UI;
        ButtonMng.CurrentUIName = "Station";
        ButtonMng.Current_Button = ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine/StationButton").gameObject;
        ButtonMng.Current_Button.GetComponent<UISprite>().color = ButtonMng.GreenColor;

        // ParsecResult changes the remaining distance and the play distance with opposite signs in
        // normal mode and the same sign in infinity mode. For example, a result of 4 adds 4 to
        // CurrentRemainParsec, then takes 4 from PlayDistance in normal mode or adds 4 in infinity
        // mode.
        XmlSaveLoad.Game_Data.CurrentRemainParsec += FinalChoiceEvent.ParsecResult;

        if (!XmlSaveLoad.InfinityModeCheck)
        {
            XmlSaveLoad.Game_Data.PlayDistance += -FinalChoiceEvent.ParsecResult;
        }
        else
        {
            XmlSaveLoad.Game_Data.PlayDistance += FinalChoiceEvent.ParsecResult;
        }

        // The newest record goes to the front with an integer offset drawn from -215 to 214,
        // because the int overload of Random.Range excludes its maximum.
        XmlSaveLoad.Game_Data.RecordList.Insert(0, new RecordStatus(FinalChoiceEvent, Random.Range(-215, 215)));

        // Trimming index 5 right after each insert keeps the list at the five newest records, as
        // long as it never held more than five before the insert.
        if (XmlSaveLoad.Game_Data.RecordList.Count > 5)
        {
            XmlSaveLoad.Game_Data.RecordList.RemoveAt(5);
        }

        UILabel DistanceLabel = ButtonMng.BridgeBasic_UI.transform.FindChild("TopLine/DistanceNumberLabel").GetComponent<UILabel>();
        // The same remaining-distance text is written to both the warp panel label and the bridge
        // top-line label, so the two stay in step.
        string TempNumber = XmlSaveLoad.Game_Data.CurrentRemainParsec.ToString();
        ButtonMng.WarpBasic_UI.transform.FindChild("Scroll View/CurrentSpace/Parsec/DLabel").GetComponent<UILabel>().text = TempNumber;
        DistanceLabel.text = TempNumber;
        ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine/Backbutton").GetComponent<UISprite>().color = new Color(0, 0.66666666666666665f, 0.58823529411764708f);
        ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine/Backbutton/BackbuttonArrow").GetComponent<UISprite>().color = Color.white;

        // StationCheck goes into the save data, which marks the game as docked at a station.
        XmlSaveLoad.Game_Data.StationCheck = true;

        int TempCount;

        // The maximum has 1 added because the int overload of Random.Range excludes its upper
        // bound, so with a min of 2 and a max of 4 the count is 2, 3 or 4.
        TempCount = UnityEngine.Random.Range(CurrentStation.LoungeMinSellCount, CurrentStation.LoungeMaxSellCount + 1);
        // The loop counter rises only when a drawn product matches. Draws are made with
        // replacement, so one product can be stocked more than once, and each stocked copy is
        // added both to the working list and to the save data.
        for (int i = 0; i < TempCount;)
        {
            SpaceStationLoungeProduct TempData = LoungeProductList[UnityEngine.Random.Range(0, LoungeProductList.Count)];
            // A product matches the level when the first character of its Index equals the level's
            // string form, so level 2 accepts indexes that start with '2'.
            if (TempData.Index[0].ToString() == CurrentGameLevel.ToString())
            {
                CurrentLoungeProductList.Add(new SpaceStationLoungeProduct(TempData));
                XmlSaveLoad.Game_Data.SpaceLoungeProduct.Add(CurrentLoungeProductList[CurrentLoungeProductList.Count - 1]);
                i++;
            }
        }
        TempCount = UnityEngine.Random.Range(CurrentStation.StoreMinSellCount, CurrentStation.StoreMaxSellCount + 1);
        for (int i = 0; i < TempCount; )
        {
            SpaceStationItemProduct TempData = ItemProductList[UnityEngine.Random.Range(0, ItemProductList.Count)];
            // Store stock uses two separate rolls. Items whose second Index character is '1' go
            // into the unit list, and items whose second character is '2' go into the ship list in
            // the next loop.
            if (TempData.Index[0].ToString() == CurrentGameLevel.ToString() && TempData.Index[1] == '1')
            {
                CurrentUnitItemProductList.Add(new SpaceStationItemProduct(TempData));
                XmlSaveLoad.Game_Data.SpaceUnitItemProductList.Add(CurrentUnitItemProductList[CurrentUnitItemProductList.Count - 1]);
                i++;
            }
        }
        // The ship list gets its own count, drawn from the same station min and max as the unit
        // list, so the two lists can differ in length.
        TempCount = UnityEngine.Random.Range(CurrentStation.StoreMinSellCount, CurrentStation.StoreMaxSellCount + 1);
        for (int i = 0; i < TempCount; )
        {
            SpaceStationItemProduct TempData = ItemProductList[UnityEngine.Random.Range(0, ItemProductList.Count)];
            if (TempData.Index[0].ToString() == CurrentGameLevel.ToString() && TempData.Index[1] == '2')
            {
                CurrentShipItemProductList.Add(new SpaceStationItemProduct(TempData));
                XmlSaveLoad.Game_Data.SpaceShipItemProductList.Add(CurrentShipItemProductList[CurrentShipItemProductList.Count - 1]);
                i++;
            }
        }

        ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine").gameObject.SetActive(true);

        ButtonMng.Event_Dialogue_UI.SetActive(false);
        ButtonMng.BridgeBasic_UI.SetActive(true);

        ButtonMng.Station_UI.SetActive(true);

        // CurrentEvent is saved only after EventChoice and EventChoiceUI have run, so it holds
        // whatever CurrentChoiceEvent is at that point.
        EventChoice();
        EventChoiceUI();

        XmlSaveLoad.Game_Data.CurrentEvent = CurrentChoiceEvent;

        // TextUIConvert is applied to Station_UI once per Bridge_Manager lifetime. The flag keeps
        // later visits from converting the panel's labels again.
        if (!ConvertCheck_Station)
        {
            XmlSaveLoad.XmlScript.TextUIConvert(ButtonMng.Station_UI);
            ConvertCheck_Station = true;
        }
    }

    /// <summary>
    /// Shows the lounge panel with up to 12 product slots taken from CurrentLoungeProductList,
    /// which SpaceStationSetting filled.
    /// </summary>
    public void LoungeSetting()
    {
        ButtonMng.CurrentBackUI = "Lounge";
        ButtonMng.Lounge_UI.transform.FindChild("StatFrame/HireButton/DLabel").GetComponent<UILabel>().text = ConvertString[29];

        // One of the first two greeting lines is chosen, because Random.Range(0, 2) returns 0 or
        // 1. If the language matches none of the five codes, the label keeps its earlier text.
        if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
        {
            ButtonMng.Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.LoungeStartDialogue[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
        {
            ButtonMng.Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.LoungeStartDialogue_Eng[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
        {
            ButtonMng.Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.LoungeStartDialogue_Dch[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
        {
            ButtonMng.Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.LoungeStartDialogue_Rus[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
        {
            ButtonMng.Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.LoungeStartDialogue_Ukr[UnityEngine.Random.Range(0, 2)];
        }

        // Direct children whose names start with '1' or '2' are removed. Unity's Destroy takes
        // effect at the end of the frame, so childCount and the indexes stay stable while this
        // loop runs.
        for (int i = 0; i < ButtonMng.Lounge_UI.transform.childCount; i++)
        {
            if (ButtonMng.Lounge_UI.transform.GetChild(i).name[0] == '1' ||
                ButtonMng.Lounge_UI.transform.GetChild(i).name[0] == '2')
            {
                Destroy(ButtonMng.Lounge_UI.transform.GetChild(i).gameObject);
            }
        }

        // The slots are fixed children named "0" to "11" under Scroll View, so products past the
        // twelfth are not shown. Slots without a product are hidden along with both of their
        // images.
        for (int i = 0; i < 12; i++)
        {
            if (i < CurrentLoungeProductList.Count)
            {
                // A five-character ProductIndex is shown with the ship sprite, and any other
                // length with the unit sprite. The ProductIndex itself is used as the sprite name,
                // and the unused image is switched off.
                if (CurrentLoungeProductList[i].ProductIndex.Length == 5)
                {
                    ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString() + "/ShipImage").GetComponent<UISprite>().spriteName = CurrentLoungeProductList[i].ProductIndex;
                    ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString() + "/UnitImage").gameObject.SetActive(false);
                    ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString() + "/ShipImage").gameObject.SetActive(true);
                }
                else
                {
                    ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString() + "/UnitImage").GetComponent<UISprite>().spriteName = CurrentLoungeProductList[i].ProductIndex;
                    ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString() + "/ShipImage").gameObject.SetActive(false);
                    ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString() + "/UnitImage").gameObject.SetActive(true);
                }
                ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString()).gameObject.SetActive(true);
            }
            else
            {
                ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString() + "/ShipImage").gameObject.SetActive(false);
                ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString() + "/UnitImage").gameObject.SetActive(false);
                ButtonMng.Lounge_UI.transform.FindChild("Scroll View/" + i.ToString()).gameObject.SetActive(false);
            }
        }

        ButtonMng.Station_UI.SetActive(false);
        ButtonMng.Lounge_UI.SetActive(true);

        // StatFrame is hidden only with the first conversion. On later openings it stays in
        // whatever state the rest of the lounge code left it.
        if (!ConvertCheck_Lounge)
        {
            XmlSaveLoad.XmlScript.TextUIConvert(ButtonMng.Lounge_UI);
            ButtonMng.Lounge_UI.transform.FindChild("StatFrame").gameObject.SetActive(false);
            ConvertCheck_Lounge = true;
        }
    }

    /// <summary>
    /// Lists every damaged ship, then every damaged unit, in one scroll view. Existing slot objects
    /// are reused by position, and new ones are created only when more slots are needed.
    /// </summary>
    public void ServiceCenterSetting()
    {
        ButtonMng.CurrentBackUI = "Service";
        if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
        {
            ButtonMng.ServiceCenter_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.ServiceStartDialogue[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
        {
            ButtonMng.ServiceCenter_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.ServiceStartDialogue_Eng[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
        {
            ButtonMng.ServiceCenter_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.ServiceStartDialogue_Dch[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
        {
            ButtonMng.ServiceCenter_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.ServiceStartDialogue_Rus[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
        {
            ButtonMng.ServiceCenter_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.ServiceStartDialogue_Ukr[UnityEngine.Random.Range(0, 2)];
        }
        // index counts the slots filled so far across both loops, so the units continue straight
        // after the ships.
        int index = 0;

        for (int i = 0; i < XmlSaveLoad.Game_Data.ShipInfo.Count; i++)
        {
            // Only entries below their maximum health get a slot, and fully repaired entries are
            // skipped.
            if (XmlSaveLoad.Game_Data.ShipInfo[i].ShipCurrentHealth < XmlSaveLoad.Game_Data.ShipInfo[i].ShipMaxHealth)
            {
                Transform TempObject;
                // A child that already exists at this position is reused. Otherwise a ServiceSlot
                // prefab is loaded and parented under Scroll View.
                if (index < ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View").childCount)
                {
                    TempObject = ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View").GetChild(index);
                }
                else
                {
                    TempObject = (Instantiate(Resources.Load("Prefab/Bridge/UIModel/ServiceSlot"), Vector3.zero, Quaternion.identity) as GameObject).transform;
                    TempObject.parent = ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View");
                    TempObject.localScale = Vector3.one;
                    // New slots sit 270 units apart, starting at -270, so index 0 goes to -270,
                    // index 1 to 0, and index 2 to 270. Reused slots keep their old position.
                    TempObject.localPosition = new Vector3(270 * index - 270, 0, 0);
                }
                TempObject.FindChild("ShipImage").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.ShipInfo[i].ShipIndex;
                TempObject.FindChild("ShipImage").gameObject.SetActive(true);
                TempObject.FindChild("UnitImage").gameObject.SetActive(false);
                if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[i].ShipName;
                }
                else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[i].ShipName_Eng;
                }
                else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[i].ShipName_Dch;
                }
                else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[i].ShipName_Rus;
                }
                else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[i].ShipName_Ukr;
                }
                TempObject.FindChild("DHealthLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[i].ShipCurrentHealth + " / " + XmlSaveLoad.Game_Data.ShipInfo[i].ShipMaxHealth;
                // The slot name is "S" plus the index in ShipInfo, not the slot position, so the
                // name points back to the matching ship entry.
                TempObject.name = "S" + i.ToString();
                TempObject.gameObject.SetActive(true);

                index++;
            }
        }
        for (int i = 0; i < XmlSaveLoad.Game_Data.UnitInfo.Count; i++)
        {
            if (XmlSaveLoad.Game_Data.UnitInfo[i].UnitCurrentHealth < XmlSaveLoad.Game_Data.UnitInfo[i].UnitMaxHealth)
            {
                Transform TempObject;
                if (index < ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View").childCount)
                {
                    TempObject = ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View").GetChild(index);
                }
                else
                {
                    TempObject = (Instantiate(Resources.Load("Prefab/Bridge/UIModel/ServiceSlot"), Vector3.zero, Quaternion.identity) as GameObject).transform;
                    TempObject.parent = ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View");
                    TempObject.localScale = Vector3.one;
                    TempObject.localPosition = new Vector3(270 * index - 270, 0, 0);
                }
                TempObject.FindChild("UnitImage").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.UnitInfo[i].UnitIndex;
                TempObject.FindChild("UnitImage").gameObject.SetActive(true);
                TempObject.FindChild("ShipImage").gameObject.SetActive(false);
                if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.UnitInfo[i].UnitName;
                }
                else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.UnitInfo[i].UnitName_Eng;
                }
                else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.UnitInfo[i].UnitName_Dch;
                }
                else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.UnitInfo[i].UnitName_Rus;
                }
                else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
                {
                    TempObject.FindChild("DNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.UnitInfo[i].UnitName_Ukr;
                }
                TempObject.FindChild("DHealthLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.UnitInfo[i].UnitCurrentHealth + " / " + XmlSaveLoad.Game_Data.UnitInfo[i].UnitMaxHealth;
                // Unit slots are named "U" plus the index in UnitInfo. This keeps them apart from
                // ship slots that have the same list index.
                TempObject.name = "U" + i.ToString();
                TempObject.gameObject.SetActive(true);

                index++;
            }
        }
        // Slots left over from an earlier visit that had more damaged entries are hidden, not
        // destroyed, so later calls can reuse them.
        for (; index < ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View").childCount; index++)
        {
            ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View").GetChild(index).gameObject.SetActive(false);
        }

        // The scroll view position is refreshed and the scrollbar reset to 0 after the slots
        // change, so the list opens at its start.
        ButtonMng.ServiceCenter_UI.transform.FindChild("Scroll View").GetComponent<UIScrollView>().UpdatePosition();
        ButtonMng.ServiceCenter_UI.transform.FindChild("ScrollBar").GetComponent<UISlider>().value = 0;

        ButtonMng.Station_UI.SetActive(false);
        ButtonMng.ServiceCenter_UI.SetActive(true);

        if (!ConvertCheck_ServiceCenter)
        {
            XmlSaveLoad.XmlScript.TextUIConvert(ButtonMng.ServiceCenter_UI);
            ConvertCheck_ServiceCenter = true;
        }
    }

    /// <summary>
    /// Opens the store with the unit tray selected and the purchase button greyed out, then calls
    /// StoreList(1) before the panel is shown.
    /// </summary>
    void StoreSetting()
    {
        ButtonMng.CurrentBackUI = "Store";
        if (XmlSaveLoad.Status_Data.GameLanguage == "Kor")
        {
            ButtonMng.Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.StoreStartDialogue[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
        {
            ButtonMng.Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.StoreStartDialogue_Eng[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
        {
            ButtonMng.Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.StoreStartDialogue_Dch[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
        {
            ButtonMng.Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.StoreStartDialogue_Rus[UnityEngine.Random.Range(0, 2)];
        }
        else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
        {
            ButtonMng.Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = CurrentStation.StoreStartDialogue_Ukr[UnityEngine.Random.Range(0, 2)];
        }

        ButtonMng.Store_UI.transform.FindChild("Button").GetComponent<UISprite>().color = Color.gray;
        ButtonMng.Store_UI.transform.FindChild("Button/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge", "SPACESTATION_STORE_BUTTON_PURCHASE");
        // The tray that was highlighted before, if any, goes back to grey before UnitBuyTray
        // becomes the highlighted TraySprite, so only one tray is highlighted at a time.
        if (ButtonMng.TraySprite != null)
        {
            ButtonMng.TraySprite.color = Color.gray;
        }
        ButtonMng.TraySprite = ButtonMng.Store_UI.transform.FindChild("UnitBuyTray").GetComponent<UISprite>();
        ButtonMng.TraySprite.color = new Color(1, 0.7529412f, 0);
        StoreList(1);

        ButtonMng.Station_UI.SetActive(false);
        ButtonMng.Store_UI.SetActive(true);

        if (!ConvertCheck_Store)
        {
            XmlSaveLoad.XmlScript.TextUIConvert(ButtonMng.Store_UI);
            ConvertCheck_Store = true;
        }
    }
}
