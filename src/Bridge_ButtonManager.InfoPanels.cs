/*
 * Handles the bridge screen's navigation clicks: switching among the bridge, fleet, company and
 * station panels, opening ship or unit detail panels, stepping between slots, showing ship skill
 * text, stepping back one panel and unequipping unit items. The shared state is Current_UI and
 * Current_Button (the shown panel and the highlighted tab), CurrentUIName (which top panel is
 * shown), CurrentBackUI (where the back button leads) and CurrentSlotNum (the ship or unit shown).
 * The non-infinity forward handlers set CurrentBackUI to the panel they open, and BackButtonClick
 * reads it to undo one step and set it to the parent's name. Panel content is filled by BridgeMng
 * setting calls, and game data is read from XmlSaveLoad.Game_Data.
 */
using UnityEngine;
using static XmlSaveLoad;

public partial class Bridge_ButtonManager : MonoBehaviour {
	//Commandment UI
	private void UIButtonClick(GameObject Button)
	{
		// A click on the tab whose panel is already shown does nothing, so that panel is not
		// rebuilt and the game is not saved again.
		if((Button.name == "BridgeButton" && CurrentUIName == "Bridge") || (Button.name == "FleetButton" && CurrentUIName == "Fleet") || (Button.name == "SoldierButton" && CurrentUIName == "Soldier") || (Button.name == "ResearchButton" && CurrentUIName == "Research") || (Button.name == "StationButton" && CurrentUIName == "Station"))
		{
			return;
		}
		else
		{
			// The old tab is un-highlighted in both its sprite colour and its tween start colour,
			// so the two stay in step.
			Current_Button.GetComponent<UISprite>().color = Color.gray;
			Current_Button.GetComponent<TweenColor>().from = Color.gray;
			Current_Button = Button;
			// Every station and item sub-panel is closed on any tab switch, whichever one was
			// open.
			ShipRepair_UI.SetActive(false);
			ShipUpgrade_UI.SetActive(false);
			UnitCure_UI.SetActive(false);
			UnitTraning_UI.SetActive(false);
			UnitItemSlot_UI.SetActive(false);
			ShipItemSlot_UI.SetActive(false);
			Lounge_UI.SetActive(false);
			ServiceCenter_UI.SetActive(false);
			Store_UI.SetActive(false);
			
			switch(Button.name)
			{
			case "BridgeButton":
				if(CurrentUIName != "Bridge")
				{
					Current_UI.SetActive(false);
					// A dim grey back button with a grey arrow marks the bridge as the top level;
					// the other tabs use a teal button with a white arrow.
					BackButton.GetComponent<UISprite>().color = new Color(74 / 255f, 74 / 255f, 74 / 255f);
					BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.gray;
					Current_UI = WarpBasic_UI;
					// Both names become "Bridge", so BackButtonClick's Bridge case does nothing
					// from here.
					CurrentBackUI = CurrentUIName = "Bridge";
					Current_UI.SetActive(true);
					XmlScript.GameData_Save();
					// Music is swapped only while the station track is loaded, so moving between
					// bridge, fleet and company keeps the main track running without a restart.
					if(transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip == BridgeMng.Station)
					{
						transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip = BridgeMng.Main;
						transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().Play();
					}
				}
				break;
			// The fleet and company tabs share one pattern: teal back button, fill the list, show
			// it, convert its text once, save, and restore the main music.
			case "FleetButton":
				if(CurrentUIName != "Fleet")
				{
					Current_UI.SetActive(false);
					BackButton.GetComponent<UISprite>().color = new Color(0f, 170 / 255f, 150 / 255f);
					BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.white;
					Current_UI = FleetInformation_UI;
					CurrentBackUI = CurrentUIName = "Fleet";
					BridgeMng.FleetInfomationSetting();
					Current_UI.SetActive(true);
					// Text conversion runs only while ConvertCheck_Fleet is false; the flag is
					// then set, so later visits skip it.
					if(BridgeMng.ConvertCheck_Fleet == false)
					{
						XmlScript.TextUIConvert(Current_UI);
						BridgeMng.ConvertCheck_Fleet = true;
					}
					XmlScript.GameData_Save();
					if(transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip == BridgeMng.Station)
					{
						transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip = BridgeMng.Main;
						transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().Play();
					}
				}
				break;
			case "SoldierButton":
				if(CurrentUIName != "Soldier")
				{
					Current_UI.SetActive(false);
					BackButton.GetComponent<UISprite>().color = new Color(0f, 170 / 255f, 150 / 255f);
					BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.white;
					Current_UI = CompanyInformation_UI;
					CurrentBackUI = CurrentUIName = "Soldier";
					BridgeMng.CompanyInfomationSetting();
					Current_UI.SetActive(true);
					if(BridgeMng.ConvertCheck_Company == false)
					{
						XmlScript.TextUIConvert(Current_UI);
						BridgeMng.ConvertCheck_Company = true;
					}
					XmlScript.GameData_Save();
					if(transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip == BridgeMng.Station)
					{
						transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip = BridgeMng.Main;
						transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().Play();
					}
				}
				break;
			case "StationButton":
				if(CurrentUIName != "Station")
				{
					Current_UI.SetActive(false);
					// The station's own sub-panels are closed again before Station_UI is shown.
					Lounge_UI.SetActive(false);
					ServiceCenter_UI.SetActive(false);
					Store_UI.SetActive(false);
					BackButton.GetComponent<UISprite>().color = new Color(0f, 170 / 255f, 150 / 255f);
					BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.white;
					Current_UI = Station_UI;
					Current_UI.SetActive(true);
					XmlScript.GameData_Save();
					
					// CurrentBackUI still holds the previous back target here and must be read
					// before it is overwritten with "SpaceStation" below; a lounge left open gets
					// the store reset, a service centre the service reset.
					if(CurrentBackUI == "Lounge")
					{
						SpaceStationStoreReset();
					}
					else if(CurrentBackUI == "Service")
					{
						SpaceStationServiceReset();
					}
					// CurrentUIName becomes "SpaceStation", so BackButtonClick's SpaceStation case
					// is the one that returns to the bridge.
					CurrentBackUI = CurrentUIName = "SpaceStation";
					// The reverse of the other tabs: the main track is replaced by the station
					// track.
					if(transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip == BridgeMng.Main)
					{
						transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip = BridgeMng.Station;
						transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().Play();
					}
				}
				break;
			}
			// The clicked button is highlighted after the switch whichever case ran, including a
			// name with no case here.
			Current_Button.GetComponent<UISprite>().color = GreenColor;
			Current_Button.GetComponent<TweenColor>().from = GreenColor;
		}
	}
	//Fleet Information
	private void DetailButtonClick(GameObject Obj)
	{
		// Outside the infinity setting, the detail panel opened depends on the top panel: ship
		// details from the fleet list, unit details from the company list.
		if(XmlSaveLoad.InfiSettingCheck == false)
		{
			Current_UI.SetActive(false);
			if(CurrentUIName == "Fleet")
			{
				CurrentBackUI = "ShipInfo";
				Current_UI = ShipInfomation_UI;
				// The slot number is the parent object's whole name parsed as an integer, e.g. a
				// parent named "3" gives slot 3; int.Parse throws if the name is not numeric.
				CurrentSlotNum = int.Parse(Obj.transform.parent.name.ToString());
				BridgeMng.ShipInfomationSetting(CurrentSlotNum);
				Current_UI.SetActive(true);
			}
			else if(CurrentUIName == "Soldier")
			{
				CurrentBackUI = "UnitInfo";
				Current_UI = UnitInformation_UI;
				CurrentSlotNum = int.Parse(Obj.transform.parent.name.ToString());
				BridgeMng.UnitInfomationSetting(CurrentSlotNum);
				Current_UI.SetActive(true);
			}
		}
		else
		{
			// In the infinity setting the clicked object's first letter picks unit ('U') or ship,
			// and the slot comes from the first two characters of the parent's name, e.g. "05"
			// gives 5. Current_UI and CurrentBackUI are left unchanged in this branch.
			if(Obj.name[0] == 'U')
			{
				CurrentSlotNum = int.Parse(Obj.transform.parent.name.Substring(0, 2));
				BridgeMng.UnitInfomationSetting(CurrentSlotNum);
				// Every child of the infinity select root except BottomLine is hidden, so the
				// bottom bar stays while the info panel shows.
				for(int i = 0; i < transform.FindChild("Root UI 80 InfinityUnitSelectUI").childCount; ++i)
				{
					if(transform.FindChild("Root UI 80 InfinityUnitSelectUI").GetChild(i).name != "BottomLine")
					{
						transform.FindChild("Root UI 80 InfinityUnitSelectUI").GetChild(i).gameObject.SetActive(false);
					}
				}
				UnitInformation_UI.SetActive(true);
				
				//init Slot
				UnitInformation_UI.transform.FindChild("MainWeaponSlot").gameObject.SetActive(false);
				UnitInformation_UI.transform.FindChild("SubWeaponSlot").gameObject.SetActive(false);
				UnitInformation_UI.transform.FindChild("ArmorSlot").gameObject.SetActive(false);
				UnitInformation_UI.transform.FindChild("AccessorySlot").gameObject.SetActive(false);
				UnitInformation_UI.transform.FindChild("SupplySlot").gameObject.SetActive(false);
				// In this branch text is converted on every opening, unlike the once-only flags in
				// UIButtonClick.
				XmlScript.TextUIConvert(UnitInformation_UI);
			}
			else
			{
				CurrentSlotNum = int.Parse(Obj.transform.parent.name.Substring(0, 2));
				BridgeMng.ShipInfomationSetting(CurrentSlotNum);
				for(int i = 0; i < transform.FindChild("Root UI 80 InfinityShipSelectUI").childCount; ++i)
				{
					if(transform.FindChild("Root UI 80 InfinityShipSelectUI").GetChild(i).name != "BottomLine")
					{
						transform.FindChild("Root UI 80 InfinityShipSelectUI").GetChild(i).gameObject.SetActive(false);
					}
				}
				ShipInfomation_UI.SetActive(true);
				
				//init Slot
				ShipInfomation_UI.transform.FindChild("EquipSlot_01").gameObject.SetActive(false);
				ShipInfomation_UI.transform.FindChild("EquipSlot_02").gameObject.SetActive(false);
				ShipInfomation_UI.transform.FindChild("EquipSlot_03").gameObject.SetActive(false);
				ShipInfomation_UI.transform.FindChild("EquipSlot_04").gameObject.SetActive(false);
				ShipInfomation_UI.transform.FindChild("EquipSlot_05").gameObject.SetActive(false);
				XmlScript.TextUIConvert(ShipInfomation_UI);
			}
		}
	}
	
