/*
 * Runs the space-station lounge purchase and the service-center repair screen of the bridge UI. A
 * lounge purchase checks gold and particles against the selected product, adds the ship or unit to
 * the saved game data, deducts both prices, then removes the product and redraws the twelve lounge
 * slots. In the service center, a slot click records which ship or unit is selected and zeroes the
 * pending repair amount. Plus and Minus clicks then move that amount in steps of a tenth of max
 * health, and ServiceFrameReset redraws health, partial and full-repair costs and button colours.
 * Ship and unit selection exclude each other: while one index is set, the other is -1.
 */
using UnityEngine;

public partial class Bridge_ButtonManager : MonoBehaviour {
	
	/// <summary>
	/// Buys the product at CurrentSelectLoungeSlotNum, so that index must point into
	/// CurrentLoungeProductList. A ProductIndex of exactly five characters is treated as a ship and
	/// any other length as a unit; the same rule picks the slot image when the list is redrawn
	/// below.
	/// </summary>
	private void SpaceStationLoungeButtonClick(){
		
		//유닛인지 쉽인지 체크
		if(BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductIndex.Length == 5){
			//Ship
			if(XmlSaveLoad.Game_Data.Gold >= BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductShip.GoldPrice && XmlSaveLoad.Game_Data.Particles >= BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductShip.ParticlePrice){
				// Both prices were checked together before anything changes, so a purchase is all
				// or nothing. This branch clears ConvertCheck_Fleet; the unit branch clears
				// ConvertCheck_Company instead.
				XmlSaveLoad.Game_Data.ShipInfo.Add (BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductShip);
				XmlSaveLoad.Game_Data.Gold -= BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductShip.GoldPrice;
				XmlSaveLoad.Game_Data.Particles -= BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductShip.ParticlePrice;
				BridgeMng.ConvertCheck_Fleet = false;
			}
			else{
				// If either resource falls short, the resource-empty panel is shown and the method
				// returns at once: the product stays listed, the selection index is kept and no
				// money is taken.
				transform.FindChild ("Root UI 99 ResourceEmpty").gameObject.SetActive(true);
				return;
			}
		}
		else{
			//Unit
			if(XmlSaveLoad.Game_Data.Gold >= BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductUnit.GoldPrice && XmlSaveLoad.Game_Data.Particles >= BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductUnit.ParticlePrice){
				// Mirrors the ship branch, adding to UnitInfo with the unit's own prices.
				XmlSaveLoad.Game_Data.UnitInfo.Add (BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductUnit);
				XmlSaveLoad.Game_Data.Gold -= BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductUnit.GoldPrice;
				XmlSaveLoad.Game_Data.Particles -= BridgeMng.CurrentLoungeProductList[CurrentSelectLoungeSlotNum].ProductUnit.ParticlePrice;
				BridgeMng.ConvertCheck_Company = false;
			}
			else{
				transform.FindChild ("Root UI 99 ResourceEmpty").gameObject.SetActive(true);
				return;
			}
		}
		
		// Current_StationButton must be non-null here, or GetComponent throws before the list is
		// refreshed.
		Current_StationButton.GetComponent<UISprite>().color = Color.black;
		
		
		//리스트 초기화
		for(int i = 0; i < Lounge_UI.transform.childCount; i++){
			// Removes every Lounge_UI child whose name starts with '1' or '2' and keeps all the
			// others. Unity's Destroy takes effect at the end of the frame, so childCount and the
			// child indices stay stable while this loop runs.
			if(Lounge_UI.transform.GetChild(i).name[0] == '1' || Lounge_UI.transform.GetChild(i).name[0] == '2'){
				Destroy(Lounge_UI.transform.GetChild(i).gameObject);
			}
		}
		
		// Each language is tested separately, and Random.Range with integer bounds excludes the
		// upper one, so index 0 or 1 is picked. An unmatched language leaves the label text as it
		// was.
		if(XmlSaveLoad.Status_Data.GameLanguage == "Kor"){
			Lounge_UI.transform.FindChild ("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.LoungeBuyDialogue[Random.Range(0,2)];
			
		}
		if(XmlSaveLoad.Status_Data.GameLanguage == "Eng"){
			Lounge_UI.transform.FindChild ("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.LoungeBuyDialogue_Eng[Random.Range(0,2)];
		}
		if(XmlSaveLoad.Status_Data.GameLanguage == "Dch"){
			Lounge_UI.transform.FindChild ("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.LoungeBuyDialogue_Dch[Random.Range(0,2)];
		}
		if(XmlSaveLoad.Status_Data.GameLanguage == "Rus"){
			Lounge_UI.transform.FindChild ("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.LoungeBuyDialogue_Rus[Random.Range(0,2)];
		}
		if(XmlSaveLoad.Status_Data.GameLanguage == "Ukr"){
			Lounge_UI.transform.FindChild ("Frame/DLabel").GetComponent<UILabel>().text = BridgeMng.CurrentStation.LoungeBuyDialogue_Ukr[Random.Range(0,2)];
		}
		
		//정보 제거후, 해당 리스트만 새로고침
		BridgeMng.CurrentLoungeProductList.RemoveAt(CurrentSelectLoungeSlotNum);
		
		// After RemoveAt the later products shift down one place, so the old index would now point
		// at the next product. -1 marks that nothing is selected.
		CurrentSelectLoungeSlotNum = -1;
		
		// Redraws the fixed slots "0" to "11" under Scroll View: slot i shows product i if it
		// exists and is hidden otherwise. With five products left, slots 0–4 are shown and 5–11
		// are hidden. Products past the twelfth get no slot.
		for(int i = 0; i < 12; i++){
			if(i < BridgeMng.CurrentLoungeProductList.Count){
				
				if(BridgeMng.CurrentLoungeProductList[i].ProductIndex.Length == 5){
					//쉽
					Lounge_UI.transform.FindChild ("Scroll View/"+i+"/ShipImage").GetComponent<UISprite>().spriteName = BridgeMng.CurrentLoungeProductList[i].ProductIndex;
					Lounge_UI.transform.FindChild ("Scroll View/"+i+"/ShipImage").gameObject.SetActive(true);
					Lounge_UI.transform.FindChild ("Scroll View/"+i+"/UnitImage").gameObject.SetActive(false);
				}
				else{
					//유닛
					Lounge_UI.transform.FindChild ("Scroll View/"+i+"/UnitImage").GetComponent<UISprite>().spriteName = BridgeMng.CurrentLoungeProductList[i].ProductIndex;
					Lounge_UI.transform.FindChild ("Scroll View/"+i+"/UnitImage").gameObject.SetActive(true);
					Lounge_UI.transform.FindChild ("Scroll View/"+i+"/ShipImage").gameObject.SetActive(false);
				}
				
				// The slot parent is activated only after its images are set, so it appears
				// already showing the right picture.
				Lounge_UI.transform.FindChild ("Scroll View/"+i).gameObject.SetActive(true);
			}
			else{
				Lounge_UI.transform.FindChild ("Scroll View/"+i+"/ShipImage").gameObject.SetActive(false);
				Lounge_UI.transform.FindChild ("Scroll View/"+i+"/UnitImage").gameObject.SetActive(false);
				Lounge_UI.transform.FindChild ("Scroll View/"+i).gameObject.SetActive(false);
			}
		}
		
		
		// The stat panel is hidden now that no product is selected.
		Lounge_UI.transform.FindChild("StatFrame").gameObject.SetActive(false);
		
		// Updates the on-screen gold and particle totals after the deduction.
		BridgeMng.GoldParticleRefresh();
	}
	
	/// <summary>
	/// Blanks both cost rows, hides the health panel, clears both selection indices and returns the
	/// highlighted slot to white. RecoveryHealthAmount is left as it is; the next slot click sets
	/// it back to 0.
	/// </summary>
	public void SpaceStationServiceReset(){
		//정비 창 초기화...
		
		UILabel GoldL = ServiceCenter_UI.transform.FindChild("GoldFrame/DisLabel").GetComponent<UILabel>();
		string NullL = string.Empty;
		ServiceCenter_UI.transform.FindChild("ParticleFrame/DisLabel").GetComponent<UILabel>().text = NullL;
		GoldL.text = NullL;
		
		GoldL = ServiceCenter_UI.transform.FindChild("GoldFrameforPerfect/DisLabel").GetComponent<UILabel>();
		NullL = string.Empty;
		ServiceCenter_UI.transform.FindChild("ParticleFrameforPerfect/DisLabel").GetComponent<UILabel>().text = NullL;
		GoldL.text = NullL;
		
		ServiceCenter_UI.transform.FindChild("Health").gameObject.SetActive(false);
		
		// With both indices at -1, the Plus and Minus branches skip their slot-specific work until
		// a new slot is chosen.
		CurrentSelectServiceShipSlotNum = CurrentSelectServiceUnitSlotNum = -1;
		// Reset can run before any slot has been clicked, so the button may still be null.
		if(Current_StationButton != null){
			Current_StationButton.GetComponent<UISprite>().color = Color.white;
		}
		Current_StationButton = null;
	}

	/// <summary>
	/// Obj is the clicked Plus or Minus button. Each step is a tenth of the selected max health,
	/// rounded. The ship selection is checked before the unit selection.
	/// </summary>
	private void ServicePercentClick(GameObject Obj){
		int Temp = 0;
		if(Obj.name == "Plus"){
			if(CurrentSelectServiceShipSlotNum != -1){
				//쉽
				if(XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipCurrentHealth + RecoveryHealthAmount > XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipMaxHealth){
					RecoveryHealthAmount = XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipMaxHealth - XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipCurrentHealth;
					return;
				}
				
				// Step example: max 250 gives 25. With current 200 and pending 40, the sum
				// 200+40+25 = 265 passes 250, so the step becomes 250−240 = 10 and pending ends at
				// 50. When pending already fills health exactly, the step works out to 0.
				Temp = Mathf.RoundToInt(XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipMaxHealth * 0.1f);
				if(XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipCurrentHealth + RecoveryHealthAmount + Temp > XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipMaxHealth){
					Temp = XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipMaxHealth - (XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipCurrentHealth + RecoveryHealthAmount);
				}
				RecoveryHealthAmount += Temp;
				
				// Redraws the labels and costs for the new pending amount.
				ServiceFrameReset(true, CurrentSelectServiceShipSlotNum);
			}
			else if(CurrentSelectServiceUnitSlotNum != -1){
				//유닛
				if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitCurrentHealth + RecoveryHealthAmount > XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitMaxHealth){
					RecoveryHealthAmount = XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitMaxHealth - XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitCurrentHealth;
					return;
				}
				
				// Same stepping and capping as the ship branch, using unit health.
				Temp = Mathf.RoundToInt(XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitMaxHealth * 0.1f);
				if(XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitCurrentHealth + RecoveryHealthAmount + Temp > XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitMaxHealth){
					Temp = XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitMaxHealth - (XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitCurrentHealth + RecoveryHealthAmount);
				}
				
				RecoveryHealthAmount += Temp;
				ServiceFrameReset(false, CurrentSelectServiceUnitSlotNum);
			}
		}
		else if(Obj.name == "Minus"){
			// A pending amount of zero or less is set to 0, and nothing is redrawn.
			if(RecoveryHealthAmount <= 0){
				RecoveryHealthAmount = 0;
				return;
			}
			
			if(CurrentSelectServiceShipSlotNum != -1){
				//쉽
				Temp = Mathf.RoundToInt(XmlSaveLoad.Game_Data.ShipInfo[CurrentSelectServiceShipSlotNum].ShipMaxHealth * 0.1f);
				if(RecoveryHealthAmount - Temp < 0){
					Temp = RecoveryHealthAmount;
				}
				
				RecoveryHealthAmount -= Temp;
				
				ServiceFrameReset(true, CurrentSelectServiceShipSlotNum);
			}
			else if(CurrentSelectServiceUnitSlotNum != -1){
				//유닛
				Temp = Mathf.RoundToInt(XmlSaveLoad.Game_Data.UnitInfo[CurrentSelectServiceUnitSlotNum].UnitMaxHealth * 0.1f);
				if(RecoveryHealthAmount - Temp < 0){
					Temp = RecoveryHealthAmount;
				}
				RecoveryHealthAmount -= Temp;
				
				ServiceFrameReset(false, CurrentSelectServiceUnitSlotNum);
			}
		}
	}
	
	/// <summary>
	/// Slotnum indexes ShipInfo when ShipCheck is true and UnitInfo otherwise. The method sets the
	/// Percent field and fills two cost rows: the pending repair (RecoveryHealthAmount × station
	/// factor) and a full repair (missing health × factor). Each button is grey when unaffordable
	/// and green otherwise.
	/// </summary>
	private void ServiceFrameReset(bool ShipCheck, int Slotnum){
		int Gold;
		int Particle;
		if(ShipCheck){
			//쉽
			Percent = Mathf.RoundToInt((XmlSaveLoad.Game_Data.ShipInfo[Slotnum].ShipCurrentHealth + RecoveryHealthAmount) / (float)XmlSaveLoad.Game_Data.ShipInfo[Slotnum].ShipMaxHealth * 100);
			
			// The float cast avoids integer division. For current 120, pending 30 and max 200:
			// 150/200×100 = 75, shown as "75%" and "150 / 200".
			ServiceCenter_UI.transform.FindChild("Health/PercentLabel").GetComponent<UILabel>().text = Percent + "%";
			ServiceCenter_UI.transform.FindChild("Health/HealthLabel").GetComponent<UILabel>().text = (XmlSaveLoad.Game_Data.ShipInfo[Slotnum].ShipCurrentHealth + RecoveryHealthAmount) + " / " + XmlSaveLoad.Game_Data.ShipInfo[Slotnum].ShipMaxHealth;
			
			
			// The partial cost uses only the pending amount, with each factor's product rounded to
			// the nearest integer.
			Gold = Mathf.RoundToInt(RecoveryHealthAmount * BridgeMng.CurrentStation.DefaultShipServiceGoldFactor);
			Particle = Mathf.RoundToInt(RecoveryHealthAmount * BridgeMng.CurrentStation.DefaultShipServiceParticleFactor);
			
			// With nothing pending, both labels read "0" and the repair button is grey whatever
			// the player holds.
			if(RecoveryHealthAmount != 0){
				ServiceCenter_UI.transform.FindChild("GoldFrame/DisLabel").GetComponent<UILabel>().text = Gold.ToString("n0");
				ServiceCenter_UI.transform.FindChild("ParticleFrame/DisLabel").GetComponent<UILabel>().text = Particle.ToString("n0");
				
				// The button is grey if either gold or particles is short.
				if(XmlSaveLoad.Game_Data.Gold < Gold || XmlSaveLoad.Game_Data.Particles < Particle){
					UISprite Data = ServiceCenter_UI.transform.FindChild("Button").GetComponent<UISprite>();
					// The chained assignment gives the sprite and its TweenColor start the same
					// colour, so the tween begins from the shown state.
					ServiceCenter_UI.transform.FindChild("Button").GetComponent<TweenColor>().from = Data.color = Color.gray;
				}
				else{
					UISprite Data = ServiceCenter_UI.transform.FindChild("Button").GetComponent<UISprite>();
					ServiceCenter_UI.transform.FindChild("Button").GetComponent<TweenColor>().from = Data.color = GreenColor;
				}
			}
			else{
				UILabel GoldL = ServiceCenter_UI.transform.FindChild("GoldFrame/DisLabel").GetComponent<UILabel>();
				string NullL = "0";
				ServiceCenter_UI.transform.FindChild("ParticleFrame/DisLabel").GetComponent<UILabel>().text = NullL;
				GoldL.text = NullL;
		
				UISprite Data = ServiceCenter_UI.transform.FindChild("Button").GetComponent<UISprite>();
				ServiceCenter_UI.transform.FindChild("Button").GetComponent<TweenColor>().from = Data.color = Color.gray;
			}
			
			// The full-repair cost ignores the pending amount. For max 200, current 120 and a gold
			// factor of 2, it is 80 × 2 = 160.
			Gold = Mathf.RoundToInt((XmlSaveLoad.Game_Data.ShipInfo[Slotnum].ShipMaxHealth - XmlSaveLoad.Game_Data.ShipInfo[Slotnum].ShipCurrentHealth) * BridgeMng.CurrentStation.DefaultShipServiceGoldFactor);
			Particle = Mathf.RoundToInt((XmlSaveLoad.Game_Data.ShipInfo[Slotnum].ShipMaxHealth - XmlSaveLoad.Game_Data.ShipInfo[Slotnum].ShipCurrentHealth) * BridgeMng.CurrentStation.DefaultShipServiceParticleFactor);
			
			ServiceCenter_UI.transform.FindChild("GoldFrameforPerfect/DisLabel").GetComponent<UILabel>().text = Gold.ToString("n0");
			ServiceCenter_UI.transform.FindChild("ParticleFrameforPerfect/DisLabel").GetComponent<UILabel>().text = Particle.ToString("n0");
			
			// The full-repair button is coloured separately from the partial one; a full-repair
			// cost of zero counts as affordable.
			if(XmlSaveLoad.Game_Data.Gold < Gold || XmlSaveLoad.Game_Data.Particles < Particle){
				UISprite Data = ServiceCenter_UI.transform.FindChild("PerfectButton").GetComponent<UISprite>();
				ServiceCenter_UI.transform.FindChild("PerfectButton").GetComponent<TweenColor>().from = Data.color = Color.gray;
			}
			else{
				UISprite Data = ServiceCenter_UI.transform.FindChild("PerfectButton").GetComponent<UISprite>();
				ServiceCenter_UI.transform.FindChild("PerfectButton").GetComponent<TweenColor>().from = Data.color = GreenColor;
			}
		}
		else{
			//유닛
			Percent = Mathf.RoundToInt((XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitCurrentHealth + RecoveryHealthAmount) / (float)XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitMaxHealth * 100);
			
			ServiceCenter_UI.transform.FindChild("Health/PercentLabel").GetComponent<UILabel>().text = Percent + "%";
			ServiceCenter_UI.transform.FindChild("Health/HealthLabel").GetComponent<UILabel>().text = (XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitCurrentHealth + RecoveryHealthAmount) + " / " + XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitMaxHealth;
			
			// Unit costs use the station's unit factors rather than the ship factors.
			Gold = Mathf.RoundToInt(RecoveryHealthAmount * BridgeMng.CurrentStation.DefaultUnitServiceGoldFactor);
			Particle = Mathf.RoundToInt(RecoveryHealthAmount * BridgeMng.CurrentStation.DefaultUnitServiceParticleFactor);
			
			// If the unit's second skill entry has one of the two listed research indices and is
			// complete, both costs drop by Effect[1] percent. For example, 200 gold with Effect[1]
			// = 20 becomes 200 × 80 × 0.01 = 160. UnitSkillList needs at least two entries.
			if(XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitSkillList[1].ResearchIndex == "1010402" || XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitSkillList[1].ResearchIndex == "1010502" ){
				ResearchInfo Temp = XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitSkillList[1];
				if(Temp.ResearchCompleteCheck){
					Gold = Mathf.RoundToInt(Gold * (100 - Temp.Effect[1]) * 0.01f);
					Particle = Mathf.RoundToInt(Particle * (100 - Temp.Effect[1]) * 0.01f);
				}
			}
			
			// Same zero-pending and affordability handling as the ship branch, applied to the
			// discounted costs.
			if(RecoveryHealthAmount != 0){
				ServiceCenter_UI.transform.FindChild("GoldFrame/DisLabel").GetComponent<UILabel>().text = Gold.ToString("n0");
				ServiceCenter_UI.transform.FindChild("ParticleFrame/DisLabel").GetComponent<UILabel>().text = Particle.ToString("n0");
				
				if(XmlSaveLoad.Game_Data.Gold < Gold || XmlSaveLoad.Game_Data.Particles < Particle){
					UISprite Data = ServiceCenter_UI.transform.FindChild("Button").GetComponent<UISprite>();
					ServiceCenter_UI.transform.FindChild("Button").GetComponent<TweenColor>().from = Data.color = Color.gray;
				}
				else{
					UISprite Data = ServiceCenter_UI.transform.FindChild("Button").GetComponent<UISprite>();
					ServiceCenter_UI.transform.FindChild("Button").GetComponent<TweenColor>().from = Data.color = GreenColor;
				}
			}
			else{
				UILabel GoldL = ServiceCenter_UI.transform.FindChild("GoldFrame/DisLabel").GetComponent<UILabel>();
				string NullL = "0";
				ServiceCenter_UI.transform.FindChild("ParticleFrame/DisLabel").GetComponent<UILabel>().text = NullL;
				GoldL.text = NullL;
				
				UISprite Data = ServiceCenter_UI.transform.FindChild("Button").GetComponent<UISprite>();
				ServiceCenter_UI.transform.FindChild("Button").GetComponent<TweenColor>().from = Data.color = Color.gray;
			}
			
			// The full-repair cost for a unit gets the same research discount as the partial cost.
			Gold = Mathf.RoundToInt((XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitMaxHealth - XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitCurrentHealth) * BridgeMng.CurrentStation.DefaultUnitServiceGoldFactor);
			Particle = Mathf.RoundToInt((XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitMaxHealth - XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitCurrentHealth) * BridgeMng.CurrentStation.DefaultUnitServiceParticleFactor);
			
			if(XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitSkillList[1].ResearchIndex == "1010402" || XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitSkillList[1].ResearchIndex == "1010502" ){
				ResearchInfo Temp = XmlSaveLoad.Game_Data.UnitInfo[Slotnum].UnitSkillList[1];
				if(Temp.ResearchCompleteCheck){
					Gold = Mathf.RoundToInt(Gold * (100 - Temp.Effect[1]) * 0.01f);
					Particle = Mathf.RoundToInt(Particle * (100 - Temp.Effect[1]) * 0.01f);
				}
			}
			
			ServiceCenter_UI.transform.FindChild("GoldFrameforPerfect/DisLabel").GetComponent<UILabel>().text = Gold.ToString("n0");
			ServiceCenter_UI.transform.FindChild("ParticleFrameforPerfect/DisLabel").GetComponent<UILabel>().text = Particle.ToString("n0");
			
			if(XmlSaveLoad.Game_Data.Gold < Gold || XmlSaveLoad.Game_Data.Particles < Particle){
				UISprite Data = ServiceCenter_UI.transform.FindChild("PerfectButton").GetComponent<UISprite>();
				ServiceCenter_UI.transform.FindChild("PerfectButton").GetComponent<TweenColor>().from = Data.color = Color.gray;
			}
			else{
				UISprite Data = ServiceCenter_UI.transform.FindChild("PerfectButton").GetComponent<UISprite>();
				ServiceCenter_UI.transform.FindChild("PerfectButton").GetComponent<TweenColor>().from = Data.color = GreenColor;
			}
		}
		
		// The health panel is shown only after all its labels and buttons are set.
		ServiceCenter_UI.transform.FindChild("Health").gameObject.SetActive(true);
	}

	/// <summary>
	/// The slot name is a kind letter followed by digits, so "S3" gives slot 3. Substring(1,
	/// Length−1) takes everything after the first character, and int.Parse throws if that is not an
	/// integer.
	/// </summary>
	private void SpaceStationServiceSlotClick(GameObject Obj){
		int Slotnum = int.Parse(Obj.name.Substring(1, Obj.name.Length-1).ToString());
		
		// The previous highlight is cleared before the new slot turns green, so only one slot is
		// highlighted.
		if(Current_StationButton != null){
			Current_StationButton.GetComponent<UISprite>().color = Color.white;
		}
		Current_StationButton = Obj;
		Current_StationButton.GetComponent<UISprite>().color = GreenColor;
		
		// Choosing a slot zeroes the pending repair and clears the other kind's index. A name
		// starting with any other letter still gets the highlight, but the selection is unchanged
		// and nothing is redrawn.
		if(Obj.name[0] == 'S'){
			CurrentSelectServiceShipSlotNum = Slotnum;
			CurrentSelectServiceUnitSlotNum = -1;
			RecoveryHealthAmount = 0;
			ServiceFrameReset(true, Slotnum);
		}
		else if(Obj.name[0] == 'U'){
			CurrentSelectServiceUnitSlotNum = Slotnum;
			CurrentSelectServiceShipSlotNum = -1;
			RecoveryHealthAmount = 0;
			ServiceFrameReset(false, Slotnum);
		}
	}
}
