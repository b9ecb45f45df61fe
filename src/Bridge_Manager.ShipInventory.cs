/*
 * Redraws the ship equipment panel for the ship at Game_Data.ShipInfo[SelectUIUnitNum] when one of
 * its five equip slot objects is passed in. ShipInventorySetting turns the object's name into the
 * zero-based CurrentSelectEquipSlotNum, repaints all five slot tiles from that ship's ShipEquip
 * array, then fills the detail area for the selected slot and calls ShipItemListSetting with the
 * same index. It shares state with the rest of the partial class and ButtonMng:
 * ConvertCheck_ShipItem, CurrentSelectEquipSlotNum, SelectUIUnitNum, ButtonMng.ShipItemSlot_UI and
 * ButtonMng.CurrentBackUI.
 */
using UnityEngine;
using static XmlSaveLoad;

public partial class Bridge_Manager : MonoBehaviour {

	//========장비슬롯 정보 갱신=======
	public void ShipInventorySetting (GameObject Obj)
	{
		// TextUIConvert runs on the panel only on the first call; ConvertCheck_ShipItem then stays
		// true and later calls skip it. The panel is made active before the conversion.
		if (ConvertCheck_ShipItem == false)
		{
			ButtonMng.ShipItemSlot_UI.gameObject.SetActive (true);
			XmlSaveLoad.XmlScript.TextUIConvert (ButtonMng.ShipItemSlot_UI);
			ConvertCheck_ShipItem = true;
		}
		// The local transform is the root for every later FindChild path, such as
		// "CurrentItemSlot/Icon".
		Transform ShipItemSlot_UI = ButtonMng.ShipItemSlot_UI.transform;
		// "ShipItemSlot" is stored in CurrentBackUI on every call, even when the passed object
		// matches none of the slot names.
		ButtonMng.CurrentBackUI = "ShipItemSlot";
		ShipItemStatus Slot = new ShipItemStatus ();

		// Each name maps to a zero-based index: EquipSlot_01 is 0 and EquipSlot_05 is 4. Any other
		// name leaves CurrentSelectEquipSlotNum unchanged, so the panel is redrawn for the slot
		// chosen last.
		if (Obj.name == "EquipSlot_01")
		{
			// The scroll bar goes back to 0 only when the slot changes. For example, picking
			// EquipSlot_03 while slot 0 is selected resets it, but clicking EquipSlot_03 again
			// keeps the scroll position.
			if (CurrentSelectEquipSlotNum != 0)
				ButtonMng.ShipItemSlot_UI.transform.FindChild ("Scroll Bar").GetComponent <UISlider> ().value = 0.0f;
			CurrentSelectEquipSlotNum = 0;
		}
		else if (Obj.name == "EquipSlot_02")
		{
			if (CurrentSelectEquipSlotNum != 1)
				ButtonMng.ShipItemSlot_UI.transform.FindChild ("Scroll Bar").GetComponent <UISlider> ().value = 0.0f;
			CurrentSelectEquipSlotNum = 1;
		}
		else if (Obj.name == "EquipSlot_03")
		{
			if (CurrentSelectEquipSlotNum != 2)
				ButtonMng.ShipItemSlot_UI.transform.FindChild ("Scroll Bar").GetComponent <UISlider> ().value = 0.0f;
			CurrentSelectEquipSlotNum = 2;
		}
		else if (Obj.name == "EquipSlot_04")
		{
			if (CurrentSelectEquipSlotNum != 3)
				ButtonMng.ShipItemSlot_UI.transform.FindChild ("Scroll Bar").GetComponent <UISlider> ().value = 0.0f;
			CurrentSelectEquipSlotNum = 3;
		}
		else if (Obj.name == "EquipSlot_05")
		{
			if (CurrentSelectEquipSlotNum != 4)
				ButtonMng.ShipItemSlot_UI.transform.FindChild ("Scroll Bar").GetComponent <UISlider> ().value = 0.0f;
			CurrentSelectEquipSlotNum = 4;
		}

		// Every tile is redrawn on each call, not just the selected one. Loop index i is the
		// ShipEquip index and matches child EquipSlot_0(i+1).
		for (int i = 0; i < 5; i++)
		{
			GameObject CurrentSlot = null;
			if (i == 0)
				CurrentSlot = ShipItemSlot_UI.FindChild ("EquipSlot_01").gameObject;
			else if (i == 1)
				CurrentSlot = ShipItemSlot_UI.FindChild ("EquipSlot_02").gameObject;
			else if (i == 2)
				CurrentSlot = ShipItemSlot_UI.FindChild ("EquipSlot_03").gameObject;
			else if (i == 3)
				CurrentSlot = ShipItemSlot_UI.FindChild ("EquipSlot_04").gameObject;
			else if (i == 4)
				CurrentSlot = ShipItemSlot_UI.FindChild ("EquipSlot_05").gameObject;

			// Only the selected tile gets ButtonMng.GreenColor, and the other four are set to
			// gray. This clears the highlight left on the tile that was selected before.
			if (i == CurrentSelectEquipSlotNum)
				CurrentSlot.GetComponent <UISprite> ().color = ButtonMng.GreenColor;
			else
				CurrentSlot.GetComponent <UISprite> ().color = Color.gray;

			// A null Index marks an empty slot. Otherwise Index is used directly as the sprite
			// name for the tile icon.
			if (Game_Data.ShipInfo[SelectUIUnitNum].ShipEquip[i].Index != null)
			{
				UISprite  ShipSlotIcon = CurrentSlot.transform.FindChild ("ItemImage").GetComponent <UISprite>();
				ShipSlotIcon.spriteName = Game_Data.ShipInfo[SelectUIUnitNum].ShipEquip[i].Index;
				
				for (int a = 0; a < 5; a++)
				{
					// ToString("00") builds the star names 01_Star through 05_Star. With
					// OptionStackCount 3, stars 01 to 03 are shown and 04 and 05 are hidden. A
					// count of 5 or more shows all five stars, and 0 or less shows none.
					if (a < Game_Data.ShipInfo[SelectUIUnitNum].ShipEquip[i].OptionStackCount)
					{
						CurrentSlot.transform.FindChild ("ItemImage/" + (a+1).ToString ("00") + "_Star").gameObject.SetActive(true);
					}
					else
					{
						CurrentSlot.transform.FindChild ("ItemImage/" + (a+1).ToString ("00") + "_Star").gameObject.SetActive(false);
					}
				}
				
				CurrentSlot.transform.FindChild ("ItemImage").gameObject.SetActive (true);
				CurrentSlot.transform.FindChild ("Empty").gameObject.SetActive (false);
			}
			else
			{
				// An empty tile shows its "Empty" child in place of ItemImage. All five stars are
				// also hidden, so none stay visible from an item shown there earlier.
				CurrentSlot.transform.FindChild ("ItemImage").gameObject.SetActive (false);
				CurrentSlot.transform.FindChild ("Empty").gameObject.SetActive (true);
				
				for (int a = 0; a < 5; a++)
				{
					CurrentSlot.transform.FindChild ("ItemImage/" + (a+1).ToString ("00") + "_Star").gameObject.SetActive(false);
				}
			}
		}

		// The detail area always follows the selected slot, whichever tile was clicked.
		Slot = Game_Data.ShipInfo[SelectUIUnitNum].ShipEquip[CurrentSelectEquipSlotNum];
		// For an empty slot, the detail and Button children are hidden and CurrentItemSlotEmpty is
		// shown. The item list is still built for this slot index.
		if (Slot.Index == null)
		{
			ShipItemSlot_UI.FindChild ("CurrentItemSlot").gameObject.SetActive (false);
			ShipItemSlot_UI.FindChild ("CurrentItemSlotEmpty").gameObject.SetActive (true);
			ShipItemSlot_UI.FindChild ("Button").gameObject.SetActive (false);
			ShipItemListSetting (CurrentSelectEquipSlotNum);
			ShipItemSlot_UI.gameObject.SetActive (true);
			// The scroll view position is updated and its bar set to 0 only after the list is
			// filled and the panel is active. This branch always starts the list at the top.
			ShipItemSlot_UI.transform.FindChild ("Scroll View").GetComponent <UIScrollView>().UpdatePosition();
			ShipItemSlot_UI.transform.FindChild ("Scroll Bar").GetComponent <UIScrollBar>().value = 0.0f;
		}
		else
		{
			// For a filled slot, the Button child is shown and the icon is set from the same Index
			// used for the tile sprite.
			ShipItemSlot_UI.FindChild ("CurrentItemSlot").gameObject.SetActive (true);
			ShipItemSlot_UI.FindChild ("Button").gameObject.SetActive (true);
			ShipItemSlot_UI.FindChild ("CurrentItemSlot/Icon").GetComponent <UISprite> ().spriteName = Slot.Index;
			// The name label follows Status_Data.GameLanguage and accepts only Kor, Eng, Dch, Rus
			// and Ukr. With any other value, the label keeps whatever text it had before.
			if (Status_Data.GameLanguage == "Kor")
			{
				ShipItemSlot_UI.FindChild ("CurrentItemSlot/DItemNameLabel").GetComponent <UILabel>().text = XmlScript.EnterString(Slot.ItemName);
			}
			else if (Status_Data.GameLanguage == "Eng")
			{
				ShipItemSlot_UI.FindChild ("CurrentItemSlot/DItemNameLabel").GetComponent <UILabel>().text = XmlScript.EnterString(Slot.ItemName_Eng);
			}
			else if (Status_Data.GameLanguage == "Dch")
			{
				ShipItemSlot_UI.FindChild ("CurrentItemSlot/DItemNameLabel").GetComponent <UILabel>().text = XmlScript.EnterString(Slot.ItemName_Dch);
			}
			else if (Status_Data.GameLanguage == "Rus")
			{
				ShipItemSlot_UI.FindChild ("CurrentItemSlot/DItemNameLabel").GetComponent <UILabel>().text = XmlScript.EnterString(Slot.ItemName_Rus);
			}
			else if (Status_Data.GameLanguage == "Ukr")
			{
				ShipItemSlot_UI.FindChild ("CurrentItemSlot/DItemNameLabel").GetComponent <UILabel>().text = XmlScript.EnterString(Slot.ItemName_Ukr);
			}

			// Same star rule as the tiles, applied to the stars under CurrentItemSlot.
			for (int a = 0; a < 5; a++)
			{
				if (a < Slot.OptionStackCount)
				{
					ShipItemSlot_UI.FindChild ("CurrentItemSlot/" + (a+1).ToString ("00") + "_Star").gameObject.SetActive(true);
				}
				else
				{
					ShipItemSlot_UI.FindChild ("CurrentItemSlot/" + (a+1).ToString ("00") + "_Star").gameObject.SetActive(false);
				}
			}

			// There are up to three effect rows, 01_Option to 03_Option. An ItemEffectCondition of
			// "0" hides its row, and any other code fills the row and shows it.
			for (int a = 0; a < 3; a++)
			{
				if (Slot.ItemEffectCondition [a] != "0")
				{
					if (Status_Data.GameLanguage == "Kor")
					{
						// The option text is assigned without EnterString, unlike the item name
						// above.
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option").GetComponent <UILabel>().text = Slot.ItemEffectDescription [a];
					}
					else if(Status_Data.GameLanguage == "Eng")
					{
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option").GetComponent <UILabel>().text = Slot.ItemEffectDescription_Eng [a];
					}
					else if(Status_Data.GameLanguage == "Dch")
					{
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option").GetComponent <UILabel>().text = Slot.ItemEffectDescription_Dch [a];
					}
					else if(Status_Data.GameLanguage == "Rus")
					{
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option").GetComponent <UILabel>().text = Slot.ItemEffectDescription_Rus [a];
					}
					else if(Status_Data.GameLanguage == "Ukr")
					{
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option").GetComponent <UILabel>().text = Slot.ItemEffectDescription_Ukr [a];
					}

					// How the value label is formatted depends on the code. "118" gives "- 5".
					// "117" and "121" give "- 5%". "111" to "113" give "+ 5%". Every other code
					// gives "+ 5".
					if (Slot.ItemEffectCondition[a] == "118")
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Value").GetComponent <UILabel>().text = "- " + Slot.Value [a].ToString ();
					else if (Slot.ItemEffectCondition[a] == "117" || Slot.ItemEffectCondition[a] == "121")
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Value").GetComponent <UILabel>().text = "- " + Slot.Value [a].ToString () + "%";
					else if (Slot.ItemEffectCondition[a] == "111" || Slot.ItemEffectCondition[a] == "112" || Slot.ItemEffectCondition[a] == "113")
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Value").GetComponent <UILabel>().text = "+ " + Slot.Value [a].ToString () + "%";
					else
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Value").GetComponent <UILabel>().text = "+ " + Slot.Value [a].ToString ();

					// "119" and "120" first take the plain "+ " form above, then get "%" appended.
					// For example, value 5 with code "119" ends as "+ 5%".
					if (Slot.ItemEffectCondition[a] == "119" || Slot.ItemEffectCondition[a] == "120")
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Value").GetComponent <UILabel>().text += "%";

					//=====아이콘=====
					switch (Slot.ItemEffectCondition[a])
					{
					// Codes "101" to "123" each set a fixed icon sprite. Any other nonzero code
					// leaves the icon sprite from the previous display, while the row's text and
					// value are still updated.
					case "101":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_12_Hull";
						break;

					case "102":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_13_Spd";
						break;

					case "103":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_14_SpdAccel";
						break;

					case "104":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_15_RotSpd";
						break;

					case "105":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_16_RotSpdAccel";
						break;

					case "106":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_17_DebuffShot";
						break;

					case "107":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_18_CannonCount";
						break;

					case "108":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_19_LaserCount";
						break;

					case "109":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_20_Cannon_Distance";
						break;

					case "110":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_21_LaserDistance";
						break;

					case "111":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_22_CannonDMG";
						break;

					case "112":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_23_LaserDMG";
						break;

					case "113":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_24_MissileDMG";
						break;

					case "114":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_25_MissileTarget";
						break;

					case "115":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_31_MaxPower_Range";
						break;

					case "116":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_26_PowerRG";
						break;

					case "117":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_27_SkillUsePower";
						break;

					case "118":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_28_RepairCost";
						break;

					case "119":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_29_HullRepair";
						break;

					case "120":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_30_ShipSurvive";
						break;

					case "121":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_32_Broken_Resist";
						break;

					case "122":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_33_Broken_Recovery";
						break;

					case "123":
						ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option/Icon").GetComponent <UISprite>().spriteName = "88_34_Shield_Effect";
						break;
					}

					// The row is activated only after its text, value and icon are all set.
					ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option").gameObject.SetActive (true);
				}
				else
					ShipItemSlot_UI.FindChild ("CurrentItemSlot/0" + (a+1).ToString() + "_Option").gameObject.SetActive (false);
			}

			// The free-text description comes from ButtonMng.ItemDescriptionConvert applied to the
			// whole slot record.
			ShipItemSlot_UI.FindChild ("CurrentItemSlot/Description").GetComponent <UILabel>().text = ButtonMng.ItemDescriptionConvert (Slot);
			
			// CurrentItemSlot was already activated above. This is the only place where
			// CurrentItemSlotEmpty is hidden again after an empty slot was shown.
			ShipItemSlot_UI.FindChild ("CurrentItemSlot").gameObject.SetActive (true);
			ShipItemSlot_UI.FindChild ("CurrentItemSlotEmpty").gameObject.SetActive (false);
			// The list is rebuilt for the selected slot as in the empty branch. Here the scroll
			// view and bar are not reset, so only the slot-change reset near the top applies.
			ShipItemListSetting (CurrentSelectEquipSlotNum);
			ButtonMng.ShipItemSlot_UI.gameObject.SetActive (true);
		}
	}
}