	//Ship/Unit
	private void SlotChangeClick(GameObject Obj)
	{
		// SlotLeft and SlotRight move CurrentSlotNum by one. The index changes only when the
		// setting call returns true, so that call serves as the check at the far end, and
		// CurrentSlotNum != 0 guards the near end: at slot 0 SlotLeft does nothing, and at slot n
		// SlotRight keeps n if the call for n+1 returns false.
		switch(Obj.name)
		{
		case "SlotLeft":
			// Outside infinity mode ship or unit is chosen by CurrentUIName; in infinity mode by
			// whether the arrow's parent is UnitInformation_UI. This tests InfinityModeCheck, not
			// the InfiSettingCheck used by DetailButtonClick.
			if(XmlSaveLoad.InfinityModeCheck == false)
			{
				if(CurrentSlotNum != 0)
				{
					if(CurrentUIName == "Fleet")
					{
						if(BridgeMng.ShipInfomationSetting(CurrentSlotNum - 1) == true)
						{
							CurrentSlotNum--;
						}
						// Any selected skill is greyed and its description blanked even when the
						// slot did not change; CurrentSkillObj itself stays set.
						if(CurrentSkillObj != null)
						{
							CurrentSkillObj.color = Color.gray;
							string BlankText = string.Empty;
							ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = BlankText;
							ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = BlankText;
						}
					}
					if(CurrentUIName == "Soldier")
					{
						if(BridgeMng.UnitInfomationSetting(CurrentSlotNum - 1) == true)
						{
							CurrentSlotNum--;
						}
					}
				}
			}
			else
			{
				if(CurrentSlotNum != 0)
				{
					if(Obj.transform.parent == UnitInformation_UI.transform)
					{
						if(BridgeMng.UnitInfomationSetting(CurrentSlotNum - 1) == true)
						{
							CurrentSlotNum--;
						}
					}
					else
					{
						if(BridgeMng.ShipInfomationSetting(CurrentSlotNum - 1) == true)
						{
							CurrentSlotNum--;
						}
						if(CurrentSkillObj != null)
						{
							CurrentSkillObj.color = Color.gray;
							string BlankText = string.Empty;
							ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = BlankText;
							ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = BlankText;
						}
					}
				}
			}
			break;
		case "SlotRight":
			if(XmlSaveLoad.InfinityModeCheck == false)
			{
				if(CurrentUIName == "Fleet")
				{
					if(BridgeMng.ShipInfomationSetting(CurrentSlotNum + 1) == true)
					{
						CurrentSlotNum++;
					}
					if(CurrentSkillObj != null)
					{
						CurrentSkillObj.color = Color.gray;
						string BlankText = string.Empty;
						ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = BlankText;
						ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = BlankText;
					}
				}
				if(CurrentUIName == "Soldier")
				{
					if(BridgeMng.UnitInfomationSetting(CurrentSlotNum + 1) == true)
					{
						CurrentSlotNum++;
					}
				}
			}
			else
			{
				if(Obj.transform.parent == UnitInformation_UI.transform)
				{
					if(BridgeMng.UnitInfomationSetting(CurrentSlotNum + 1) == true)
					{
						CurrentSlotNum++;
					}
				}
				else
				{
					if(BridgeMng.ShipInfomationSetting(CurrentSlotNum + 1) == true)
					{
						CurrentSlotNum++;
					}
					if(CurrentSkillObj != null)
					{
						CurrentSkillObj.color = Color.gray;
						string BlankText = string.Empty;
						ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = BlankText;
						ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = BlankText;
					}
				}
			}
			break;
		}
	}
	
