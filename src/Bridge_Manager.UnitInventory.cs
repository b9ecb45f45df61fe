/*
 * Fills the unit equipment panel for the unit at SelectUIUnitNum, driven by the name of the slot
 * object the player picked. The slot name becomes a slot number from 0 to 4, and that number
 * indexes both the five child slot objects and the unit's UnitEquip list. Each slot is tinted,
 * given its item sprite and star count, and a selected slot is shown as empty, blocked or filled.
 * The selected item's name, stats and description go into the CurrentItemSlot area, and
 * UnitItemListSetting fills the item list for that slot. CurrentSelectEquipSlotNum and
 * ConvertCheck_UnitItem are fields that persist between calls, so each call depends on the slot
 * chosen by the one before it.
 */
using UnityEngine;
using System;
using System.Linq;

public partial class Bridge_Manager : MonoBehaviour {

	/// <summary>
	/// Obj is one of the five slot buttons, and only its name is read. If the name matches none of
	/// the five, CurrentSelectEquipSlotNum keeps its previous value and the panel is redrawn for
	/// that slot.
	/// </summary>
	public void UnitInventorySetting(GameObject Obj) {
		// On the first call only, the panel is turned on and its text is converted once, then the
		// flag stops this from running again.
		if(!ConvertCheck_UnitItem) {
			ButtonMng.UnitItemSlot_UI.gameObject.SetActive(true);
			XmlSaveLoad.XmlScript.TextUIConvert(ButtonMng.UnitItemSlot_UI);
			ConvertCheck_UnitItem = true;
		}
		// Every FindChild path below is relative to this panel transform, so the child names must
		// match the panel's hierarchy exactly.
		Transform ItemTransform = ButtonMng.UnitItemSlot_UI.transform;

		ButtonMng.CurrentBackUI = "UnitItemSlot";

		// The slot numbers set here are 0 sub weapon, 1 main weapon, 2 accessory, 3 armor and 4
		// supply, and they must line up with the UnitEquip indices used below.
		Equip EquipSave = new Equip();
		if(Obj.name == "SubWeaponSlot") {
			// The scroll bar is reset to the top only when the player switches to a different
			// slot, so clicking the current slot again keeps the list position.
			if(CurrentSelectEquipSlotNum != 0)
				ButtonMng.UnitItemSlot_UI.transform.FindChild("Scroll Bar").GetComponent<UISlider>().value = 0;
			CurrentSelectEquipSlotNum = 0;
		} else if(Obj.name == "MainWeaponSlot") {
			if(CurrentSelectEquipSlotNum != 1)
				ButtonMng.UnitItemSlot_UI.transform.FindChild("Scroll Bar").GetComponent<UISlider>().value = 0;
			CurrentSelectEquipSlotNum = 1;
		} else if(Obj.name == "AccessorySlot") {
			if(CurrentSelectEquipSlotNum != 2)
				ButtonMng.UnitItemSlot_UI.transform.FindChild("Scroll Bar").GetComponent<UISlider>().value = 0;
			CurrentSelectEquipSlotNum = 2;
		} else if(Obj.name == "ArmorSlot") {
			if(CurrentSelectEquipSlotNum != 3)
				ButtonMng.UnitItemSlot_UI.transform.FindChild("Scroll Bar").GetComponent<UISlider>().value = 0;
			CurrentSelectEquipSlotNum = 3;
		} else if(Obj.name == "SupplySlot") {
			if(CurrentSelectEquipSlotNum != 4)
				ButtonMng.UnitItemSlot_UI.transform.FindChild("Scroll Bar").GetComponent<UISlider>().value = 0;
			CurrentSelectEquipSlotNum = 4;
		}

		// Redraws all five slot icons on every call, not just the selected one, so the highlight
		// and the contents stay in step with the saved equipment.
		for(int i=0;i<5;i++) {
			GameObject CurrentSlot_Obj = null;
			if(i == 0) {
				CurrentSlot_Obj = ItemTransform.FindChild("SubWeaponSlot").gameObject;
			} else if(i == 1) {
				CurrentSlot_Obj = ItemTransform.FindChild("MainWeaponSlot").gameObject;
			} else if(i == 2) {
				CurrentSlot_Obj = ItemTransform.FindChild("AccessorySlot").gameObject;
			} else if(i == 3) {
				CurrentSlot_Obj = ItemTransform.FindChild("ArmorSlot").gameObject;
			} else if(i == 4) {
				CurrentSlot_Obj = ItemTransform.FindChild("SupplySlot").gameObject;
			}
			
			// The selected slot turns ButtonMng.GreenColor and the other four turn gray.
			if(i == CurrentSelectEquipSlotNum) {
				CurrentSlot_Obj.GetComponent<UISprite>().color = ButtonMng.GreenColor;
			} else {
				CurrentSlot_Obj.GetComponent<UISprite>().color = Color.gray;
			}

			// A null EquipIndex means nothing is equipped, and a non-null one is used directly as
			// the sprite name for the slot image.
			if(XmlSaveLoad.Game_Data.UnitInfo[SelectUIUnitNum].UnitEquip[i].EquipIndex != null) {
				CurrentSlot_Obj.transform.FindChild("ItemImage").GetComponent<UISprite>().spriteName =
					XmlSaveLoad.Game_Data.UnitInfo[SelectUIUnitNum].UnitEquip[i].EquipIndex;

				// One star is shown per entry in Effect. For example, 3 effects show 01_Star to
				// 03_Star and hide 04 and 05, and more than 5 effects still show only five.
				for(int j=0;j<5;j++) {
					if(j < XmlSaveLoad.Game_Data.UnitInfo[SelectUIUnitNum].UnitEquip[i].Effect.Count) {
						CurrentSlot_Obj.transform.FindChild("ItemImage/"+(j+1).ToString("00")+"_Star").gameObject.SetActive(true);
					} else {
						CurrentSlot_Obj.transform.FindChild("ItemImage/"+(j+1).ToString("00")+"_Star").gameObject.SetActive(false);
					}
				}

				CurrentSlot_Obj.transform.FindChild("ItemImage").gameObject.SetActive(true);
				CurrentSlot_Obj.transform.FindChild("Empty").gameObject.SetActive(false);
			} else {
				// Character 5 of UnitIndex picks the empty-slot look. For any value other than
				// '2', an empty slot shows the Empty marker with no image and no stars.
				if(XmlSaveLoad.Game_Data.UnitInfo[SelectUIUnitNum].UnitIndex[5] != '2') {
					CurrentSlot_Obj.transform.FindChild("ItemImage").gameObject.SetActive(false);
					CurrentSlot_Obj.transform.FindChild("Empty").gameObject.SetActive(true);
					for(int j=0;j<5;j++) {
						CurrentSlot_Obj.transform.FindChild("ItemImage/"+(j+1).ToString("00")+"_Star").gameObject.SetActive(false);
					}
				} else {
					// For units with '2' there, slots 1, 2 and 4 get the Block sprite and stay
					// visible, so the empty marker is replaced by a blocked icon.
					if(i == 1 || i == 2 || i == 4) { //저격병은 메인 웨폰, 액세서리, 서플라이 슬롯 강제 봉인
						CurrentSlot_Obj.transform.FindChild("ItemImage").GetComponent<UISprite>().spriteName = "Block";
						CurrentSlot_Obj.transform.FindChild("ItemImage").gameObject.SetActive(true);
						CurrentSlot_Obj.transform.FindChild("Empty").gameObject.SetActive(false);
						for(int j=0;j<5;j++) {
							CurrentSlot_Obj.transform.FindChild("ItemImage/"+(j+1).ToString("00")+"_Star").gameObject.SetActive(false);
						}
					} else { //저격병 서브 웨폰 스나이퍼라이플 자리 X, 방탄 재킷 봉인 해제.
						// The sprite is reset to the plus icon but the image is hidden, so slots 0
						// and 3 look like any ordinary empty slot.
						CurrentSlot_Obj.transform.FindChild("ItemImage").GetComponent<UISprite>().spriteName = "99_Plus_Icon";
						CurrentSlot_Obj.transform.FindChild("ItemImage").gameObject.SetActive(false);
						CurrentSlot_Obj.transform.FindChild("Empty").gameObject.SetActive(true);
						for(int j=0;j<5;j++) {
							CurrentSlot_Obj.transform.FindChild("ItemImage/"+(j+1).ToString("00")+"_Star").gameObject.SetActive(false);
						}
					}
				}
			}
		}

		// From here on the panel describes only the selected slot's saved Equip, read again from
		// Game_Data.
		EquipSave = XmlSaveLoad.Game_Data.UnitInfo[SelectUIUnitNum].UnitEquip[CurrentSelectEquipSlotNum];

		// With no item in the selected slot, the details area and the action button are hidden and
		// the empty placeholder is shown instead.
		if(EquipSave.EquipIndex == null) {
			ItemTransform.FindChild("CurrentItemSlot").gameObject.SetActive(false);
			ItemTransform.FindChild("CurrentItemSlotEmpty").gameObject.SetActive(true);
			ItemTransform.FindChild("Button").gameObject.SetActive(false);

			// The same character-5 rule decides the empty placeholder here. Ordinary units always
			// get the plus icon and description text.
			if(XmlSaveLoad.Game_Data.UnitInfo[SelectUIUnitNum].UnitIndex[5] != '2') {
				ItemTransform.FindChild("CurrentItemSlotEmpty/Icon").GetComponent<UISprite>().spriteName = "99_Plus_Icon";
				ItemTransform.FindChild("CurrentItemSlotEmpty/BRIDGE_COMMON_INVENTORY_TEXT_DESCRIPTION").gameObject.SetActive(true);
				UnitItemListSetting(CurrentSelectEquipSlotNum);
				ItemTransform.gameObject.SetActive(true);
			} else {
				// For units with '2', only slot 3 keeps the plus icon and description. Every other
				// slot number, including 0, shows Block without the text, even though slot 0's
				// icon above looks like an ordinary empty slot.
				if(CurrentSelectEquipSlotNum != 3) {
					ItemTransform.FindChild("CurrentItemSlotEmpty/Icon").GetComponent<UISprite>().spriteName = "Block";
					ItemTransform.FindChild("CurrentItemSlotEmpty/BRIDGE_COMMON_INVENTORY_TEXT_DESCRIPTION").gameObject.SetActive(false);
					UnitItemListSetting(CurrentSelectEquipSlotNum);
					ItemTransform.gameObject.SetActive(true);
				} else {
					ItemTransform.FindChild("CurrentItemSlotEmpty/Icon").GetComponent<UISprite>().spriteName = "99_Plus_Icon";
					ItemTransform.FindChild("CurrentItemSlotEmpty/BRIDGE_COMMON_INVENTORY_TEXT_DESCRIPTION").gameObject.SetActive(true);
					UnitItemListSetting(CurrentSelectEquipSlotNum);
					ItemTransform.gameObject.SetActive(true);
				}
			}
		} else {
			ItemTransform.FindChild("CurrentItemSlot").gameObject.SetActive(true);
			ItemTransform.FindChild("Button").gameObject.SetActive(true);
			// The item's EquipIndex doubles as the sprite name for the large icon, the same as in
			// the slot icons.
			ItemTransform.FindChild("CurrentItemSlot/Icon").GetComponent<UISprite>().spriteName = EquipSave.EquipIndex;

			// The name field is chosen by the GameLanguage code. If the code matches none of the
			// five, the label keeps whatever text it had from earlier.
			if(XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
				ItemTransform.FindChild("CurrentItemSlot/DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(EquipSave.EquipName);
			} else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
				ItemTransform.FindChild("CurrentItemSlot/DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(EquipSave.EquipName_Eng);
			} else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
				ItemTransform.FindChild("CurrentItemSlot/DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(EquipSave.EquipName_Dch);
			} else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
				ItemTransform.FindChild("CurrentItemSlot/DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(EquipSave.EquipName_Rus);
			} else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
				ItemTransform.FindChild("CurrentItemSlot/DItemNameLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.EnterString(EquipSave.EquipName_Ukr);
			}

			// Same star rule as the slot icons: one star per Effect entry, capped at five.
			for(int i=0;i<5;i++) {
				if(i < EquipSave.Effect.Count) {
					ItemTransform.FindChild("CurrentItemSlot/"+(i+1).ToString("00")+"_Star").gameObject.SetActive(true);
				} else {
					ItemTransform.FindChild("CurrentItemSlot/"+(i+1).ToString("00")+"_Star").gameObject.SetActive(false);
				}
			}

			// Slots 0 and 1, the two weapon slots, show five stat rows and, for most items, a DPS
			// figure.
			if(CurrentSelectEquipSlotNum < 2) {
				// The two listed indices hide the DPS row, and every other weapon shows it.
				if(EquipSave.EquipIndex != "1000209" && EquipSave.EquipIndex != "1000214") {
					ItemTransform.FindChild("CurrentItemSlot/DPS").GetComponent<UILabel>().text = "DPS";
					// DPS is damage divided by EquipBulletSpeed, rounded to the nearest integer.
					// For example, damage 30 with a value of 0.4 shows 75, and the same 0.4
					// appears in row 4 as "0.4s".
					ItemTransform.FindChild("CurrentItemSlot/DEffectValueLabel").GetComponent<UILabel>().text =
						Mathf.RoundToInt(EquipSave.EquipDamage/EquipSave.EquipBulletSpeed).ToString();

					ItemTransform.FindChild("CurrentItemSlot/DPS").gameObject.SetActive(true);
					ItemTransform.FindChild("CurrentItemSlot/DEffectValueLabel").gameObject.SetActive(true);
				} else {
					ItemTransform.FindChild("CurrentItemSlot/DPS").gameObject.SetActive(false);
					ItemTransform.FindChild("CurrentItemSlot/DEffectValueLabel").gameObject.SetActive(false);
				}
				//Option Setting
				//1번째 줄 공격력
				ItemTransform.FindChild("CurrentItemSlot/01_Option").GetComponent<UILabel>().text = ConvertString[5];//"Damage";
				ItemTransform.FindChild("CurrentItemSlot/01_Option/Icon").GetComponent<UISprite>().spriteName = "88_01_Damage";
				ItemTransform.FindChild("CurrentItemSlot/01_Option/Value").GetComponent<UILabel>().text = EquipSave.EquipDamage.ToString();

				//2번째 줄 유효사거리
				ItemTransform.FindChild("CurrentItemSlot/02_Option").GetComponent<UILabel>().text = ConvertString[6];//"Effective Range";
				ItemTransform.FindChild("CurrentItemSlot/02_Option/Icon").GetComponent<UISprite>().spriteName = "88_02_Range";
				ItemTransform.FindChild("CurrentItemSlot/02_Option/Value").GetComponent<UILabel>().text = EquipSave.EquipDistance.ToString();
			
				//3번째 줄 탄창 용량
				ItemTransform.FindChild("CurrentItemSlot/03_Option").GetComponent<UILabel>().text = ConvertString[7];//"Ammo";
				ItemTransform.FindChild("CurrentItemSlot/03_Option/Icon").GetComponent<UISprite>().spriteName = "88_03_Ammo";
				// Shows current and maximum magazine, for example "12 / 30".
				ItemTransform.FindChild("CurrentItemSlot/03_Option/Value").GetComponent<UILabel>().text = EquipSave.EquipMagazine+" / "+EquipSave.EquipMaxMagazine;
			
				//4번째 줄 연사 속도
				ItemTransform.FindChild("CurrentItemSlot/04_Option").GetComponent<UILabel>().text = ConvertString[8];//"Rate of Fire";
				ItemTransform.FindChild("CurrentItemSlot/04_Option/Icon").GetComponent<UISprite>().spriteName = "88_04_RoF";
				ItemTransform.FindChild("CurrentItemSlot/04_Option/Value").GetComponent<UILabel>().text = EquipSave.EquipBulletSpeed.ToString("0.0")+"s";
			
				//5번째 줄 누적 명중률
				ItemTransform.FindChild("CurrentItemSlot/05_Option").GetComponent<UILabel>().text = ConvertString[9];//"Accuracy";
				ItemTransform.FindChild("CurrentItemSlot/05_Option/Icon").GetComponent<UISprite>().spriteName = "88_05_Acc";
				ItemTransform.FindChild("CurrentItemSlot/05_Option/Value").GetComponent<UILabel>().text = EquipSave.EquipCurrentAngle.ToString();

				//Description Setting - 공통
				ItemTransform.FindChild("CurrentItemSlot/Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(EquipSave);
				//아이템 스텟만큼만 보이게 조절.
				ItemTransform.FindChild("CurrentItemSlot/01_Option").gameObject.SetActive(true);
				ItemTransform.FindChild("CurrentItemSlot/02_Option").gameObject.SetActive(true);
				ItemTransform.FindChild("CurrentItemSlot/03_Option").gameObject.SetActive(true);
				ItemTransform.FindChild("CurrentItemSlot/04_Option").gameObject.SetActive(true);
				ItemTransform.FindChild("CurrentItemSlot/05_Option").gameObject.SetActive(true);
			} else if(CurrentSelectEquipSlotNum == 2 || CurrentSelectEquipSlotNum == 3) {
				// Accessory and armor fill only row 1, from the first EquipBasicEffect entry. The
				// accessory shows it as a minus percentage under Accuracy, and the armor as a plus
				// percentage under Evasion, for example "- 5%" or "+ 5%".
				if(CurrentSelectEquipSlotNum == 2) {
					ItemTransform.FindChild("CurrentItemSlot/01_Option").GetComponent<UILabel>().text = ConvertString[9];//"Accuracy";
					ItemTransform.FindChild("CurrentItemSlot/01_Option/Icon").GetComponent<UISprite>().spriteName = "88_05_Acc";
					ItemTransform.FindChild("CurrentItemSlot/01_Option/Value").GetComponent<UILabel>().text = "- " + EquipSave.EquipBasicEffect[0].Value+"%";
				} else {
					ItemTransform.FindChild("CurrentItemSlot/01_Option").GetComponent<UILabel>().text = ConvertString[10];//"Evasion";
					ItemTransform.FindChild("CurrentItemSlot/01_Option/Icon").GetComponent<UISprite>().spriteName = "88_10_Dodge";
					ItemTransform.FindChild("CurrentItemSlot/01_Option/Value").GetComponent<UILabel>().text = "+ " + EquipSave.EquipBasicEffect[0].Value+"%";
				}
				ItemTransform.FindChild("CurrentItemSlot/Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(EquipSave);
				// DPS and rows 2 to 5 are hidden so that values left over from a weapon viewed
				// earlier do not show.
				ItemTransform.FindChild("CurrentItemSlot/DPS").gameObject.SetActive(false);
				ItemTransform.FindChild("CurrentItemSlot/DEffectValueLabel").gameObject.SetActive(false);
				ItemTransform.FindChild("CurrentItemSlot/01_Option").gameObject.SetActive(true);
				ItemTransform.FindChild("CurrentItemSlot/02_Option").gameObject.SetActive(false);
				ItemTransform.FindChild("CurrentItemSlot/03_Option").gameObject.SetActive(false);
				ItemTransform.FindChild("CurrentItemSlot/04_Option").gameObject.SetActive(false);
				ItemTransform.FindChild("CurrentItemSlot/05_Option").gameObject.SetActive(false);
			}
			//Supply
			else if(CurrentSelectEquipSlotNum == 4) {
				ItemTransform.FindChild("CurrentItemSlot/01_Option").GetComponent<UILabel>().text = ConvertString[11];//"Type";
				// The six listed indices are labeled with ConvertString[12] and the TargetRange
				// icon, and every other supply item gets ConvertString[13] and the Target icon.
				if(EquipSave.EquipIndex == "1000508" || EquipSave.EquipIndex == "1000506" || EquipSave.EquipIndex == "1000505" ||
					EquipSave.EquipIndex == "1000503" ||EquipSave.EquipIndex == "1000501" || EquipSave.EquipIndex == "1000509") {
					ItemTransform.FindChild("CurrentItemSlot/01_Option/Value").GetComponent<UILabel>().text = ConvertString[12];//"Object";
					ItemTransform.FindChild("CurrentItemSlot/01_Option/Icon").GetComponent<UISprite>().spriteName = "88_07_TargetRange";
				} else {
					ItemTransform.FindChild("CurrentItemSlot/01_Option/Value").GetComponent<UILabel>().text = ConvertString[13];//"Target";
					ItemTransform.FindChild("CurrentItemSlot/01_Option/Icon").GetComponent<UISprite>().spriteName = "88_06_Target";
				}

				ItemTransform.FindChild("CurrentItemSlot/02_Option").GetComponent<UILabel>().text = ConvertString[14];//"Range";
				ItemTransform.FindChild("CurrentItemSlot/02_Option/Icon").GetComponent<UISprite>().spriteName = "88_02_Range";
				ItemTransform.FindChild("CurrentItemSlot/02_Option/Value").GetComponent<UILabel>().text = EquipSave.EquipDistance.ToString();
			
				ItemTransform.FindChild("CurrentItemSlot/03_Option").GetComponent<UILabel>().text = ConvertString[15];//"Count";
				ItemTransform.FindChild("CurrentItemSlot/03_Option/Icon").GetComponent<UISprite>().spriteName = "88_08_Count";
				// Count shows EquipUseCount as stored, with no maximum beside it.
				ItemTransform.FindChild("CurrentItemSlot/03_Option/Value").GetComponent<UILabel>().text = EquipSave.EquipUseCount.ToString();
				//설명.
				ItemTransform.FindChild("CurrentItemSlot/Description").GetComponent<UILabel>().text = ButtonMng.ItemDescriptionConvert(EquipSave);
				//아이템 스텟만큼만 보이게 조절.
				ItemTransform.FindChild("CurrentItemSlot/DPS").gameObject.SetActive(false);
				// Rows 4 and 5 and the DPS row are hidden because a supply item fills only three
				// rows.
				ItemTransform.FindChild("CurrentItemSlot/DEffectValueLabel").gameObject.SetActive(false);
				ItemTransform.FindChild("CurrentItemSlot/01_Option").gameObject.SetActive(true);
				ItemTransform.FindChild("CurrentItemSlot/02_Option").gameObject.SetActive(true);
				ItemTransform.FindChild("CurrentItemSlot/03_Option").gameObject.SetActive(true);
				ItemTransform.FindChild("CurrentItemSlot/04_Option").gameObject.SetActive(false);
				ItemTransform.FindChild("CurrentItemSlot/05_Option").gameObject.SetActive(false);
			}
			
			// Switches the filled details area on again and hides the empty placeholder, which
			// replaces any empty state left from a previous call.
			ItemTransform.FindChild("CurrentItemSlot").gameObject.SetActive(true); //CurrentItemSlot
			ItemTransform.FindChild("CurrentItemSlotEmpty").gameObject.SetActive(false);

			// As in every empty-slot branch, the item list is rebuilt for the selected slot before
			// the panel is shown, so the list always matches the highlighted slot.
			UnitItemListSetting(CurrentSelectEquipSlotNum);
			ButtonMng.UnitItemSlot_UI.gameObject.SetActive(true);
		}
	}
}
