using UnityEngine;
using System.Xml;							// For XML

public partial class Bridge_ButtonManager : MonoBehaviour {
	/// <summary>
	/// Moves the ship item in the selected slot back to the end of ShipItemInventory.
	/// ShipItemRelease is called before the slot is reset, while the slot still holds the item.
	/// </summary>
	private void ShipItemRevertButtonClick() {
		int Slot = BridgeMng.CurrentSelectEquipSlotNum;
		// A null Index marks an empty slot. There is nothing to return then.
		if(XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[Slot].Index == null)
			return;
		
		XmlSaveLoad.Game_Data.ShipItemInventory.Add(XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[Slot]);
		BridgeMng.ShipItemRelease(CurrentSlotNum, Slot);
		XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[Slot] = new ShipItemStatus();
		
		// Slot numbers 0-4 map to EquipSlot_01 to EquipSlot_05. Any other value refreshes nothing.
		if(Slot == 0) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_01").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		} else if(Slot == 1) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_02").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		} else if(Slot == 2) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_03").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		} else if(Slot == 3) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_04").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		} else if(Slot == 4) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_05").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		}
	}

	// Return to previous UI(Unit Info UI, Ship Info UI)
	private void ItemEnd(GameObject Obj) {
		// The parent's name selects the panel to close. Any parent other than the unit item panel
		// is treated as the ship item panel.
		if(Obj.transform.parent.name == "Root UI 99 UnitItemUI") {
			CurrentBackUI = "UnitInfo";
			// -1 marks that no equip slot is selected.
			BridgeMng.CurrentSelectEquipSlotNum = -1;
			BridgeMng.UnitInfomationSetting(CurrentSlotNum);
			UnitItemSlot_UI.SetActive(false);
		} else {
			CurrentBackUI = "ShipInfo";
			BridgeMng.CurrentSelectEquipSlotNum = -1;
			BridgeMng.ShipInfomationSetting(CurrentSlotNum);		// Ship Information UI 설정
			ShipItemSlot_UI.SetActive(false);
		}
	}

	// If click item slot, when previous item revert and current item apply.
	private void ItemSlotClick(GameObject Obj) {
		// Units whose UnitIndex has '2' at position 5 may only change slot 3, the armor slot.
		// UnitIndex must be at least six characters long, or this indexing throws.
		if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitIndex[5] == '2' && BridgeMng.CurrentSelectEquipSlotNum != 3)
			return;
		// Unit "2000110" may not change slot 4, the supply slot.
		if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitIndex == "2000110" && BridgeMng.CurrentSelectEquipSlotNum == 4)
			return;

		// The clicked inventory entry's object name is its index in Inventory. A name that is not
		// numeric makes int.Parse throw FormatException.
		int Cln = int.Parse(Obj.name);
		int SelectSlot = BridgeMng.CurrentSelectEquipSlotNum;
		// The swap path reverts the old item's effects before the slot is overwritten, so the
		// subtraction uses the old item and not the new one. The old item goes back into the same
		// inventory position, so the list keeps its size and the other indices stay valid.
		if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[SelectSlot].EquipIndex != null) {
			// Keeps the old item, because the slot is overwritten before it goes back into the
			// inventory.
			Equip temp = XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[SelectSlot];

			ItemRevert(CurrentSlotNum, XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[SelectSlot]);
			XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[SelectSlot] = XmlSaveLoad.Game_Data.Inventory[Cln];
			ItemApply(CurrentSlotNum, XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[SelectSlot]);
			XmlSaveLoad.Game_Data.Inventory[Cln] = temp;
		} else {
			XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[SelectSlot] = XmlSaveLoad.Game_Data.Inventory[Cln];
			ItemApply(CurrentSlotNum, XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[SelectSlot]);
			// RemoveAt shifts every later item down by one, so the inventory UI must be rebuilt
			// below before another index is clicked.
			XmlSaveLoad.Game_Data.Inventory.RemoveAt(Cln);
		}

		// Slots 0-4 map to the sub weapon, main weapon, accessory, armor and supply panels. Any
		// other value refreshes nothing.
		if(SelectSlot == 0) {
			GameObject tempGo = UnitItemSlot_UI.transform.FindChild("SubWeaponSlot").gameObject;
			BridgeMng.UnitInventorySetting(tempGo);
		} else if(SelectSlot == 1) {
			GameObject tempGo = UnitItemSlot_UI.transform.FindChild("MainWeaponSlot").gameObject;
			BridgeMng.UnitInventorySetting(tempGo);
		} else if(SelectSlot == 2) {
			GameObject tempGo = UnitItemSlot_UI.transform.FindChild("AccessorySlot").gameObject;
			BridgeMng.UnitInventorySetting(tempGo);
		} else if(SelectSlot == 3) {
			GameObject tempGo = UnitItemSlot_UI.transform.FindChild("ArmorSlot").gameObject;
			BridgeMng.UnitInventorySetting(tempGo);
		} else if(SelectSlot==4) {
			GameObject tempGo = UnitItemSlot_UI.transform.FindChild("SupplySlot").gameObject;
			BridgeMng.UnitInventorySetting(tempGo);
		}
		
		BridgeMng.UnitInfomationSetting(CurrentSlotNum);
	}

	/// <summary>
	/// Same swap-or-take rule as ItemSlotClick, but ship stats change through ShipItemRelease and
	/// ShipItemApply. The release runs while the old item is still in the slot.
	/// </summary>
	private void ShipItemSlotClick(GameObject Obj) {
		int Cln = int.Parse(Obj.name);
		int SelectSlot = BridgeMng.CurrentSelectEquipSlotNum;

		// If equiped, current item save and change equip item.
		if(XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[SelectSlot].Index != null) {
			ShipItemStatus temp = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[SelectSlot];
			BridgeMng.ShipItemRelease(CurrentSlotNum, SelectSlot);

			XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[SelectSlot] = XmlSaveLoad.Game_Data.ShipItemInventory[Cln];
			BridgeMng.ShipItemApply(CurrentSlotNum, SelectSlot);

			// The old item takes the picked item's inventory position, so the list size and the
			// other indices stay the same.
			XmlSaveLoad.Game_Data.ShipItemInventory[Cln] = temp;
		} else {		// If not equiped, add equip item and delete item from inventory.
			XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[SelectSlot] = XmlSaveLoad.Game_Data.ShipItemInventory[Cln];
			BridgeMng.ShipItemApply(CurrentSlotNum, SelectSlot);

			XmlSaveLoad.Game_Data.ShipItemInventory.RemoveAt(Cln);
		}

		if(SelectSlot == 0) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_01").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		} else if(SelectSlot == 1) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_02").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		} else if(SelectSlot == 2) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_03").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		} else if(SelectSlot == 3) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_04").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		} else if(SelectSlot == 4) {
			GameObject tempGo = ShipItemSlot_UI.transform.FindChild("EquipSlot_05").gameObject;
			BridgeMng.ShipInventorySetting(tempGo);
		}
	}

	// Equiped Item Effect
	private void ItemApply(int UnitSlotNum, Equip ApplyEquip) {
		if(ApplyEquip.Effect.Count > 0 || ApplyEquip.EquipBasicEffect.Length > 0) {
			// If UnitInfomation is a struct, these edits land on a copy. The write-back at the end
			// of the block stores them.
			UnitInfomation Unit = XmlSaveLoad.Game_Data.UnitInfo[UnitSlotNum];

			for(int i=0; i<ApplyEquip.Effect.Count; i++) {
				switch(ApplyEquip.Effect[i].EffectIndex) {
					// Strength
					case "102" :
						// when strength stat is in buff state.
						if(Unit.UnitBuffHealthPercent != 0) {
							// Unit Buff Health
							Unit.UnitBuffHealth += Mathf.RoundToInt((float)ApplyEquip.Effect[i].EffectValue * (float)Unit.UnitBuffHealthPercent * 0.01f);		// Equip Item Effect Value * Unit Buff Health Percent * 0.01f
							// The buff share of a health stat goes to both UnitBuffHealth and
							// UnitMaxHealth, so a later 203 revert, which subtracts
							// UnitBuffHealth, removes it too. Example: value 20 at 10% adds 2 to
							// buff health and 22 to max health.
							Unit.UnitMaxHealth += ApplyEquip.Effect[i].EffectValue + Mathf.RoundToInt((float)ApplyEquip.Effect[i].EffectValue * (float)Unit.UnitBuffHealthPercent * 0.01f);
						} else {
							// Unit Max Health
							Unit.UnitMaxHealth += ApplyEquip.Effect[i].EffectValue;
						}
						break;
					// Vitality
					case "103" :
						// when strength stat is in buff state.
						if(Unit.UnitBuffHealthPercent != 0) {
							// Unit Buff Health
							Unit.UnitBuffHealth += Mathf.RoundToInt((float)ApplyEquip.Effect[i].EffectValue * (float)Unit.UnitBuffHealthPercent * 0.01f);
							Unit.UnitMaxHealth += ApplyEquip.Effect[i].EffectValue + Mathf.RoundToInt((float)ApplyEquip.Effect[i].EffectValue * (float)Unit.UnitBuffHealthPercent * 0.01f);
						} else {
							// Unit Max Health
							Unit.UnitMaxHealth += ApplyEquip.Effect[i].EffectValue;
						}
						break;
					// Resistance
					case "104" :
						// when strength stat is in buff state.
						if(Unit.UnitBuffHealthPercent != 0) {
							// Unit Buff Health
							Unit.UnitBuffHealth += Mathf.RoundToInt((float)ApplyEquip.Effect[i].EffectValue * (float)Unit.UnitBuffHealthPercent * 0.01f);
							Unit.UnitMaxHealth += ApplyEquip.Effect[i].EffectValue + Mathf.RoundToInt((float)ApplyEquip.Effect[i].EffectValue * (float)Unit.UnitBuffHealthPercent * 0.01f);
						} else {
							// Unit Max Health
							Unit.UnitMaxHealth += ApplyEquip.Effect[i].EffectValue;
						}
						break;
					// Stamina
					case "105" :
						// Unit Dodge
						Unit.DefaultDodge += ApplyEquip.Effect[i].EffectValue;
						break;
					// Agility
					case "106" :
						// Unit Dodge
						Unit.DefaultDodge += ApplyEquip.Effect[i].EffectValue;
						break;
					// Tech
					case "107" :
						// Unit Dodge
						Unit.DefaultDodge += ApplyEquip.Effect[i].EffectValue;
						break;
					// Max Health
					case "202" :
						// when strength stat is in buff state.
						if(Unit.UnitBuffHealthPercent != 0) {
							// Unit Buff Health
							Unit.UnitBuffHealth += Mathf.RoundToInt((float)ApplyEquip.Effect[i].EffectValue * (float)Unit.UnitBuffHealthPercent * 0.01f);
							Unit.UnitMaxHealth += ApplyEquip.Effect[i].EffectValue + Mathf.RoundToInt((float)ApplyEquip.Effect[i].EffectValue * (float)Unit.UnitBuffHealthPercent * 0.01f);
						} else {
							// Unit Max Health
							Unit.UnitMaxHealth += ApplyEquip.Effect[i].EffectValue;
						}
						break;
					// Special Health
					case "203" :
						// Unit Buff Health, Buff Health Percent
						Unit.UnitBuffHealthPercent = ApplyEquip.Effect[i].EffectValue;
						// 203 replaces the percent rather than adding to it. Buff health is the
						// current max times the percent: max 200 at 15% gives 30, and max becomes
						// 230. Health stats applied earlier in the loop are already in max and get
						// scaled here. Those applied later take the percent branch above.
						Unit.UnitBuffHealth = Mathf.RoundToInt((float)Unit.UnitMaxHealth * (float)ApplyEquip.Effect[i].EffectValue * 0.01f);
						// Unit Max Health
						Unit.UnitMaxHealth += Unit.UnitBuffHealth;
						break;
					// Total Defence Chance
					case "207" :
						// Unit Dodge
						Unit.DefaultDodge += ApplyEquip.Effect[i].EffectValue;
						break;
					// Item Drop
					case "213" :
						// Unit Item Drop
						Unit.DefaultItemDrop += ApplyEquip.Effect[i].EffectValue;
						break;
				}
			}

			// Basic effects use the same codes as Effect, plus 108, move range. Codes not listed
			// here are ignored in both loops.
			for(int i=0; i<ApplyEquip.EquipBasicEffect.Length; i++) {
				switch(ApplyEquip.EquipBasicEffect[i].Index) {
					// Strength
					case "102" :
						// when strength stat is in buff state.
						if(Unit.UnitBuffHealthPercent != 0) {
							// Unit Buff Health
							Unit.UnitBuffHealth += Mathf.RoundToInt((float)ApplyEquip.EquipBasicEffect[i].Value * (float)Unit.UnitBuffHealthPercent * 0.01f);		// Equip Item Effect Value * Unit Buff Health Percent * 0.01f
							Unit.UnitMaxHealth += ApplyEquip.EquipBasicEffect[i].Value + Mathf.RoundToInt((float)ApplyEquip.EquipBasicEffect[i].Value * (float)Unit.UnitBuffHealthPercent * 0.01f);
						} else {
							// Unit Max Health
							Unit.UnitMaxHealth += ApplyEquip.EquipBasicEffect[i].Value;
						}
						break;
					// Vitality
					case "103" :
						// when strength stat is in buff state.
						if(Unit.UnitBuffHealthPercent != 0) {
							// Unit Buff Health
							Unit.UnitBuffHealth += Mathf.RoundToInt((float)ApplyEquip.EquipBasicEffect[i].Value * (float)Unit.UnitBuffHealthPercent * 0.01f);
							Unit.UnitMaxHealth += ApplyEquip.EquipBasicEffect[i].Value + Mathf.RoundToInt((float)ApplyEquip.EquipBasicEffect[i].Value * (float)Unit.UnitBuffHealthPercent * 0.01f);
						} else {
							// Unit Max Health
							Unit.UnitMaxHealth += ApplyEquip.EquipBasicEffect[i].Value;
						}
						break;
					// Resistance
					case "104" :
						// when strength stat is in buff state.
						if(Unit.UnitBuffHealthPercent != 0) {
							// Unit Buff Health
							Unit.UnitBuffHealth += Mathf.RoundToInt((float)ApplyEquip.EquipBasicEffect[i].Value * (float)Unit.UnitBuffHealthPercent * 0.01f);
							Unit.UnitMaxHealth += ApplyEquip.EquipBasicEffect[i].Value + Mathf.RoundToInt((float)ApplyEquip.EquipBasicEffect[i].Value * (float)Unit.UnitBuffHealthPercent * 0.01f);
						} else {
							// Unit Max Health
							Unit.UnitMaxHealth += ApplyEquip.EquipBasicEffect[i].Value;
						}
						break;
					// Stamina
					case "105" :
						// Unit Dodge
						Unit.DefaultDodge += ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Agility
					case "106" :
						// Unit Dodge
						Unit.DefaultDodge += ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Tech
					case "107" :
						// Unit Dodge
						Unit.DefaultDodge += ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Move
					case "108" :
						// Unit Move Range
						Unit.UnitMoveRange += ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Max Health
					case "202" :
						// when strength stat is in buff state.
						if(Unit.UnitBuffHealthPercent != 0) {
							// Unit Buff Health
							Unit.UnitBuffHealth += Mathf.RoundToInt((float)ApplyEquip.EquipBasicEffect[i].Value * (float)Unit.UnitBuffHealthPercent * 0.01f);
							Unit.UnitMaxHealth += ApplyEquip.EquipBasicEffect[i].Value + Mathf.RoundToInt((float)ApplyEquip.EquipBasicEffect[i].Value * (float)Unit.UnitBuffHealthPercent * 0.01f);
						} else {
							// Unit Max Health
							Unit.UnitMaxHealth += ApplyEquip.EquipBasicEffect[i].Value;
						}
						break;
					// Special Health
					case "203" :
						// Unit Buff Health, Buff Health Percent
						Unit.UnitBuffHealthPercent = ApplyEquip.EquipBasicEffect[i].Value;
						Unit.UnitBuffHealth = Mathf.RoundToInt((float)Unit.UnitMaxHealth * (float)ApplyEquip.EquipBasicEffect[i].Value * 0.01f);
						// Unit Max Health
						Unit.UnitMaxHealth += Unit.UnitBuffHealth;
						break;
					// Total Defence Chance
					case "207" :
						// Unit Dodge
						Unit.DefaultDodge += ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Item Drop
					case "213" :
						// Unit Item Drop
						Unit.DefaultItemDrop += ApplyEquip.EquipBasicEffect[i].Value;
						break;
				}
			}

			XmlSaveLoad.Game_Data.UnitInfo[UnitSlotNum] = Unit;
		}

		// Runs even when the item has no effects, so the shown stats are refreshed either way.
		BridgeMng.StatApply(UnitSlotNum);
	}

	// unequip item effect.
	private void ItemRevert(int UnitSlotNum, Equip ApplyEquip) {
		if(ApplyEquip.Effect.Count > 0 || ApplyEquip.EquipBasicEffect.Length > 0) {
			UnitInfomation Unit = XmlSaveLoad.Game_Data.UnitInfo[UnitSlotNum];			// Select character's status
			
			for(int i=0; i<ApplyEquip.Effect.Count; i++) {			// Apply equip item's effect
				switch(ApplyEquip.Effect[i].EffectIndex) {
					// Strength
					case "102" :
						// Unit Max Health
						Unit.UnitMaxHealth -= ApplyEquip.Effect[i].EffectValue;		// Unit Max Healt = Unit Max Health - Effect Value, location is at unit status
						RevertBuffShare(ref Unit, ApplyEquip.Effect[i].EffectValue);
						// After max health drops, current health is clamped so it never exceeds
						// the new max.
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						break;
					// Vitality
					case "103" :
						// Unit Max Health
						Unit.UnitMaxHealth -= ApplyEquip.Effect[i].EffectValue;
						RevertBuffShare(ref Unit, ApplyEquip.Effect[i].EffectValue);
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						break;
					// Resistance
					case "104" :
						// Unit Max Health
						Unit.UnitMaxHealth -= ApplyEquip.Effect[i].EffectValue;
						RevertBuffShare(ref Unit, ApplyEquip.Effect[i].EffectValue);
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						break;
					// Stamina
					case "105" :
						// Unit Dodge
						Unit.DefaultDodge -= ApplyEquip.Effect[i].EffectValue;
						break;
					// Agility
					case "106" :
						// Unit Dodge
						Unit.DefaultDodge -= ApplyEquip.Effect[i].EffectValue;
						break;
					// Tech
					case "107" :
						// Unit Dodge
						Unit.DefaultDodge -= ApplyEquip.Effect[i].EffectValue;
						break;
					// Max Health
					case "202" :
						// Unit Max Health
						Unit.UnitMaxHealth -= ApplyEquip.Effect[i].EffectValue;
						RevertBuffShare(ref Unit, ApplyEquip.Effect[i].EffectValue);
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						break;
					// Special Health
					case "203" :
						// Unit Buff Health, Buff Health Percent
						Unit.UnitMaxHealth -= Unit.UnitBuffHealth;
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						Unit.UnitBuffHealth = 0;
						Unit.UnitBuffHealthPercent = 0;
						break;
					// Total Defence Chance
					case "207" :
						// Unit Dodge
						Unit.DefaultDodge -= ApplyEquip.Effect[i].EffectValue;
						break;
					// Item Drop
					case "213" :
						// Unit Item Drop
						Unit.DefaultItemDrop -= ApplyEquip.Effect[i].EffectValue;
						break;
				}
			}

			for(int i=0; i<ApplyEquip.EquipBasicEffect.Length; i++) {			// Apply equip item's effect
				switch(ApplyEquip.EquipBasicEffect[i].Index) {
					// Strength
					case "102" :
						// Unit Max Health
						Unit.UnitMaxHealth -= ApplyEquip.EquipBasicEffect[i].Value;		// Unit Max Healt = Unit Max Health - Effect Value, location is at unit status
						RevertBuffShare(ref Unit, ApplyEquip.EquipBasicEffect[i].Value);
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						break;
					// Vitality
					case "103" :
						// Unit Max Health
						Unit.UnitMaxHealth -= ApplyEquip.EquipBasicEffect[i].Value;
						RevertBuffShare(ref Unit, ApplyEquip.EquipBasicEffect[i].Value);
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						break;
					// Resistance
					case "104" :
						// Unit Max Health
						Unit.UnitMaxHealth -= ApplyEquip.EquipBasicEffect[i].Value;
						RevertBuffShare(ref Unit, ApplyEquip.EquipBasicEffect[i].Value);
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						break;
					// Stamina
					case "105" :
						// Unit Dodge
						Unit.DefaultDodge -= ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Agility
					case "106" :
						// Unit Dodge
						Unit.DefaultDodge -= ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Tech
					case "107" :
						// Unit Dodge
						Unit.DefaultDodge -= ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Move
					case "108" :
						// Unit Move Range
						Unit.UnitMoveRange -= ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Max Health
					case "202" :
						// Unit Max Health
						Unit.UnitMaxHealth -= ApplyEquip.EquipBasicEffect[i].Value;
						RevertBuffShare(ref Unit, ApplyEquip.EquipBasicEffect[i].Value);
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						break;
					// Special Health
					case "203" :
						// Unit Buff Health, Buff Health Percent
						Unit.UnitMaxHealth -= Unit.UnitBuffHealth;
						if(Unit.UnitCurrentHealth > Unit.UnitMaxHealth)
							Unit.UnitCurrentHealth = Unit.UnitMaxHealth;
						Unit.UnitBuffHealth = 0;
						Unit.UnitBuffHealthPercent = 0;
						break;
					// Total Defence Chance
					case "207" :
						// Unit Dodge
						Unit.DefaultDodge -= ApplyEquip.EquipBasicEffect[i].Value;
						break;
					// Item Drop
					case "213" :
						// Unit Item Drop
						Unit.DefaultItemDrop -= ApplyEquip.EquipBasicEffect[i].Value;
						break;
				}
			}
			
			XmlSaveLoad.Game_Data.UnitInfo[UnitSlotNum] = Unit;
		}

		BridgeMng.StatApply(UnitSlotNum);		// Apply status
	}

	// A health stat worn under the special health buff also added its buff share to buff health
	// and max health (see ItemApply), so taking it off removes that share too.
	private void RevertBuffShare(ref UnitInfomation Unit, int Value) {
		if(Unit.UnitBuffHealthPercent != 0) {
			int buffShare = Mathf.RoundToInt((float)Value * (float)Unit.UnitBuffHealthPercent * 0.01f);
			Unit.UnitBuffHealth -= buffShare;
			Unit.UnitMaxHealth -= buffShare;
		}
	}
	
	// When repair Ship.
	private void ShipRepairButton() {
		CurrentBackUI = "ShipRepair";
		// Resources.Load returns null if the asset is missing, and then reading .text throws.
		TextAsset Text2 = Resources.Load("XML/Bridge/Bridge_Medical") as TextAsset;
		XmlDocument xmlDoc2 = new XmlDocument();
		xmlDoc2.LoadXml(Text2.text);
		
		XmlNodeList infolist2 = xmlDoc2.GetElementsByTagName("InfoMedical");
		foreach (XmlNode Medicalinfo in infolist2)					// Search from medical xml
		{
			string UnitIndex = Medicalinfo["UnitIndex"].InnerText;
			// Only the first entry whose UnitIndex equals the ship's index is used. If none
			// matches, the slots keep the values from the last time the panel was shown.
			if(UnitIndex == XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipIndex) {
				for(int i=1;i<=3;i++) {
					int CurrentGold = 0;			// Variable for Engine, Generator, Crack load data(gold, particle, status)
					int CurrentParticle = 0;
					
					if(i==1) {
						// Repair cost is the factor times the part's current status value.
						// Example: factor 5 and EngineStatus 40 give 200 gold. A status of 0 gives
						// a cost of 0.
						CurrentGold = int.Parse(Medicalinfo["BreakGoldFactor01"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus;
						CurrentParticle = int.Parse(Medicalinfo["BreakParticleFactor01"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus;
						// UI Setting
						ShipRepair_UI.transform.FindChild("Slot_" + i + "/IconBG/Status").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineMaxStatus;
						// Percent label, rounded. Example: 30 / 120 * 100 shows 25.
						ShipRepair_UI.transform.FindChild("Slot_" + i + "/IconBG/DLabel").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].EngineMaxStatus * 100).ToString();
					} else if(i==2) {
						CurrentGold = int.Parse(Medicalinfo["BreakGoldFactor02"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorStatus;
						CurrentParticle = int.Parse(Medicalinfo["BreakParticleFactor02"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorStatus;
						// UI Setting
						ShipRepair_UI.transform.FindChild("Slot_" + i + "/IconBG/Status").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorMaxStatus;
						ShipRepair_UI.transform.FindChild("Slot_" + i + "/IconBG/DLabel").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].GeneratorMaxStatus * 100).ToString();
					} else if(i==3) {
						CurrentGold = int.Parse(Medicalinfo["BreakGoldFactor03"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackStatus;
						CurrentParticle = int.Parse(Medicalinfo["BreakParticleFactor03"].InnerText) * XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackStatus;
						// UI Setting
						ShipRepair_UI.transform.FindChild("Slot_3/IconBG/Status").GetComponent<UISprite>().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackMaxStatus;
						ShipRepair_UI.transform.FindChild("Slot_3/IconBG/DLabel").GetComponent<UILabel>().text = Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackStatus / (float)XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].CrackMaxStatus  * 100).ToString();
					}
					// "n0" adds group separators in the current culture, for example 12345 becomes
					// "12,345" under en-US.
					ShipRepair_UI.transform.FindChild("Slot_" + i + "/GoldFrame/DLabel").GetComponent<UILabel>().text = CurrentGold.ToString("n0");
					ShipRepair_UI.transform.FindChild("Slot_" + i + "/ParticleFrame/DLabel").GetComponent<UILabel>().text = CurrentParticle.ToString("n0");
					
					// The button is greyed when either cost exceeds what the player holds, or when
					// the gold cost is zero. TweenColor.from is set with the sprite color so the
					// tween starts from the same color.
					if(CurrentGold > XmlSaveLoad.Game_Data.Gold || CurrentParticle > XmlSaveLoad.Game_Data.Particles || CurrentGold == 0) {
						ShipRepair_UI.transform.FindChild("Slot_" + i + "/RepairButton").GetComponent<UISprite>().color = Color.gray;
						ShipRepair_UI.transform.FindChild("Slot_" + i + "/RepairButton").GetComponent<TweenColor>().from = Color.gray;
					} else {
						ShipRepair_UI.transform.FindChild("Slot_" + i + "/RepairButton").GetComponent<UISprite>().color = GreenColor;
						ShipRepair_UI.transform.FindChild("Slot_" + i + "/RepairButton").GetComponent<TweenColor>().from = GreenColor;
					}
				}			
				break;
			}
		}
		// Activated only after every slot has been filled in.
		ShipRepair_UI.SetActive(true);
		
		// The text conversion runs once per panel. The flag kept in BridgeMng stops it from
		// running again on later openings.
		if(!BridgeMng.ConvertCheck_ShipRepair) {
			XmlSaveLoad.XmlScript.TextUIConvert(ShipRepair_UI);
			BridgeMng.ConvertCheck_ShipRepair = true;
		}
	}

	private void RepairEnd() {
		CurrentBackUI = "ShipInfo";
		// Ship info is rebuilt before the repair panel is hidden, so it shows the current state
		// when it reappears.
		BridgeMng.ShipInfomationSetting(CurrentSlotNum);		// Ship Information UI 설정
		ShipRepair_UI.SetActive(false);
	}
}