	//ButtonControl
	private void ShipSkillClick(GameObject Obj)
	{
		// The previous skill is greyed before the clicked one replaces it; both branches end with
		// the clicked sprite and its tween start colour green.
		if(CurrentSkillObj != null)
		{
			CurrentSkillObj.color = Color.gray;
			CurrentSkillObj.GetComponent<TweenColor>().from = Color.gray;
			CurrentSkillObj = Obj.GetComponent<UISprite>();
			CurrentSkillObj.color = GreenColor;
			CurrentSkillObj.GetComponent<TweenColor>().from = GreenColor;
		}
		else
		{
			CurrentSkillObj = Obj.GetComponent<UISprite>();
			CurrentSkillObj.color = GreenColor;
			CurrentSkillObj.GetComponent<TweenColor>().from = GreenColor;
		}
		// The skill index is the digit in the object name's second character minus one, e.g. a
		// name like "S2" gives index 1, so that character must be a digit.
		SkillDescription(CurrentSlotNum, int.Parse(Obj.name[1].ToString()) - 1);
	}
	/// <summary>
	/// Fills the description frame for one ship skill. Nothing changes when SkillIndex is null or
	/// GameLanguage matches none of the five codes, so earlier text stays. The name comes from that
	/// language's field, while the description always goes through ShipSkillDescriptionConvert with
	/// the whole skill.
	/// </summary>
	public void SkillDescription(int ShipNum, int SkillNum)
	{
		if(XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum].SkillIndex != null)
		{
			if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
			{
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum].SkillName;
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = ShipSkillDescriptionConvert(XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum]);
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
			{
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum].SkillName_Eng;
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = ShipSkillDescriptionConvert(XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum]);
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
			{
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum].SkillName_Dch;
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = ShipSkillDescriptionConvert(XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum]);
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
			{
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum].SkillName_Rus;
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = ShipSkillDescriptionConvert(XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum]);
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
			{
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum].SkillName_Ukr;
				ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = ShipSkillDescriptionConvert(XmlSaveLoad.Game_Data.ShipInfo[ShipNum].ShipSkill[SkillNum]);
			}
		}
	}
	
	/// <summary>
	/// Toggles the two tabs of the ship info frame: the clicked tab turns amber (255, 191, 0) and
	/// shows its child, the other turns grey and hides its child.
	/// </summary>
	private void ShipInfobuttonClick(GameObject Obj)
	{
		// Leaving for the stat tab also greys the selected skill and blanks its description.
		if(Obj.name == "StatButton")
		{
			ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill").gameObject.SetActive(false);
			if(CurrentSkillObj != null)
			{
				CurrentSkillObj.color = Color.gray;	
			}
			ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton").GetComponent<UISprite>().color = Color.gray;
			string BlankText = string.Empty;
			ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = BlankText;
			ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = BlankText;
			Obj.transform.FindChild("StatFrame").gameObject.SetActive(true);
			Obj.GetComponent<UISprite>().color = new Color(255 / 255f, 191 / 255f, 0f);
		}
		else if(Obj.name == "SkillButton")
		{
			ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton/StatFrame").gameObject.SetActive(false);
			ShipInfomation_UI.transform.FindChild("ShipInfoFrame/StatButton").GetComponent<UISprite>().color = Color.gray;
			Obj.transform.FindChild("Skill").gameObject.SetActive(true);
			Obj.GetComponent<UISprite>().color = new Color(255 / 255f, 191 / 255f, 0f);
		}
	}
	
	//BackButton
	private void BackButtonClick(GameObject Button)
	{
		// Undoes one navigation step chosen by CurrentBackUI and, in most cases, sets it to the
		// parent panel's name.
		switch(CurrentBackUI)
		{
		// The bridge is the top level, so back does nothing.
		case "Bridge":
			break;
		case "Fleet" : //FleetInfo
			// Fleet and company return to the bridge: the tab highlight moves to BridgeButton in
			// the bottom line and the back button goes dim grey.
			Current_Button.GetComponent<UISprite>().color = Color.gray;
			Current_Button = BridgeBasic_UI.transform.FindChild("BottomLine/BridgeButton").gameObject;
			Current_Button.GetComponent<UISprite>().color = GreenColor;
			Current_Button.GetComponent<TweenColor>().from = GreenColor;
			Current_UI = WarpBasic_UI;
			BackButton.GetComponent<UISprite>().color = new Color(74 / 255f, 74 / 255f, 74 / 255f);
			BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.gray;
			FleetInformation_UI.SetActive(false);
			WarpBasic_UI.SetActive(true);
			CurrentUIName = "Bridge";
			break;
		case "Soldier":	//CompanyInfo
			Current_Button.GetComponent<UISprite>().color = Color.gray;
			Current_Button = BridgeBasic_UI.transform.FindChild("BottomLine/BridgeButton").gameObject;
			Current_Button.GetComponent<UISprite>().color = GreenColor;
			Current_Button.GetComponent<TweenColor>().from = GreenColor;
			Current_UI = WarpBasic_UI;
			BackButton.GetComponent<UISprite>().color = new Color(74 / 255f, 74 / 255f, 74 / 255f);
			BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.gray;
			CompanyInformation_UI.SetActive(false);
			WarpBasic_UI.SetActive(true);
			CurrentUIName = "Bridge";
			break;
		case "ShipInfo":	//ShipInformation
			// Back from ship details to the fleet list; skill text is cleared and the list
			// refilled before it is shown.
			CurrentBackUI = "Fleet";
			Current_UI.SetActive(false);
			string BlankText = string.Empty;
			ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillNameLabel").GetComponent<UILabel>().text = BlankText;
			ShipInfomation_UI.transform.FindChild("ShipInfoFrame/SkillButton/Skill/DescriptionFrame/DSkillDescriptionLabel").GetComponent<UILabel>().text = BlankText;
			if(CurrentSkillObj != null)
			{
				CurrentSkillObj.color = Color.gray;
			}
			Current_UI = FleetInformation_UI;
			BridgeMng.FleetInfomationSetting();
			Current_UI.SetActive(true);
			break;
		case "UnitInfo": //UnitInformation
			CurrentBackUI = "Soldier";
			Current_UI.SetActive(false);
			Current_UI = CompanyInformation_UI;
			BridgeMng.CompanyInfomationSetting();
			Current_UI.SetActive(true);
			break;
		case "ShipItemSlot" : //ShipItem
			CurrentBackUI = "ShipInfo";
			// -1 marks no equipment slot as selected. Only the item panel is hidden; Current_UI is
			// untouched, and the info for CurrentSlotNum is refilled so changes made in the item
			// panel show.
			BridgeMng.CurrentSelectEquipSlotNum = -1;
			BridgeMng.ShipInfomationSetting(CurrentSlotNum);
			ShipItemSlot_UI.SetActive(false);
			break;
		case "UnitItemSlot" : //UnitItem
			CurrentBackUI = "UnitInfo";
			BridgeMng.CurrentSelectEquipSlotNum = -1;
			BridgeMng.UnitInfomationSetting(CurrentSlotNum);
			UnitItemSlot_UI.SetActive(false);
			break;
		// The repair, upgrade, cure and training panels go back to ship or unit info the same way,
		// refilling it for CurrentSlotNum.
		case "ShipRepair" :
			CurrentBackUI = "ShipInfo";
			BridgeMng.ShipInfomationSetting(CurrentSlotNum);
			ShipRepair_UI.SetActive(false);
			break;
		case "ShipUpgrade" :
			CurrentBackUI = "ShipInfo";
			BridgeMng.ShipInfomationSetting(CurrentSlotNum);
			ShipUpgrade_UI.SetActive(false);
			break;
		case "UnitCure" :
			CurrentBackUI = "UnitInfo";
			BridgeMng.UnitInfomationSetting(CurrentSlotNum);
			UnitCure_UI.SetActive(false);
			break;
		case "UnitTraning" :
			CurrentBackUI = "UnitInfo";
			BridgeMng.UnitInfomationSetting(CurrentSlotNum);
			UnitTraning_UI.SetActive(false);
			break;
		case "SpaceStation" : //Station
			// Back from the station mirrors UIButtonClick's bridge case: save, swap the station
			// music back to main and move the tab highlight to BridgeButton.
			CurrentUIName = CurrentBackUI = "Bridge";
			Current_UI.SetActive(false);
			BackButton.GetComponent<UISprite>().color = new Color(74 / 255f, 74 / 255f, 74 / 255f);
			BackButton.transform.FindChild("BackbuttonArrow").GetComponent<UISprite>().color = Color.gray;
			Current_UI = WarpBasic_UI;
			CurrentUIName = CurrentBackUI = "Bridge";
			Current_UI.SetActive(true);
			XmlScript.GameData_Save();
			if(transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip == BridgeMng.Station)
			{
				transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().clip = BridgeMng.Main;
				transform.FindChild("BGM").gameObject.GetComponent<AudioSource>().Play();
			}
			//이전 Station버튼 Source
			Current_Button.GetComponent<UISprite>().color = Color.gray;
			Current_Button.GetComponent<TweenColor>().from = Color.gray;
			Current_Button = BridgeBasic_UI.transform.FindChild("BottomLine/BridgeButton").gameObject;
			Current_Button.GetComponent<UISprite>().color = GreenColor;
			Current_Button.GetComponent<TweenColor>().from = GreenColor;
			break;
		case "Lounge" :
			// Leaving the lounge uses the store reset, as UIButtonClick does for "Lounge", and the
			// chosen station button is set black.
			SpaceStationStoreReset();
			if(Current_StationButton != null)
			{
				Current_StationButton.GetComponent<UISprite>().color = Color.black;
			}
			CurrentBackUI = "SpaceStation";
			Lounge_UI.SetActive(false);
			Station_UI.SetActive(true);
			break;
		case "Service" :
			SpaceStationServiceReset();
			CurrentBackUI = "SpaceStation";
			ServiceCenter_UI.SetActive(false);
			Station_UI.SetActive(true);
			break;
		case "Store" :
			SpaceStationStoreReset();
			// StoreSlot is greyed only if one was picked.
			if(StoreSlot != null)
			{
				StoreSlot.GetComponent<UISprite>().color = Color.gray;
			}
			CurrentBackUI = "SpaceStation";
			Store_UI.SetActive(false);
			Station_UI.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Unequips the item in the selected equipment slot of unit CurrentSlotNum and returns it to
	/// the inventory.
	/// </summary>
	private void ItemRevertButtonClick()
	{
		// Two guards block removal: a unit whose UnitIndex has '2' at position 5 may clear only
		// slot 3, and unit "2000110" may not clear slot 4. The first test needs UnitIndex to be at
		// least six characters long.
		if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitIndex[5] == '2' && BridgeMng.CurrentSelectEquipSlotNum != 3)
		{
			return;
		}
		else
		{
			if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitIndex == "2000110" && BridgeMng.CurrentSelectEquipSlotNum == 4)
			{
				return;
			}
		}
		int CurrentSlot = BridgeMng.CurrentSelectEquipSlotNum;
		// Slot 0 is never cleared here.
		if(CurrentSlot != 0)
		{
			// An empty slot, with a null EquipIndex, leaves everything unchanged.
			if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[CurrentSlot].EquipIndex != null)
			{
				// Order matters: the item is added to the inventory and passed to ItemRevert
				// before the slot gets a fresh Equip, so both see the removed item.
				XmlSaveLoad.Game_Data.Inventory.Add(XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[CurrentSlot]);
				ItemRevert(CurrentSlotNum, XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[CurrentSlot]);
				XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[CurrentSlot] = new Equip();
				// The inventory list of the matching panel is refilled: 1 main weapon, 2
				// accessory, 3 armor, 4 supply.
				if(CurrentSlot == 0)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("SubWeaponSlot").gameObject);
				}
				else if(CurrentSlot == 1)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("MainWeaponSlot").gameObject);
				}
				else if(CurrentSlot == 2)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("AccessorySlot").gameObject);
				}
				else if(CurrentSlot == 3)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("ArmorSlot").gameObject);
				}
				else if(CurrentSlot == 4)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("SupplySlot").gameObject);
				}
			}
		
		}
		
	}
}
