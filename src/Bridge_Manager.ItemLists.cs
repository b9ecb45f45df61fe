/*
 * Fills the bridge's two equipment pick lists: one for ship items, built from
 * XmlSaveLoad.Game_Data.ShipItemInventory, and one for unit equipment, built from
 * XmlSaveLoad.Game_Data.Inventory. Each method keeps only the entries whose slot digit matches the
 * requested equip slot. It writes one UI card per match into the panel's "Scroll View", reusing
 * existing child cards by position and instantiating a prefab only when it runs out. Cards left
 * over from an earlier, longer list are then deactivated. Both methods read ButtonMng for the
 * panel roots and the description text, and read the saved game language to choose which localized
 * name to show.
 */
using System;
using UnityEngine;

public partial class Bridge_Manager : MonoBehaviour {

	/// <summary>
	/// Rebuilds the ship item list for one equip slot. Slot numbers are zero based: EquipSlotNum 0
	/// matches items whose Index has the character '1' at position 2.
	/// </summary>
	void ShipItemListSetting(int EquipSlotNum)
	{
		// The panel must have children named "Scroll View" and "Scroll Bar". Each card prefab must
		// have children named Icon, DItemNameLabel, 01_Star to 05_Star, 01_Option to 03_Option
		// (each with Icon and Value), and Description. FindChild returns null for a missing name,
		// so the chained calls that follow would throw.
		Transform Parent = ButtonMng.ShipItemSlot_UI.transform;
		Transform ScrollView = Parent.FindChild("Scroll View");
		GameObject Model = Resources.Load("Prefab/Bridge/UIModel/ShipItemSlot") as GameObject;
		// Counts the matching items and is also the index of the next card to fill. After the loop
		// it is the number of cards in use.
		int Count = 0;
		for (int i = 0; i < XmlSaveLoad.Game_Data.ShipItemInventory.Count; i++)
		{
			// Compares one character of the Index string with the slot number as text. Because the
			// left side is always a single character, an EquipSlotNum of 9 or more ("10" and up)
			// can never match, and the list comes out empty.
			if(XmlSaveLoad.Game_Data.ShipItemInventory[i].Index[2].ToString() == (EquipSlotNum+1).ToString())
			{
				GameObject NewSlot;
				// Children of the scroll view are reused in order. Card Count is overwritten with
				// this item's data and re-enabled, so every field below must be rewritten, or it
				// keeps the previous item's value.
				if( Count < ScrollView.childCount)
				{
					NewSlot = ScrollView.GetChild(Count).gameObject;
					NewSlot.SetActive(true);
					// The card is renamed to i, its position in ShipItemInventory, not its
					// position in the list. For example, the third match could be named "7".
					ScrollView.GetChild(Count).name = i.ToString();
				}
				else
				{
					// A new card is created only when every existing child is already in use, so
					// the child count grows to the largest list shown so far and never shrinks.
					NewSlot = Instantiate(Model, Vector3.zero, Quaternion.identity) as GameObject;
					NewSlot.transform.parent = ScrollView;
					// Lays new cards out in a row 380 units apart, starting at x = -230. Count 0
					// goes to -230, 1 to 150, and 2 to 530. Reused cards keep the position they
					// had when they were created.
					NewSlot.transform.localPosition  = new Vector3((380*Count)-230, 340, 0);
					NewSlot.transform.localScale = Vector3.one;
					
					NewSlot.name = i.ToString();
				}
				ShipItemStatus IS_Status = XmlSaveLoad.Game_Data.ShipItemInventory[i];
				NewSlot.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = IS_Status.Index;
				
				// Picks the item name field that matches the saved language. If the language is
				// none of these five codes, the label keeps whatever text it had before.
				if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(IS_Status.ItemName);
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(IS_Status.ItemName_Eng);
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(IS_Status.ItemName_Dch);
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(IS_Status.ItemName_Rus);
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(IS_Status.ItemName_Ukr);
				
				
				// Lights the first OptionStackCount of the five star objects and hides the rest.
				// For example, 3 shows 01_Star to 03_Star and hides 04 and 05. Any count of 5 or
				// more lights all five stars.
				for (int star = 0; star < 5; star++)
				{
					if(star < XmlSaveLoad.Game_Data.ShipItemInventory[i].OptionStackCount)
						NewSlot.transform.FindChild((star+1).ToString("00") + "_Star").gameObject.SetActive(true);
					else
						NewSlot.transform.FindChild((star+1).ToString("00") + "_Star").gameObject.SetActive(false);
				}
				
				// Each ship item has three effect rows. ItemEffectCondition "0" marks an empty
				// row, which is hidden. Every other code fills and shows the row with index j.
				for(int j = 0; j < 3; j++)
				{
					if(IS_Status.ItemEffectCondition[j] != "0")
					{
						
						if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option").GetComponent<UILabel>().text = IS_Status.ItemEffectDescription[j];
						else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option").GetComponent<UILabel>().text = IS_Status.ItemEffectDescription_Eng[j];
						else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option").GetComponent<UILabel>().text = IS_Status.ItemEffectDescription_Dch[j];
						else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option").GetComponent<UILabel>().text = IS_Status.ItemEffectDescription_Rus[j];
						else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option").GetComponent<UILabel>().text = IS_Status.ItemEffectDescription_Ukr[j];
						
						// Builds the value text from the condition code. 118 gives "- v". 117 and
						// 121 give "- v%". 111, 112 and 113 give "+ v%". Any other code gives "+
						// v".
						if(IS_Status.ItemEffectCondition[j] == "118")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Value").GetComponent<UILabel>().text = "- " + IS_Status.Value[j];
						else if(IS_Status.ItemEffectCondition[j] == "117" || IS_Status.ItemEffectCondition[j] == "121")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Value").GetComponent<UILabel>().text = "- " + IS_Status.Value[j] + "%";
						else if(IS_Status.ItemEffectCondition[j] == "111" || IS_Status.ItemEffectCondition[j] == "112" || IS_Status.ItemEffectCondition[j] == "113")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Value").GetComponent<UILabel>().text = "+ " + IS_Status.Value[j] + "%";
						else
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Value").GetComponent<UILabel>().text = "+ " + IS_Status.Value[j];
						// This runs after the chain above, so 119 and 120 first get "+ v" and then
						// have "%" appended. A value of 5 becomes "+ 5%".
						if(IS_Status.ItemEffectCondition[j] == "119" || IS_Status.ItemEffectCondition[j] == "120")
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Value").GetComponent<UILabel>().text += "%";
						
						// Maps condition codes 101 to 123 to row icon sprites. A code outside that
						// range leaves the icon sprite unchanged, which on a reused card is the
						// previous item's icon.
						switch (IS_Status.ItemEffectCondition[j])
						{
						case "101":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_12_Hull";
							break;
						case "102":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_13_Spd";
							break;
						case "103":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_14_SpdAccel";
							break;
						case "104":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_15_RotSpd";
							break;
						case "105":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_16_RotSpdAccel";
							break;
						case "106":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_17_DebuffShot";
							break;
						case "107":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_18_CannonCount";
							break;
						case "108":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_19_LaserCount";
							break;
						case "109":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_20_Cannon_Distance";
							break;
						case "110":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_21_LaserDistance";
							break;
						case "111":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_22_CannonDMG";
							break;
						case "112":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_23_LaserDMG";
							break;
						case "113":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_24_MissileDMG";
							break;
						case "114":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_25_MissileTarget";
							break;
						case "115":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_31_MaxPower_Range";
							break;
						case "116":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_26_PowerRG";
							break;
						case "117":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_27_SkillUsePower";
							break;
						case "118":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_28_RepairCost";
							break;
						case "119":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_29_HullRepair";
							break;
						case "120":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_30_ShipSurvive";
							break;
						case "121":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_32_Broken_Resist";
							break;
						case "122":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_33_Broken_Recovery";
							break;
						case "123":
							NewSlot.transform.FindChild("0" + (j+1) + "_Option/Icon").GetComponent<UISprite>().spriteName = "88_34_Shield_Effect";
							break;
						}
						
						// The row is enabled only after its label, value and icon are set. The
						// else branch below hides rows with condition "0", so stale rows from an
						// earlier item do not show.
						NewSlot.transform.FindChild("0" + (j+1) + "_Option").gameObject.SetActive(true);
					}
					
					else
						NewSlot.transform.FindChild("0" + (j+1) + "_Option").gameObject.SetActive(false);
				}
				
				// ButtonMng.ItemDescriptionConvert has overloads for ShipItemStatus and for Equip.
				// Both list methods use it to fill the Description label.
				NewSlot.transform.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(IS_Status);
				Count++;
			}
		}
		// Resets the scroll view and puts the scroll bar back at 0, so each rebuilt list starts at
		// its beginning. This method does it before hiding surplus cards; UnitItemListSetting does
		// it after.
		ScrollView.GetComponent<UIScrollView>().UpdatePosition();
		Parent.FindChild("Scroll Bar").GetComponent<UIScrollBar>().value = 0;
		// Deactivates every card from Count upward, so a list that shrinks from 5 items to 2
		// leaves children 2, 3 and 4 hidden. These cards stay under the scroll view and are reused
		// by the next call.
		if(Count < ScrollView.childCount)
		{
			for(; Count < ScrollView.childCount;Count++)
			{
				ScrollView.GetChild(Count).gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the unit equipment list for one equip slot, using the same reuse, hide and naming
	/// scheme as the ship list. The option rows depend on EquipSlotNum: values below 2 use five
	/// weapon rows, 2 and 3 use one row, and 4 uses three rows. Any other value fills the name,
	/// icon and stars but leaves the option rows, DPS and Description as they were.
	/// </summary>
	void UnitItemListSetting(int EquipSlotNum)
	{
		Transform Parent = ButtonMng.UnitItemSlot_UI.transform;
		Transform ScrollView = Parent.FindChild("Scroll View");
		// This list uses a different card prefab. Besides the ship card's children, it needs DPS,
		// DEffectValueLabel, and 01_Option to 05_Option.
		GameObject Model = Resources.Load("Prefab/Bridge/UIModel/ItemSlot") as GameObject;
		int Count = 0;
		for (int i = 0; i < XmlSaveLoad.Game_Data.Inventory.Count; i++) 
		{
			// Matches the character at position 4 of EquipIndex against EquipSlotNum + 1. As in
			// the ship list, slot numbers of 9 or more can never match.
			if(XmlSaveLoad.Game_Data.Inventory[i].EquipIndex[4].ToString() == (EquipSlotNum+1).ToString())
			{
				GameObject NewSlot;
				if( Count < ScrollView.childCount)
				{
					NewSlot = ScrollView.GetChild(Count).gameObject;
					NewSlot.SetActive(true);
					ScrollView.GetChild(Count).name = i.ToString();
				}
				else
				{
					NewSlot = Instantiate(Model, Vector3.zero, Quaternion.identity) as GameObject;
					NewSlot.transform.parent = ScrollView;
					NewSlot.transform.localPosition  = new Vector3((380*Count)-230, 340, 0);
					NewSlot.transform.localScale = Vector3.one;
					
					NewSlot.name = i.ToString();
				}
				
				// Eq_Status refers to the same inventory entry that Inventory[i] indexes on the
				// star loop below.
				Equip Eq_Status = XmlSaveLoad.Game_Data.Inventory[i];
				NewSlot.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = Eq_Status.EquipIndex;
				if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(Eq_Status.EquipName);
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(Eq_Status.EquipName_Eng);
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(Eq_Status.EquipName_Dch);
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(Eq_Status.EquipName_Rus);
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					NewSlot.transform.FindChild("DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(Eq_Status.EquipName_Ukr);
				
				// For equipment, the number of lit stars is the number of entries in the item's
				// Effect list, capped by the five star objects.
				for (int star = 0; star < 5; star++)
				{
					if(star < XmlSaveLoad.Game_Data.Inventory[i].Effect.Count)
						NewSlot.transform.FindChild((star+1).ToString("00") + "_Star").gameObject.SetActive(true);
					else
						NewSlot.transform.FindChild((star+1).ToString("00") + "_Star").gameObject.SetActive(false);
				}
				// Slots 0 and 1, and any negative slot number, take this branch.
				if(EquipSlotNum < 2)
				{
					// These two EquipIndex values hide the DPS label and its value. Every other
					// item in slots 0 and 1 shows them.
					if(Eq_Status.EquipIndex != "1000209" && Eq_Status.EquipIndex != "1000214")
					{
						NewSlot.transform.FindChild("DPS").GetComponent<UILabel>().text = "DPS";
						// Divides damage by EquipBulletSpeed, which row 04 shows in seconds, and
						// rounds the result. For example, damage 50 with 2.0 gives 25, and 45 with
						// 2.0 gives 22.5, which rounds to 22.
						NewSlot.transform.FindChild("DEffectValueLabel").GetComponent<UILabel>().text = Mathf.RoundToInt(Eq_Status.EquipDamage / Eq_Status.EquipBulletSpeed).ToString();
						NewSlot.transform.FindChild("DPS").gameObject.SetActive(true);
						NewSlot.transform.FindChild("DEffectValueLabel").gameObject.SetActive(true);
					}
					else
					{
						NewSlot.transform.FindChild("DPS").gameObject.SetActive(false);
						NewSlot.transform.FindChild("DEffectValueLabel").gameObject.SetActive(false);
					}

					// The option row titles come from the ConvertString entries 5 to 15, indexed
					// by position. This branch uses 5 to 9 for its five rows.
					NewSlot.transform.FindChild("01_Option").GetComponent<UILabel>().text = ConvertString[5];
					NewSlot.transform.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_01_Damage";
					NewSlot.transform.FindChild("01_Option/Value").GetComponent<UILabel>().text = Eq_Status.EquipDamage.ToString();
					
					NewSlot.transform.FindChild("02_Option").GetComponent<UILabel>().text = ConvertString[6];
					NewSlot.transform.FindChild("02_Option/Icon").GetComponent<UISprite>().spriteName = "88_02_Range";
					NewSlot.transform.FindChild("02_Option/Value").GetComponent<UILabel>().text = Eq_Status.EquipDistance.ToString();
								
					NewSlot.transform.FindChild("03_Option").GetComponent<UILabel>().text = ConvertString[7];
					NewSlot.transform.FindChild("03_Option/Icon").GetComponent<UISprite>().spriteName = "88_03_Ammo";
					// The value shows as current over maximum, for example "6 / 12".
					NewSlot.transform.FindChild("03_Option/Value").GetComponent<UILabel>().text = Eq_Status.EquipMagazine + " / " + Eq_Status.EquipMaxMagazine;
					
					NewSlot.transform.FindChild("04_Option").GetComponent<UILabel>().text = ConvertString[8];
					NewSlot.transform.FindChild("04_Option/Icon").GetComponent<UISprite>().spriteName = "88_04_RoF";
					// Formats to one decimal place and adds "s", so 1.25 shows as "1.3s" and 2
					// shows as "2.0s".
					NewSlot.transform.FindChild("04_Option/Value").GetComponent<UILabel>().text = Eq_Status.EquipBulletSpeed.ToString("0.0") + "s";
								
					NewSlot.transform.FindChild("05_Option").GetComponent<UILabel>().text = ConvertString[9];
					NewSlot.transform.FindChild("05_Option/Icon").GetComponent<UISprite>().spriteName = "88_05_Acc";
					NewSlot.transform.FindChild("05_Option/Value").GetComponent<UILabel>().text = Eq_Status.EquipCurrentAngle.ToString();
								
					NewSlot.transform.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(Eq_Status);
	
					NewSlot.transform.FindChild("01_Option").gameObject.SetActive(true);
					NewSlot.transform.FindChild("02_Option").gameObject.SetActive(true);
					NewSlot.transform.FindChild("03_Option").gameObject.SetActive(true);
					NewSlot.transform.FindChild("04_Option").gameObject.SetActive(true);
					NewSlot.transform.FindChild("05_Option").gameObject.SetActive(true);
				}
				else if(EquipSlotNum == 2 || EquipSlotNum ==3)
				{
					// Slot 2 shows the first basic effect as a negative percentage, with the
					// ConvertString[9] title and the 88_05_Acc icon. Slot 3 shows it as a positive
					// percentage, with ConvertString[10] and 88_10_Dodge. EquipBasicEffect must
					// have at least one entry.
					if(EquipSlotNum == 2)
					{
						NewSlot.transform.FindChild("01_Option").GetComponent<UILabel>().text = ConvertString[9];
						NewSlot.transform.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_05_Acc";
						NewSlot.transform.FindChild("01_Option/Value").GetComponent<UILabel>().text = "- " + Eq_Status.EquipBasicEffect[0].Value + "%";
					}
					else
					{
						NewSlot.transform.FindChild("01_Option").GetComponent<UILabel>().text = ConvertString[10];
						NewSlot.transform.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_10_Dodge";
						NewSlot.transform.FindChild("01_Option/Value").GetComponent<UILabel>().text = "+ " + Eq_Status.EquipBasicEffect[0].Value + "%";
					}
					
					NewSlot.transform.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(Eq_Status);
							
					// Rows 02 to 05 and DPS are switched off here because a reused card may still
					// have them on from a weapon item.
					NewSlot.transform.FindChild("DPS").gameObject.SetActive(false);
					NewSlot.transform.FindChild("DEffectValueLabel").gameObject.SetActive(false);
					
					NewSlot.transform.FindChild("01_Option").gameObject.SetActive(true);
					NewSlot.transform.FindChild("02_Option").gameObject.SetActive(false);
					NewSlot.transform.FindChild("03_Option").gameObject.SetActive(false);
					NewSlot.transform.FindChild("04_Option").gameObject.SetActive(false);
					NewSlot.transform.FindChild("05_Option").gameObject.SetActive(false);
				}
				else if(EquipSlotNum == 4)
				{
					// Slot 4 shows three rows. Row 01's value text and icon depend on whether
					// EquipIndex is one of the six listed values: ConvertString[12] with
					// 88_07_TargetRange if it is, and ConvertString[13] with 88_06_Target if not.
					NewSlot.transform.FindChild("01_Option").GetComponent<UILabel>().text = ConvertString[11];
					if(Eq_Status.EquipIndex == "1000508" || Eq_Status.EquipIndex == "1000506"
					   || Eq_Status.EquipIndex == "1000505" || Eq_Status.EquipIndex == "1000503"
					   || Eq_Status.EquipIndex == "1000501" || Eq_Status.EquipIndex == "1000509")
					{
						NewSlot.transform.FindChild("01_Option/Value").GetComponent<UILabel>().text = ConvertString[12];
						NewSlot.transform.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_07_TargetRange";
					}
					else
					{
						NewSlot.transform.FindChild("01_Option/Value").GetComponent<UILabel>().text = ConvertString[13];
						NewSlot.transform.FindChild("01_Option/Icon").GetComponent<UISprite>().spriteName = "88_06_Target";
					}
					// Rows 02 and 03 show the distance and the use count, titled with
					// ConvertString[14] and [15]. Rows 04 and 05 are hidden below.
					NewSlot.transform.FindChild("02_Option").GetComponent<UILabel>().text = ConvertString[14];
					NewSlot.transform.FindChild("02_Option/Icon").GetComponent<UISprite>().spriteName = "88_02_Range";
					NewSlot.transform.FindChild("02_Option/Value").GetComponent<UILabel>().text = Eq_Status.EquipDistance.ToString();
					
					NewSlot.transform.FindChild("03_Option").GetComponent<UILabel>().text = ConvertString[15];
					NewSlot.transform.FindChild("03_Option/Icon").GetComponent<UISprite>().spriteName = "88_08_Count";
					NewSlot.transform.FindChild("03_Option/Value").GetComponent<UILabel>().text = Eq_Status.EquipUseCount.ToString();
					
					NewSlot.transform.FindChild("Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(Eq_Status);
					
					NewSlot.transform.FindChild("DPS").gameObject.SetActive(false);
					NewSlot.transform.FindChild("DEffectValueLabel").gameObject.SetActive(false);
					
					NewSlot.transform.FindChild("01_Option").gameObject.SetActive(true);
					NewSlot.transform.FindChild("02_Option").gameObject.SetActive(true);
					NewSlot.transform.FindChild("03_Option").gameObject.SetActive(true);
					NewSlot.transform.FindChild("04_Option").gameObject.SetActive(false);
					NewSlot.transform.FindChild("05_Option").gameObject.SetActive(false);
				}
				Count++;
			}
		}
		// Hides unused trailing cards. This runs before the scroll reset below, the reverse of the
		// order in the ship list.
		if(Count < ScrollView.childCount)
		{
			for(; Count < ScrollView.childCount;Count++)
			{
				ScrollView.GetChild(Count).gameObject.SetActive(false);
			}
		}
		// Looks up "Scroll View" again rather than reusing the ScrollView variable. Both find the
		// same child of Parent. The scroll bar is then reset to 0.
		Parent.FindChild("Scroll View").GetComponent<UIScrollView>().UpdatePosition();
		Parent.FindChild("Scroll Bar").GetComponent<UIScrollBar>().value = 0;
	}
}
