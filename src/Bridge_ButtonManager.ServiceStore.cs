/*
 * Handles the space station screens of the bridge: paying gold and particles to restore a ship's
 * or unit's health, buying and selling unit and ship items in the store, and starting unit
 * research. Each handler reads the current selection from fields shared across the partial class
 * (the selected service slot, StoreSlot, TraySprite, Current_StationButton, CurrentResearchSlot)
 * and changes XmlSaveLoad.Game_Data directly. It then has BridgeMng redraw the lists and the gold
 * and particle display. A tray has to be chosen through TrayClick before slot or confirm clicks,
 * because those handlers read TraySprite's name to pick buy or sell and unit or ship.
 */
using UnityEngine;

public partial class Bridge_ButtonManager : MonoBehaviour {
	/// <summary>
	/// Charges for a repair of the selected ship or unit and applies it. The amount comes from
	/// RecoveryHealthAmount, except that the button named PerfectButton recomputes it as the full
	/// missing health. Any other button goes ahead only if an amount was set beforehand.
	/// </summary>
	void SpaceStationServiceButtonClick(GameObject Obj)
	{		
		// A gray sprite color acts as the disabled flag for service buttons, so clicks on a gray
		// button do nothing.
		if((CurrentSelectServiceShipSlotNum == -1 && CurrentSelectServiceUnitSlotNum == -1) || Obj.GetComponent<UISprite>().color == Color.gray) // 우주정거장 ui를 건드린 적이 없는 경우.
			return;

		if(Obj.name == "PerfectButton")
		{
			// Ship selection is checked before unit selection, so if both slot numbers were set
			// the ship would be repaired.
			if(CurrentSelectServiceShipSlotNum != -1)
				RecoveryHealthAmount = XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipMaxHealth - XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipCurrentHealth;

			else if(CurrentSelectServiceUnitSlotNum != -1)
				RecoveryHealthAmount = XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitMaxHealth - XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitCurrentHealth;
		}
		else if(RecoveryHealthAmount == 0) return;

		if(CurrentSelectServiceShipSlotNum != -1)
		{			
			// Cost is a flat base plus a per-health factor, rounded to an int. For example, a base
			// of 10 and a factor of 0.5 with 30 health to restore gives 10 + 15 = 25 gold.
			int NeedGold = Mathf.RoundToInt(BridgeMng.CurrentStation.DefaultShipServiceGold + (RecoveryHealthAmount * BridgeMng.CurrentStation.DefaultShipServiceGoldFactor));
			int NeedParticle = Mathf.RoundToInt(BridgeMng.CurrentStation.DefaultShipServiceParticle + (RecoveryHealthAmount * BridgeMng.CurrentStation.DefaultShipServiceParticleFactor));
								
			// Both resources must cover the cost; if either is short the method returns before
			// anything is charged or healed.
			if(XmlSaveLoad.Game_Data.Gold >= NeedGold && XmlSaveLoad.Game_Data.Particles >= NeedParticle)
			{
				XmlSaveLoad.Game_Data.Gold -= NeedGold;
				// RecoveryGold keeps a running total of the gold spent on ship and unit repairs.
				XmlSaveLoad.Game_Data.RecoveryGold += NeedGold;				
				XmlSaveLoad.Game_Data.Particles -= NeedParticle;

				// The entry is read out, changed and written back. If the element type is a value
				// type, changing only the local copy would leave the list unchanged.
				ShipInfomation Temp = XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum];
				Temp.ShipCurrentHealth += RecoveryHealthAmount;
				XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum] = Temp;
			}
			else return;
		}
		else if(CurrentSelectServiceUnitSlotNum != -1)
		{
			int NeedGold = Mathf.RoundToInt(BridgeMng.CurrentStation.DefaultUnitServiceGold + (RecoveryHealthAmount * BridgeMng.CurrentStation.DefaultUnitServiceGoldFactor));
			int NeedParticle = Mathf.RoundToInt(BridgeMng.CurrentStation.DefaultUnitServiceParticle + (RecoveryHealthAmount * BridgeMng.CurrentStation.DefaultUnitServiceParticleFactor));

			// A discount applies only when the unit's second skill entry holds one of these two
			// research indices and that research is complete.
			if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitSkillList[1].ResearchIndex == "1010402" ||
				XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitSkillList[1].ResearchIndex == "1010502")
			{
				ResearchInfo Temp = XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitSkillList[1];

				if(Temp.ResearchCompleteCheck)
				{
					// Effect[1] is read as a percentage off. With NeedGold 25 and Effect[1] 20,
					// the cost becomes round(25 * 80 * 0.01) = 20. The particle cost is reduced
					// the same way.
					NeedGold = Mathf.RoundToInt(NeedGold * (100.0f - Temp.Effect[1]) * 0.01f);
					NeedParticle = Mathf.RoundToInt(NeedParticle * (100.0f - Temp.Effect[1]) * 0.01f);
				}
			}
				
			// The affordability check runs after the discount, so a unit with the completed
			// research can be repaired with fewer resources than the base price.
			if(XmlSaveLoad.Game_Data.Gold >= NeedGold && XmlSaveLoad.Game_Data.Particles >= NeedParticle)				
			{
				XmlSaveLoad.Game_Data.Gold -= NeedGold;
				XmlSaveLoad.Game_Data.RecoveryGold += NeedGold;				
				XmlSaveLoad.Game_Data.Particles -= NeedParticle;

				UnitInfomation Temp = XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum];
				Temp.UnitCurrentHealth += RecoveryHealthAmount;
				XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum] = Temp;
			}
			else return;
		}

		// After a successful repair the four price labels are cleared in one chained assignment,
		// and the health panel is hidden until a new selection is made.
		ServiceCenter_UI.transform.FindChild("GoldFrame/DisLabel").GetComponent<UILabel>().text = 
		ServiceCenter_UI.transform.FindChild("ParticleFrameforPerfect/DisLabel").GetComponent<UILabel>().text = 
		ServiceCenter_UI.transform.FindChild("GoldFrameforPerfect/DisLabel").GetComponent<UILabel>().text = 
		ServiceCenter_UI.transform.FindChild("ParticleFrame/DisLabel").GetComponent<UILabel>().text = string.Empty;
		ServiceCenter_UI.transform.FindChild("Health").gameObject.SetActive(false);
				
		
		// Clearing both slot numbers means the next click returns early at the first check until
		// the player selects a ship or unit again.
		CurrentSelectServiceUnitSlotNum = CurrentSelectServiceShipSlotNum = -1;
		Current_StationButton.GetComponent<UISprite>().color = Color.white;
		Current_StationButton = null;		

		RecoveryHealthAmount = 0;			

		// Refreshes the displayed resources first, then rebuilds the service center so the new
		// health values are shown.
		BridgeMng.GoldParticleRefresh();
		BridgeMng.ServiceCenterSetting();
	}

	/// <summary>
	/// Clears the lounge selection, darkens the highlighted station button if there is one, and
	/// hides the stat panel.
	/// </summary>
	public void SpaceStationStoreReset()
	{
		CurrentSelectLoungeSlotNum = -1;

		if(Current_StationButton != null)
			Current_StationButton.GetComponent<UISprite>().color = Color.black;
		Current_StationButton = null;
		Lounge_UI.transform.FindChild("StatFrame").gameObject.SetActive(false);
	}

	/// <summary>
	/// Selects a store slot and shows its prices. The slot's GameObject name is parsed as its index
	/// into the list that matches the active tray.
	/// </summary>
	void SpaceStationStoreSlotClick(GameObject Obj)
	{
		int Index = int.Parse(Obj.name);

		// Only one slot is highlighted at a time: the previous one goes back to gray before the
		// new one turns green.
		if(StoreSlot != null)
			StoreSlot.GetComponent<UISprite>().color = Color.gray;
		StoreSlot = Obj;
		StoreSlot.GetComponent<UISprite>().color = GreenColor;

		// Tray names are read as a four-character prefix followed by BuyTray or SellTray, and the
		// first letter picks unit ('U') or ship ('S'). For example, a name of "ShipSellTray" gives
		// "SellTray" and 'S'.
		if(TraySprite.name.Substring(4, TraySprite.name.Length-4) == "BuyTray")
		{			
			if(TraySprite.name[0] == 'U')
			{
				 int GoldDis = BridgeMng.CurrentUnitItemProductList[Index].Product.GoldPrice;
				 int ParticleDis = BridgeMng.CurrentUnitItemProductList[Index].Product.ParticlePrice;		
			
				Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = GoldDis.ToString("n0");
				Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = ParticleDis.ToString("n0");

				// In buy mode the confirm button turns gray when either price is above the
				// player's current amount, and green otherwise.
				if(XmlSaveLoad.Game_Data.Gold < GoldDis || XmlSaveLoad.Game_Data.Particles < ParticleDis)
					Store_UI.transform.FindChild("Button").GetComponent<UISprite>().color = Color.gray;
				else Store_UI.transform.FindChild("Button").GetComponent<UISprite>().color = GreenColor;
			}
			else if(TraySprite.name[0] == 'S')
			{
				 int GoldDis = BridgeMng.CurrentShipItemProductList[Index].ShipProduct.BuyGoldPrice;
				int ParticleDis = BridgeMng.CurrentShipItemProductList[Index].ShipProduct.BuyParticlePrice;		
			
				Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = GoldDis.ToString("n0");
				Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = ParticleDis.ToString("n0");

				if(XmlSaveLoad.Game_Data.Gold < GoldDis || XmlSaveLoad.Game_Data.Particles < ParticleDis)
					Store_UI.transform.FindChild("Button").GetComponent<UISprite>().color = Color.gray;
				else Store_UI.transform.FindChild("Button").GetComponent<UISprite>().color = GreenColor;
			}
		}
		else if(TraySprite.name.Substring(4, TraySprite.name.Length-4) == "SellTray")
		{
			if(TraySprite.name[0] == 'U')
			{
				// Sell prices come from the player's own inventory at the slot index, not from the
				// station's product list.
				Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.Inventory[Index].SellGoldPrice.ToString("n0");
				Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.Inventory[Index].SellParticlePrice.ToString("n0");
			}
			else if(TraySprite.name[0] == 'S')
			{
				Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipItemInventory[Index].SellGoldPrice.ToString("n0");
				Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.ShipItemInventory[Index].SellParticlePrice.ToString("n0");
			}

			// Selling has no cost, so the confirm button is always shown green here.
			Store_UI.transform.FindChild("Button").GetComponent<UISprite>().color = GreenColor;
		}
	}

	/// <summary>
	/// Switches the store between unit or ship and buy or sell. Any slot selection and the shown
	/// prices are dropped first, because an index from the previous list would not match the new
	/// one.
	/// </summary>
	void TrayClick(GameObject Obj)
	{
		if(StoreSlot != null)
			StoreSlot.GetComponent<UISprite>().color = Color.gray;
		Store_UI.transform.FindChild("Button").GetComponent<UISprite>().color = Color.gray;
		StoreSlot = null;
		Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = string.Empty;
		
		if(Obj.name.Substring(4, Obj.name.Length-4) == "BuyTray")
		{			
			if(TraySprite != null)
				TraySprite.color = Color.gray;
			TraySprite = Obj.GetComponent<UISprite>();
			// The chosen tray is highlighted orange-yellow while the tray selected before it
			// returns to gray.
			TraySprite.color = new Color(1, 0.7529412f, 0);

			Store_UI.transform.FindChild("Button/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge", "SPACESTATION_STORE_BUTTON_PURCHASE");

			// StoreList is called with 1 for unit purchases, 2 for ship purchases, 3 for unit
			// sales and 4 for ship sales; the confirm handler uses the same codes to rebuild the
			// list.
			if(Obj.name[0] == 'U')
				BridgeMng.StoreList(1);
			else if(Obj.name[0] == 'S')
				BridgeMng.StoreList(2);
		}
		else if(Obj.name.Substring(4, Obj.name.Length-4) == "SellTray")
		{
			if(TraySprite != null)
				TraySprite.color = Color.gray;
			TraySprite = Obj.GetComponent<UISprite>();
			TraySprite.color = new Color(1, 0.7529412f, 0);

			Store_UI.transform.FindChild("Button/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge", "SPACESTATION_STORE_BUTTON_SELL");

			if(Obj.name[0] == 'U')
				BridgeMng.StoreList(3);
			else if(Obj.name[0] == 'S')
				BridgeMng.StoreList(4);
		}
	}

	/// <summary>
	/// Confirms a buy or sell for the selected slot. Setting TweenColor.from to gray or green makes
	/// the button's color tween start from a color that matches whether the action can go ahead.
	/// </summary>
	void SpaceStationStoreButtonClick(GameObject Obj)
	{
		if(StoreSlot == null)
		{
			Obj.GetComponent<TweenColor>().from = Color.gray;			
			return;
		}
		else Obj.GetComponent<TweenColor>().from = GreenColor;

		// The index is parsed from the selected slot's name, so it must match the positions in the
		// list that was built for the current tray.
		int Index = int.Parse(StoreSlot.name);

		if(TraySprite.name.Substring(4, TraySprite.name.Length-4) == "BuyTray")
		{
			if(TraySprite.name[0] == 'U')
			{			
				// Affordability is checked again here, because resources may have changed since
				// the slot was clicked.
				if(BridgeMng.CurrentUnitItemProductList[Index].Product.GoldPrice > XmlSaveLoad.Game_Data.Gold || BridgeMng.CurrentUnitItemProductList[Index].Product.ParticlePrice > XmlSaveLoad.Game_Data.Particles)
				{
					Obj.GetComponent<UISprite>().color = Color.gray;
					Obj.GetComponent<TweenColor>().from = Color.gray;
					return;
				}
				XmlSaveLoad.Game_Data.Gold -= BridgeMng.CurrentUnitItemProductList[Index].Product.GoldPrice;
				XmlSaveLoad.Game_Data.Particles -= BridgeMng.CurrentUnitItemProductList[Index].Product.ParticlePrice;
				Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = string.Empty;			
			
				// The product object itself is added to the inventory, and its entry is then
				// removed from the station's list.
				XmlSaveLoad.Game_Data.Inventory.Add(BridgeMng.CurrentUnitItemProductList[Index].Product);
				
				if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue[Random.Range(0, 2)];
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue_Eng[Random.Range(0, 2)];
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue_Dch[Random.Range(0, 2)];
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue_Rus[Random.Range(0, 2)];
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue_Ukr[Random.Range(0, 2)];

				// The same index is removed from both the manager's current list and the saved
				// list, so the two must stay in the same order for the right item to be dropped.
				BridgeMng.CurrentUnitItemProductList.RemoveAt(Index);
				XmlSaveLoad.Game_Data.SpaceUnitItemProductList.RemoveAt(Index);

				StoreSlot.GetComponent<UISprite>().color = Color.gray;
				StoreSlot = null;
				// The list is rebuilt after StoreSlot is cleared, so no stale slot stays selected
				// on the new list.
				BridgeMng.StoreList(1);

				// Achievement calls are made only when a platform manager instance exists.
				if(Platform_Manager.PM != null)
				{
					Platform_Manager.PM.Platform_ReportAchievement("YOUR_ACHIEVEMENT_ID_1");
					Platform_Manager.PM.Platform_IncrementAchievement("YOUR_ACHIEVEMENT_ID_2");
				}
			}
			else if(TraySprite.name[0] == 'S')
			{			
				if(BridgeMng.CurrentShipItemProductList[Index].ShipProduct.BuyGoldPrice > XmlSaveLoad.Game_Data.Gold || BridgeMng.CurrentShipItemProductList[Index].ShipProduct.BuyParticlePrice > XmlSaveLoad.Game_Data.Particles)
				{
					Obj.GetComponent<UISprite>().color = Color.gray;
					Obj.GetComponent<TweenColor>().from = Color.gray;
					return;
				}
				XmlSaveLoad.Game_Data.Gold -= BridgeMng.CurrentShipItemProductList[Index].ShipProduct.BuyGoldPrice;
				XmlSaveLoad.Game_Data.Particles -= BridgeMng.CurrentShipItemProductList[Index].ShipProduct.BuyParticlePrice;
				Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = string.Empty;		

				XmlSaveLoad.Game_Data.ShipItemInventory.Add(BridgeMng.CurrentShipItemProductList[Index].ShipProduct);								

				if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue[Random.Range(0, 2)];
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue_Eng[Random.Range(0, 2)];
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue_Dch[Random.Range(0, 2)];
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue_Rus[Random.Range(0, 2)];
				else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					Store_UI.transform.FindChild("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.StoreBuyDialogue_Ukr[Random.Range(0, 2)];

				BridgeMng.CurrentShipItemProductList.RemoveAt(Index);
				XmlSaveLoad.Game_Data.SpaceShipItemProductList.RemoveAt(Index);

				StoreSlot.GetComponent<UISprite>().color = Color.gray;
				StoreSlot = null;
				BridgeMng.StoreList(2);

				if(Platform_Manager.PM != null)
				{
					Platform_Manager.PM.Platform_ReportAchievement("YOUR_ACHIEVEMENT_ID_1");
					Platform_Manager.PM.Platform_IncrementAchievement("YOUR_ACHIEVEMENT_ID_2");
				}
			}		
		}
		else if(TraySprite.name.Substring(4, TraySprite.name.Length-4) == "SellTray")
		{
			if(TraySprite.name[0] == 'U')
			{
				// Sale proceeds are credited from the item's sell prices before the item is
				// removed from the inventory at that index.
				XmlSaveLoad.Game_Data.Gold += XmlSaveLoad.Game_Data.Inventory[Index].SellGoldPrice;
				XmlSaveLoad.Game_Data.Particles += XmlSaveLoad.Game_Data.Inventory[Index].SellParticlePrice;
				Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = string.Empty;
			
				XmlSaveLoad.Game_Data.Inventory.RemoveAt(Index);
				
				StoreSlot.GetComponent<UISprite>().color = Color.gray;
				StoreSlot = null;
				BridgeMng.StoreList(3);
			}
			else if(TraySprite.name[0] == 'S')
			{
				XmlSaveLoad.Game_Data.Gold += XmlSaveLoad.Game_Data.ShipItemInventory[Index].SellGoldPrice;
				XmlSaveLoad.Game_Data.Particles += XmlSaveLoad.Game_Data.ShipItemInventory[Index].SellParticlePrice;
				Store_UI.transform.FindChild("GoldFrame/Label").GetComponent<UILabel>().text = Store_UI.transform.FindChild("ParticleFrame/Label").GetComponent<UILabel>().text = string.Empty;
			
				XmlSaveLoad.Game_Data.ShipItemInventory.RemoveAt(Index);
				
				StoreSlot.GetComponent<UISprite>().color = Color.gray;
				StoreSlot = null;
				BridgeMng.StoreList(4);
			}
		}	

		// The resource display is refreshed after every completed buy or sell; early returns skip
		// it because nothing changed.
		BridgeMng.GoldParticleRefresh();
	}

	/// <summary>
	/// Starts a research for the selected unit. The skill slot is the two-digit number at the start
	/// of CurrentResearchSlot's name minus one, so a name starting with "03" selects
	/// UnitSkillList[2].
	/// </summary>
	void UnitResearchConfirm(GameObject Obj)
	{
		int SlotNum = int.Parse(CurrentResearchSlot.name.Substring(0,2))-1;

		// The request is refused when gold or particles are short, the research is already running
		// or already complete, or three researches are already in progress.
		if(XmlSaveLoad.Game_Data.Gold < XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList[SlotNum].RequireGold || 
			XmlSaveLoad.Game_Data.Particles < XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList[SlotNum].RequireParticle ||
			XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList[SlotNum].ResearchCheck || 
			XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList[SlotNum].ResearchCompleteCheck ||
			XmlSaveLoad.Game_Data.CurrentResearchingList.Count >= 3)
		{		
			Obj.GetComponent<UISprite>().color = Color.gray;
			NGUITools.PlaySound(BridgeMng.ResourcesEmpty, XmlSaveLoad.Status_Data.EffectSoundVolume);	
			return;
		}
		// Plays the purchase sound, then takes the required gold and particles.
		NGUITools.PlaySound(BridgeMng.ResourcesPurchase, XmlSaveLoad.Status_Data.EffectSoundVolume);	

		XmlSaveLoad.Game_Data.Gold -= XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList[SlotNum].RequireGold;
		XmlSaveLoad.Game_Data.Particles -= XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList[SlotNum].RequireParticle;
		
		ResearchInfo TempInfo = XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList[SlotNum];
		// Marks the skill as researching so it cannot be started twice; it is written back into
		// the list the same way as the health changes above.
		TempInfo.ResearchCheck = true;
		XmlSaveLoad.Game_Data.UnitInfo[CurrentSlotNum].UnitSkillList[SlotNum] = TempInfo;
		
		// The queued entry stores the research name for the current language, along with the warp
		// count needed and the unit and skill slot numbers.
		if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
			XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(TempInfo.ResearchIndex, TempInfo.ResearchName, TempInfo.RequireWarpCount, CurrentSlotNum, SlotNum));
		else if(XmlSaveLoad.Status_Data.GameLanguage == "Eng")
			XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(TempInfo.ResearchIndex, TempInfo.ResearchName_Eng, TempInfo.RequireWarpCount, CurrentSlotNum, SlotNum));
		else if(XmlSaveLoad.Status_Data.GameLanguage == "Dch")
			XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(TempInfo.ResearchIndex, TempInfo.ResearchName_Dch, TempInfo.RequireWarpCount, CurrentSlotNum, SlotNum));
		else if(XmlSaveLoad.Status_Data.GameLanguage == "Rus")
			XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(TempInfo.ResearchIndex, TempInfo.ResearchName_Rus, TempInfo.RequireWarpCount, CurrentSlotNum, SlotNum));
		else if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
			XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(TempInfo.ResearchIndex, TempInfo.ResearchName_Ukr, TempInfo.RequireWarpCount, CurrentSlotNum, SlotNum));
		
		// The new entry is last in the list, so Count-1 (for example 0 gives "Researching_00")
		// selects the top-bar slot whose color, icon and remaining warp count are set.
		BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + (XmlSaveLoad.Game_Data.CurrentResearchingList.Count-1).ToString("00")).GetComponent<UISprite>().color = GreenColor;
		BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + (XmlSaveLoad.Game_Data.CurrentResearchingList.Count-1).ToString("00") + "/ResearchIcon").GetComponent<UISprite>().spriteName = TempInfo.ResearchIndex;
		BridgeBasic_UI.transform.FindChild("TopLine/Researching_" + (XmlSaveLoad.Game_Data.CurrentResearchingList.Count-1).ToString("00") + "/DRemainWarpLabel").GetComponent<UILabel>().text = TempInfo.RequireWarpCount.ToString();		
		
		BridgeMng.GoldParticleRefresh();
		// Calls the training icon handler again for the same slot so the research panel shows the
		// new state.
		TraningIconClick(CurrentResearchSlot.gameObject);
	}
}
