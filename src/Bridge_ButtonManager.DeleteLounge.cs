/*
 * Handles the bridge screen's delete dialogs and the lounge slot preview. DeleteClick records
 * which item the delete button targets, either an inventory index or an equipped slot, in
 * CurrentSelectItemNum and CurrentEquipCheck, and shows its icon. DeleteConfirm reads that state
 * together with CurrentSlotNum and CurrentUIName, changes XmlSaveLoad.Game_Data and redraws the
 * affected lists. DeleteCancel clears the same state. Unit and ship deletion first shift stored
 * indices that point past the removed entry, then remove it and add 200 gold and 60 particles.
 * SpaceStationLoungeSlotClick swaps the preview model and fills the stat panel for the clicked
 * lounge product.
 */
using UnityEngine;
using System.Xml.Serialization;

public partial class Bridge_ButtonManager : MonoBehaviour 
{
	/// <summary>
	/// Closes the item info popup by hiding the child found at that name under this object.
	/// </summary>
	void ItemInfoConfirm()
	{
		transform.FindChild("Root UI 99 ItemInfoUI").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Only opens the dialog; which unit is removed is decided by CurrentSlotNum when DeleteConfirm
	/// runs.
	/// </summary>
	void UnitDeleteClick()
	{
		UnitDelete_UI.SetActive(true);
	}
	
	/// <summary>
	/// Only opens the dialog; the ship removed is the one at CurrentSlotNum when DeleteConfirm
	/// runs.
	/// </summary>
	void ShipDeleteClick()
	{
		ShipDelete_UI.SetActive(true);
	}
	
	/// <summary>
	/// The button's parent name picks the source. A name not starting with 'C' is an inventory
	/// index; for example, parent "3" selects inventory entry 3. A name starting with 'C' means the
	/// equipped slot BridgeMng.CurrentSelectEquipSlotNum of the unit or ship at CurrentSlotNum. If
	/// CurrentUIName is neither "Fleet" nor "Soldier", nothing happens.
	/// </summary>
	void DeleteClick(GameObject Obj)
	{
		if(CurrentUIName == "Fleet")
		{
			// A parent name that neither starts with 'C' nor parses as an integer makes int.Parse
			// throw a FormatException.
			if(Obj.transform.parent.name[0] != 'C')
			{
				CurrentSelectItemNum = int.Parse(Obj.transform.parent.name);
				// False tells DeleteConfirm to remove the entry from the inventory list rather
				// than empty an equip slot.
				CurrentEquipCheck = false;
				// The icon shows the ship inventory item, so the player sees what will be deleted.
				ItemDelete_UI.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.ShipItemInventory[CurrentSelectItemNum].Index;
				
			}
			else
			{
				// Here the stored number is an equip slot index, and CurrentSlotNum chooses which
				// ship owns the slot.
				CurrentSelectItemNum = BridgeMng.CurrentSelectEquipSlotNum;
				CurrentEquipCheck = true;
				ItemDelete_UI.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[CurrentSelectItemNum].Index;
			}
			ItemDelete_UI.SetActive(true);
		}
		
		if(CurrentUIName == "Soldier")
		{
			if(Obj.transform.parent.name[0] != 'C')
			{
				CurrentSelectItemNum = int.Parse(Obj.transform.parent.name);
				CurrentEquipCheck = false;
				// The Soldier screen reads the unit inventory, mirroring the Fleet branch above.
				ItemDelete_UI.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.Inventory[CurrentSelectItemNum].EquipIndex;
			}
			else
			{
				CurrentSelectItemNum = BridgeMng.CurrentSelectEquipSlotNum;
				CurrentEquipCheck = true;
				// The equipped case reads the slot from UnitInfo[CurrentSlotNum], the unit
				// currently shown.
				ItemDelete_UI.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[CurrentSelectItemNum].EquipIndex;
				
			}
			
			ItemDelete_UI.SetActive(true);
			
		}
	}
	
	/// <summary>
	/// Closes all three dialogs at once and resets the selection shared with DeleteClick and
	/// DeleteConfirm to -1 and false.
	/// </summary>
	void DeleteCancel()
	{
		ItemDelete_UI.SetActive(false);
		UnitDelete_UI.SetActive(false);
		ShipDelete_UI.SetActive(false);
		CurrentSelectItemNum = -1;
		CurrentEquipCheck = false;
	}
	
	/// <summary>
	/// Dispatches on the confirm button's parent name, so each dialog's confirm button must sit
	/// directly under a child named exactly as in the cases.
	/// </summary>
	void DeleteConfirm(GameObject Obj)
	{
		switch(Obj.transform.parent.name)
		{
		case "Root UI 99 ItemDeleteUI" : 
			if(CurrentUIName == "Soldier")
			{
				
				if(CurrentEquipCheck)
				{
					// ItemRevert receives the old Equip before the slot is overwritten, so it
					// still sees the item being deleted.
					ItemRevert(CurrentSlotNum, XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[CurrentSelectItemNum]);
					XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitEquip[CurrentSelectItemNum] = new Equip();
				}
				else
				{
					// RemoveAt shifts every later inventory item down by one index.
					XmlSaveLoad.Game_Data.Inventory.RemoveAt(CurrentSelectItemNum);
				}
				
				// Cleared so the removed index isn't reused by a later confirm.
				CurrentSelectItemNum = -1;
				
				// Redraws the inventory for the selected slot type. The mapping is 0 SubWeapon, 1
				// MainWeapon, 2 Accessory, 3 Armor and 4 Supply; any other value skips the redraw.
				if(BridgeMng.CurrentSelectEquipSlotNum == 0)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("SubWeaponSlot").gameObject);
				}
				else if(BridgeMng.CurrentSelectEquipSlotNum == 1)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("MainWeaponSlot").gameObject);
				}
				else if(BridgeMng.CurrentSelectEquipSlotNum == 2)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("AccessorySlot").gameObject);
				}
				else if(BridgeMng.CurrentSelectEquipSlotNum == 3)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("ArmorSlot").gameObject);
				}
				else if(BridgeMng.CurrentSelectEquipSlotNum == 4)
				{
					BridgeMng.UnitInventorySetting(UnitItemSlot_UI.transform.FindChild("SupplySlot").gameObject);
				}
				
				ItemDelete_UI.SetActive(false);
			}
			else
			{
				// An equipped item is released before its slot is emptied, as on the Soldier screen.
				if(CurrentEquipCheck)
				{
					// ShipItemRelease is given the ship and slot indices, not the item, so it runs
					// while the slot still holds the item.
					BridgeMng.ShipItemRelease(CurrentSlotNum, CurrentSelectItemNum);
					XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipEquip[CurrentSelectItemNum] = new ShipItemStatus();
				}
				else
					XmlSaveLoad.Game_Data.ShipItemInventory.RemoveAt(CurrentSelectItemNum);
				CurrentSelectItemNum = -1;
				
				// Slot numbers 0 to 4 map to EquipSlot_01 to EquipSlot_05; other values skip the
				// redraw.
				if(BridgeMng.CurrentSelectEquipSlotNum == 0)
				{
					BridgeMng.ShipInventorySetting(ShipItemSlot_UI.transform.FindChild("EquipSlot_01").gameObject);
				}
				else if(BridgeMng.CurrentSelectEquipSlotNum == 1)
				{
					BridgeMng.ShipInventorySetting(ShipItemSlot_UI.transform.FindChild("EquipSlot_02").gameObject);
				}
				else if(BridgeMng.CurrentSelectEquipSlotNum == 2)
				{
					BridgeMng.ShipInventorySetting(ShipItemSlot_UI.transform.FindChild("EquipSlot_03").gameObject);
				}
				else if(BridgeMng.CurrentSelectEquipSlotNum == 3)
				{
					BridgeMng.ShipInventorySetting(ShipItemSlot_UI.transform.FindChild("EquipSlot_04").gameObject);
				}
				else if(BridgeMng.CurrentSelectEquipSlotNum == 4)
				{
					BridgeMng.ShipInventorySetting(ShipItemSlot_UI.transform.FindChild("EquipSlot_05").gameObject);
				}
				
				ItemDelete_UI.SetActive(false);
			}
			break;
			
		case "Root UI 99 UnitDeleteUI" : 
			// i advances only when an entry is kept, because a removal slides the next entry into
			// position i. Entries with '1' at ResearchIndex[2] refer to units. Example: deleting
			// unit 2 with entries for units 1, 2 and 3 keeps 1, drops 2 and turns 3 into 2,
			// matching UnitInfo after its RemoveAt.
			for(int i = 0; i < XmlSaveLoad.Game_Data.CurrentResearchingList.Count; )
			{
				if(XmlSaveLoad.Game_Data.CurrentResearchingList[i].ResearchIndex[2] == '1')
				{
					if(XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum == CurrentSlotNum)
					{
						XmlSaveLoad.Game_Data.CurrentResearchingList.RemoveAt(i);
						// Stops once the list is empty; the loop condition would also end it.
						if(XmlSaveLoad.Game_Data.CurrentResearchingList.Count == 0)
							break;
					}
					else if(XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum > CurrentSlotNum)
					{
						// Writing the local back keeps the list correct whether Researching is a
						// struct or a class.
						Researching Rs = XmlSaveLoad.Game_Data.CurrentResearchingList[i];
						Rs.UnitNum--;
						XmlSaveLoad.Game_Data.CurrentResearchingList[i] = Rs;
						++i;
					}		
					else if(XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum < CurrentSlotNum)
					{
						++i;
					}
				}
				else
				{
					++i;
				}
			}
			// Rebuilds the research display from the edited list.
			BridgeMng.ResearchingListSetting();
			
			// FinalUnit holds three unit indices with -1 for empty. The deleted unit's entries are
			// cleared and higher indices are shifted down. Example: CurrentSlotNum 1 with {0, 1,
			// 3} becomes {0, -1, 2}.
			for(int i = 0; i < 3; i++)
			{
				if(XmlSaveLoad.Game_Data.FinalUnit[i] == CurrentSlotNum)
				{
					XmlSaveLoad.Game_Data.FinalUnit[i] = -1;
				}
				
				if(XmlSaveLoad.Game_Data.FinalUnit[i] > CurrentSlotNum)
				{
					XmlSaveLoad.Game_Data.FinalUnit[i]--;
				}
			}
			
			// Removal comes after the reindexing, which compares against CurrentSlotNum as the old
			// index.
			XmlSaveLoad.Game_Data.UnitInfo.RemoveAt(CurrentSlotNum);
			XmlSaveLoad.Game_Data.Gold += 200;
			XmlSaveLoad.Game_Data.Particles += 60;
			// Refreshes the currency display after the 200 gold and 60 particles are added.
			BridgeMng.GoldParticleRefresh();
			
			
			
			// Returns to the company screen and sets CurrentUIName and CurrentBackUI to "Soldier",
			// since the unit info page no longer has a unit to show.
			Current_UI = CompanyInformation_UI;
			CurrentBackUI = CurrentUIName = "Soldier";
			BridgeMng.CompanyInfomationSetting();
			
			UnitInformation_UI.SetActive(false);
			UnitDelete_UI.SetActive(false);
			CompanyInformation_UI.SetActive(true);
			break;
			
		case "Root UI 99 ShipDeleteUI" :
			// curr keeps the old index of the ship being removed for all the reindexing below.
			int curr = CurrentSlotNum;
			
			// Arrays are reference types, so temp is the same array as FinalShip: edits apply in
			// place, and the later assignment stores the same reference again.
			int[] temp = XmlSaveLoad.Game_Data.FinalShip;
			
			// Entries that are negative, out of range or equal to the deleted ship become -1, and
			// higher ones drop by one. The range check uses the count before removal. Example:
			// curr 2 and 4 ships turn {2, 3, 7} into {-1, 2, -1}.
			for(int i = 0; i < temp.Length; i++)
			{
				if(temp[i] < 0)
				{
					temp[i] = -1;
				}
				
				else if(temp[i] >= XmlSaveLoad.Game_Data.ShipInfo.Count)
				{
					temp[i] = -1;
				}
				
				else if(temp[i] == curr)
				{
					temp[i] = -1;
				}
				
				else if(temp[i] > curr)
				{
					temp[i]--;
				}
			}
			
			XmlSaveLoad.Game_Data.FinalShip = temp;
			
			
			// Ship research entries have '2' at ResearchIndex[2]. After a removal, i-- and
			// continue make the loop's increment land on the entry that slid into i.
			for(int i = 0; i < XmlSaveLoad.Game_Data.CurrentResearchingList.Count; i++)
			{
				Researching Dc = XmlSaveLoad.Game_Data.CurrentResearchingList[i];
				
				if(Dc.ResearchIndex[2].ToString() == "2")
				{
					if(Dc.UnitNum == curr)
					{
						XmlSaveLoad.Game_Data.CurrentResearchingList.RemoveAt(i);
						i--;
						continue;
					}
					else if(Dc.UnitNum > curr)
					{
						Dc.UnitNum--;
					}
				}
				
				// Every kept entry is stored back, including entries that didn't change.
				XmlSaveLoad.Game_Data.CurrentResearchingList[i] = Dc;
			}
			
			BridgeMng.ResearchingListSetting();
			// The ship is removed only after FinalShip and research entries have been shifted
			// against the old indices.
			XmlSaveLoad.Game_Data.ShipInfo.RemoveAt(CurrentSlotNum);
			XmlSaveLoad.Game_Data.Gold += 200;
			XmlSaveLoad.Game_Data.Particles += 60;
			BridgeMng.GoldParticleRefresh();
			
			// Returns to the fleet screen with CurrentUIName and CurrentBackUI set to "Fleet",
			// because the ship info page's ship is gone.
			Current_UI = FleetInformation_UI;
			CurrentBackUI = CurrentUIName = "Fleet";
			BridgeMng.FleetInfomationSetting();
			
			ShipInfomation_UI.SetActive(false);
			ShipDelete_UI.SetActive(false);
			FleetInformation_UI.SetActive(true);
			break;
		}
	}
	
	void SpaceStationLoungeSlotClick(GameObject Obj)
	{
		// The slot object's name is its index into BridgeMng.CurrentLoungeProductList; a
		// non-numeric name makes int.Parse throw.
		int SlotNum = int.Parse(Obj.name);
		
		// Only one slot stays highlighted: the previous one returns to black before the new one
		// turns green.
		if(Current_StationButton != null)
		{
			Current_StationButton.GetComponent<UISprite>().color = Color.black;
		}
		
		Current_StationButton = Obj;
		Current_StationButton.GetComponent<UISprite>().color = GreenColor;
		CurrentSelectLoungeSlotNum = SlotNum;
		int prefabPrice, particlePrice;
		GameObject loadModel, showModel;
		
		// A ProductIndex of exactly 5 characters selects the ship preview; any other length takes
		// the unit branch.
		if(BridgeMng.CurrentLoungeProductList[SlotNum].ProductIndex.Length == 5)
		{
			// Removes the previous preview model, found as children whose names start with '1' or
			// '2'. The new model is named after its index, so it is only found on a later click if
			// that index starts with one of those digits. Destroy is deferred to the end of the
			// frame, so childCount doesn't change during the loop.
			for(int i = 0; i < Lounge_UI.transform.childCount; i++)
			{
				if(Lounge_UI.transform.GetChild(i).name[0] == '1' || Lounge_UI.transform.GetChild(i).name[0] == '2')
				{
					Destroy(Lounge_UI.transform.GetChild(i).gameObject);
				}
			}
			
			loadModel = null;
			showModel = null;
			string path = "Prefab/Bridge/Bridge Model/";
			
			loadModel = Resources.Load(path + BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipIndex) as GameObject;
			// The preview is a scene instance of the loaded prefab, parented under Lounge_UI so it
			// is cleared with the other previews.
			showModel = Instantiate(loadModel,Vector3.zero,Quaternion.identity) as GameObject;
			showModel.name = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipIndex;
			showModel.transform.parent = Lounge_UI.transform;
			// Fixed local position and scale for ship previews; units use a lower position below.
			showModel.transform.localPosition = new Vector3(40f, 80f, 150f);
			showModel.transform.localScale = new Vector3(700f,700f,700f);
			// Name
			
			if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
			{
				// Only five language codes are handled; any other leaves the name label with its
				// previous text.
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipName;
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
			{
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipName_Eng;
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
			{
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipName_Dch;
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
			{
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipName_Rus;
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
			{
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipName_Ukr;
			}
			
			if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
			{
				// The integer Random.Range excludes its maximum, so it returns 0, 1 or 2. Each
				// description array needs at least three entries, and a different line may be
				// shown on each click.
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription[Random.Range(0,3)];
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
			{
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription_Eng[Random.Range(0,3)];
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
			{
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription_Dch[Random.Range(0,3)];
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
			{
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription_Rus[Random.Range(0,3)];
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
			{
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription_Ukr[Random.Range(0,3)];
			}
			
			Lounge_UI.transform.FindChild("StatFrame/01_Option").GetComponent<UISprite>().spriteName = "03_Fleet_Hull";
			// ConvertString entries 18 to 22 give the ship stat captions; the unit branch uses 23
			// to 27.
			Lounge_UI.transform.FindChild("StatFrame/01_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[18];
			Lounge_UI.transform.FindChild("StatFrame/01_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipMaxHealth.ToString();
			
			Lounge_UI.transform.FindChild("StatFrame/02_Option").GetComponent<UISprite>().spriteName = "03_Fleet_Generator";
			Lounge_UI.transform.FindChild("StatFrame/02_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[19];
			Lounge_UI.transform.FindChild("StatFrame/02_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipEnergy.ToString();
			
			Lounge_UI.transform.FindChild("StatFrame/03_Option").GetComponent<UISprite>().spriteName = "03_Fleet_Generator_Heal";
			Lounge_UI.transform.FindChild("StatFrame/03_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[20];
			// Concatenation converts the number to text and appends the per-second suffix.
			Lounge_UI.transform.FindChild("StatFrame/03_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipEnergyRecovery + " / s";
			
			Lounge_UI.transform.FindChild("StatFrame/04_Option").GetComponent<UISprite>().spriteName = "03_Fleet_MoveSpeed";
			Lounge_UI.transform.FindChild("StatFrame/04_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[21];
			Lounge_UI.transform.FindChild("StatFrame/04_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipSpeed.ToString();
			
			Lounge_UI.transform.FindChild("StatFrame/05_Option").GetComponent<UISprite>().spriteName = "03_Fleet_RotSpeed";
			Lounge_UI.transform.FindChild("StatFrame/05_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[22];
			Lounge_UI.transform.FindChild("StatFrame/05_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ShipRotateAccel + " / s";
			
			// prefabPrice holds the gold price and particlePrice the particle price.
			prefabPrice = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.GoldPrice;
			particlePrice = BridgeMng.CurrentLoungeProductList[SlotNum].ProductShip.ParticlePrice;
			
			// "n0" formats with group separators and no decimals; for example, 12500 becomes
			// "12,500" in a culture using commas.
			Lounge_UI.transform.FindChild("StatFrame/GoldFrame/DLabel").GetComponent<UILabel>().text = prefabPrice.ToString("n0");
			Lounge_UI.transform.FindChild("StatFrame/ParticleFrame/DLabel").GetComponent<UILabel>().text = particlePrice.ToString("n0");
			
			// The hire button turns gray if either currency falls short and green only when both
			// are enough. Only its color changes here.
			if(XmlSaveLoad.Game_Data.Gold < prefabPrice || XmlSaveLoad.Game_Data.Particles < particlePrice)
			{
				Lounge_UI.transform.FindChild("StatFrame/HireButton").GetComponent<UISprite>().color = Color.gray;
			}
			else
			{
				Lounge_UI.transform.FindChild("StatFrame/HireButton").GetComponent<UISprite>().color = GreenColor;
			}
			
		}
		else//유닛
		{
			for(int i = 0; i < Lounge_UI.transform.childCount; i++)
			{
				if(Lounge_UI.transform.GetChild(i).name[0] == '1' || Lounge_UI.transform.GetChild(i).name[0] == '2')
				{
					Destroy(Lounge_UI.transform.GetChild(i).gameObject);
				}
			}
			
			loadModel = null;
			showModel = null;
			string path = "Prefab/Bridge/Bridge Model/";
			
			loadModel = Resources.Load(path + BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitIndex) as GameObject;
			
			// For units whose UnitIndex has a character other than '2' at position 5, the first
			// equip's weapon is set on the prefab before Instantiate, so the copy includes it.
			// WeaponReset then runs on the prefab after the copy exists.
			if(BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitIndex[5] != '2')
			{
				BridgeMng.UnitInfoWeaponUISetting(loadModel,BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitEquip[0].EquipIndex);
			}
			
			showModel = Instantiate(loadModel,Vector3.zero,Quaternion.identity) as GameObject;
			showModel.name = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitIndex;
			showModel.transform.parent = Lounge_UI.transform;
			// Unit previews sit lower than ship previews but use the same scale.
			showModel.transform.localPosition = new Vector3(100f, -250f, 150f);
			showModel.transform.localScale = new Vector3(700f,700f,700f);
			
			if(BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitIndex[5] != '2')
			{
				BridgeMng.WeaponReset(loadModel);
			}
			// Name
			
			if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
			{
				// As with ships, a language code other than these five leaves the previous name
				// text.
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitName;
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
			{
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitName_Eng;
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
			{
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitName_Dch;
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
			{
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitName_Rus;
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
			{
				Lounge_UI.transform.FindChild("StatFrame/NameFrame/DisLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitName_Ukr;
			}
			
			if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
			{
				// The same three-entry random pick as in the ship branch applies to unit
				// descriptions.
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription[Random.Range(0,3)];
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
			{
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription_Eng[Random.Range(0,3)];
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
			{
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription_Dch[Random.Range(0,3)];
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
			{
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription_Rus[Random.Range(0,3)];
			}
			else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
			{
				Lounge_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductDescription_Ukr[Random.Range(0,3)];
			}
			
			Lounge_UI.transform.FindChild("StatFrame/01_Option").GetComponent<UISprite>().spriteName = "04_Unit_Health";
			Lounge_UI.transform.FindChild("StatFrame/01_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[23];
			Lounge_UI.transform.FindChild("StatFrame/01_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitMaxHealth.ToString();
			
			Lounge_UI.transform.FindChild("StatFrame/02_Option").GetComponent<UISprite>().spriteName = "04_Unit_Speed";
			Lounge_UI.transform.FindChild("StatFrame/02_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[24];
			Lounge_UI.transform.FindChild("StatFrame/02_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitMoveSpeed.ToString();
			
			Lounge_UI.transform.FindChild("StatFrame/03_Option").GetComponent<UISprite>().spriteName = "04_Unit_Range";
			Lounge_UI.transform.FindChild("StatFrame/03_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[25];
			// Move range is shown in meters, and dodge and critical values below are shown as
			// percentages.
			Lounge_UI.transform.FindChild("StatFrame/03_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.UnitMoveRange + "m";
			
			Lounge_UI.transform.FindChild("StatFrame/04_Option").GetComponent<UISprite>().spriteName = "04_Unit_Luck";
			Lounge_UI.transform.FindChild("StatFrame/04_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[26];
			Lounge_UI.transform.FindChild("StatFrame/04_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.DefaultDodge + "%";
			
			Lounge_UI.transform.FindChild("StatFrame/05_Option").GetComponent<UISprite>().spriteName = "04_Unit_CriShot";
			Lounge_UI.transform.FindChild("StatFrame/05_Option/StatLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[27];
			Lounge_UI.transform.FindChild("StatFrame/05_Option/ValueLabel").GetComponent<UILabel>().text = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.DefaultCritical + "%";
			
			// Unit prices come from ProductUnit rather than ProductShip, but are formatted and
			// checked the same way.
			prefabPrice = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.GoldPrice;
			particlePrice = BridgeMng.CurrentLoungeProductList[SlotNum].ProductUnit.ParticlePrice;
			
			Lounge_UI.transform.FindChild("StatFrame/GoldFrame/DLabel").GetComponent<UILabel>().text = prefabPrice.ToString("n0");
			Lounge_UI.transform.FindChild("StatFrame/ParticleFrame/DLabel").GetComponent<UILabel>().text = particlePrice.ToString("n0");
			
			if(XmlSaveLoad.Game_Data.Gold < prefabPrice || XmlSaveLoad.Game_Data.Particles < particlePrice)
			{
				Lounge_UI.transform.FindChild("StatFrame/HireButton").GetComponent<UISprite>().color = Color.gray;
			}
			else
			{
				Lounge_UI.transform.FindChild("StatFrame/HireButton").GetComponent<UISprite>().color = GreenColor;
			}
		}
		
		// The stat panel is shown only after every field has been filled for this slot.
		Lounge_UI.transform.FindChild("StatFrame").gameObject.SetActive(true);
	}
}
