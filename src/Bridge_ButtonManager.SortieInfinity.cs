/*
 * Handles bridge-screen button callbacks for ship research, reward and notice popups, final ship
 * and unit picks, and the infinity-mode setup, all reading and writing the shared save data in
 * XmlSaveLoad.Game_Data and XmlSaveLoad.Status_Data. The pick handlers keep the FinalShip and
 * FinalUnit arrays, where -1 marks an empty slot and any other value is an index into ShipInfo or
 * UnitInfo. The infinity flow runs in order: research bought with InfinityCost, then
 * InfinityResearchEnd opens unit selection, InfinityUnitSelectEnd opens ship selection, and
 * InfinityShipSelectEnd prunes and renumbers the lists before BridgeMng.InfinitySettingEnd. The
 * text helpers turn placeholder markers in the localized descriptions into line breaks and live
 * numbers.
 */
using UnityEngine;
using System.Xml;
using System.Text;

public partial class Bridge_ButtonManager : MonoBehaviour
{
	/// <summary>
	/// Starts research on the slot held in CurrentResearchSlot for the ship at CurrentSlotNum. It
	/// pays the gold and particle cost, queues a Researching entry and fills the matching TopLine
	/// indicator.
	/// </summary>
	void ShipResearchConfirm(GameObject Obj)
	{
		// The slot name begins with a two-digit, one-based number, so a name starting "03" gives
		// list index 2.
		int ResearchIndex = int.Parse(CurrentResearchSlot.name.Substring(0,002))-1;
		// Refused when gold or particles are short, when the entry is already being researched or
		// already complete, or when three researches are already running; the button turns gray
		// and the empty-resources sound plays.
		if((XmlSaveLoad.Game_Data.Gold < XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch[ResearchIndex].RequireGold) || (XmlSaveLoad.Game_Data.Particles < XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch[ResearchIndex].RequireParticle) || (XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch[ResearchIndex].ResearchCheck) || (XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch[ResearchIndex].ResearchCompleteCheck) || XmlSaveLoad.Game_Data.CurrentResearchingList.Count >= 3)
		{
			Obj.GetComponent<UISprite>().color = Color.gray;
			NGUITools.PlaySound(BridgeMng.ResourcesEmpty,XmlSaveLoad.Status_Data.EffectSoundVolume);
			return;
		}
		NGUITools.PlaySound(BridgeMng.ResourcesPurchase,XmlSaveLoad.Status_Data.EffectSoundVolume);
		XmlSaveLoad.Game_Data.Gold -= XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch[ResearchIndex].RequireGold;
		XmlSaveLoad.Game_Data.Particles -= XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch[ResearchIndex].RequireParticle;
		// The entry is read, flagged and assigned back, so the flag is stored in the list whether
		// ResearchInfo is a value type or a reference type.
		ResearchInfo _RI = XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch[ResearchIndex];
		_RI.ResearchCheck = true;
		XmlSaveLoad.Game_Data.ShipInfo[CurrentSlotNum].ShipResearch[ResearchIndex] = _RI;
		// Only the display name differs between these branches; it is chosen by GameLanguage,
		// while index, warp count, ship slot and research index are shared.
		if(XmlSaveLoad.Status_Data.GameLanguage=="Kor")
		XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(_RI.ResearchIndex, _RI.ResearchName, _RI.RequireWarpCount,CurrentSlotNum,ResearchIndex));
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Eng")
		XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(_RI.ResearchIndex, _RI.ResearchName_Eng, _RI.RequireWarpCount,CurrentSlotNum,ResearchIndex));
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Dch")
			XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(_RI.ResearchIndex, _RI.ResearchName_Dch, _RI.RequireWarpCount,CurrentSlotNum,ResearchIndex));
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Rus")
			XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(_RI.ResearchIndex, _RI.ResearchName_Rus, _RI.RequireWarpCount,CurrentSlotNum,ResearchIndex));
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Ukr")
			XmlSaveLoad.Game_Data.CurrentResearchingList.Add(new Researching(_RI.ResearchIndex, _RI.ResearchName_Ukr, _RI.RequireWarpCount,CurrentSlotNum,ResearchIndex));
		// The new entry's position picks its indicator, so a third running research uses
		// "TopLine/Researching_02"; it is tinted green and shows the icon and the warps still
		// required.
		BridgeBasic_UI.transform.FindChild("TopLine/Researching_"+(XmlSaveLoad.Game_Data.CurrentResearchingList.Count-1).ToString("00")).GetComponent<UISprite>().color = GreenColor;
		BridgeBasic_UI.transform.FindChild("TopLine/Researching_"+(XmlSaveLoad.Game_Data.CurrentResearchingList.Count-1).ToString("00")+"/ResearchIcon").GetComponent<UISprite>().spriteName = _RI.ResearchIndex;
		BridgeBasic_UI.transform.FindChild("TopLine/Researching_"+(XmlSaveLoad.Game_Data.CurrentResearchingList.Count-1).ToString("00")+"/DRemainWarpLabel").GetComponent<UILabel>().text = _RI.RequireWarpCount.ToString();
		BridgeMng.GoldParticleRefresh();
		// Clicking the slot again redraws its detail view with the new gold, particles and
		// research state.
		UpgradeIconClick(CurrentResearchSlot.gameObject);
	}
	/// <summary>
	/// Shows the reward screen when any reward or ship damage is pending, otherwise just closes the
	/// popup this button sits in.
	/// </summary>
	void RewardConfirmCheck(GameObject Obj)
	{
		// A non-zero amount or a non-empty index list in any one of these fields is enough to open
		// BridgeMng.RewardUI.
		if(XmlSaveLoad.Game_Data.RewardGold!=0||XmlSaveLoad.Game_Data.RewardParticle!=0||XmlSaveLoad.Game_Data.RewardShipIndex.Count!=0||XmlSaveLoad.Game_Data.RewardUnitIndex.Count!=0||XmlSaveLoad.Game_Data.ShipDamage!=0)
		{
			BridgeMng.RewardUI();
		}
		else
		{
			Obj.transform.parent.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Closes the research-complete notice by hiding both the shared ResearchCompleteBG backdrop
	/// and the button's parent popup.
	/// </summary>
	void ResearchCompleteCinfirmCheck(GameObject Obj)
	{
		BridgeBasic_UI.transform.FindChild("ResearchCompleteBG").gameObject.SetActive(false);
		Obj.transform.parent.gameObject.SetActive(false);
	}

	
	/// <summary>
	/// Toggles the ship whose index is the parent object's name in or out of FinalShip, and mirrors
	/// the change on the button, its label and the FinalSlot icon.
	/// </summary>
	void FinalShipChoice(GameObject Button)
	{
		bool _select=false;
		// Counts empty slots first, so a deselect that would leave too few ships chosen can be
		// refused.
		int _check=0;
		int _Number=int.Parse(Button.transform.parent.name);
		for(int i=0;i<XmlSaveLoad.Game_Data.FinalShip.Length;i++)
		{ 
			if(XmlSaveLoad.Game_Data.FinalShip[i]==-1)
		_check++;
		}
		for(int i=0;i<XmlSaveLoad.Game_Data.FinalShip.Length;i++)
		{
			if(XmlSaveLoad.Game_Data.FinalShip[i]==_Number)
			{
				// With two or more empty slots the ship is taken to be the last one chosen, so it
				// stays selected and the button only flashes red.
				if(_check>=2)
				{
					Button.GetComponent<UISprite>().color = Color.red;
					return;
				}
				_select=true;
		Button.transform.parent.transform.FindChild("SelectCheck/Sprite").gameObject.SetActive(false);
		Button.GetComponent<UISprite>().color = new Color(2f/255f,247f/255f,198f/255f);
		Button.transform.parent.transform.FindChild("DSelectLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[16];
		// Clearing to -1 frees the slot, and ConvertString[16] labels the button as unselected
		// again.
		XmlSaveLoad.Game_Data.FinalShip[i]=-1;
		ShipChoice_UI.transform.FindChild("FinalSlot_"+i.ToString("00")+"/ShipIcon").GetComponent<UISprite>().spriteName = string.Empty;
				break;
			}
		}
		// A ship not found in any slot goes into the first empty one; when no slot is empty the
		// loop ends without any change.
		if(!_select)
		{
			for(int i=0;i<XmlSaveLoad.Game_Data.FinalShip.Length;i++)
			{
				if(XmlSaveLoad.Game_Data.FinalShip[i]==-1)
				{
					Button.transform.parent.transform.FindChild("SelectCheck/Sprite").gameObject.SetActive(true);
					Button.GetComponent<UISprite>().color = Color.red;
					Button.transform.parent.transform.FindChild("DSelectLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[17];
					XmlSaveLoad.Game_Data.FinalShip[i]=_Number;
					ShipChoice_UI.transform.FindChild("FinalSlot_"+i.ToString("00")+"/ShipIcon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.ShipInfo[_Number].ShipIndex;
					break;
				}
			}
		}
	}
	/// <summary>
	/// Same toggle as FinalShipChoice, applied to FinalUnit, UnitInfo and UnitChoice_UI.
	/// </summary>
	void FinalUnitChoice(GameObject Button)
	{
		bool _select=false;
		int _check=0;
		int _Number=int.Parse(Button.transform.parent.name);
		for(int i=0;i<XmlSaveLoad.Game_Data.FinalUnit.Length;i++)
		{ 
			if(XmlSaveLoad.Game_Data.FinalUnit[i]==-1)
				_check++;
		}
		for(int i=0;i<XmlSaveLoad.Game_Data.FinalUnit.Length;i++)
		{
			if(XmlSaveLoad.Game_Data.FinalUnit[i]==_Number)
			{
				if(_check>=2)
				{
					Button.GetComponent<UISprite>().color = Color.red;
					return;
				}
				_select=true;
				Button.transform.parent.transform.FindChild("SelectCheck/Sprite").gameObject.SetActive(false);
				Button.GetComponent<UISprite>().color = new Color(2f/255f,247f/255f,198f/255f);
				Button.transform.parent.transform.FindChild("DSelectLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[16];
				XmlSaveLoad.Game_Data.FinalUnit[i]=-1;
				UnitChoice_UI.transform.FindChild("FinalSlot_"+i.ToString("00")+"/UnitIcon").GetComponent<UISprite>().spriteName = string.Empty;
				break;
			}
		}
		if(!_select)
		{
			for(int i=0;i<XmlSaveLoad.Game_Data.FinalUnit.Length;i++)
			{
				if(XmlSaveLoad.Game_Data.FinalUnit[i]==-1)
				{
					Button.transform.parent.transform.FindChild("SelectCheck/Sprite").gameObject.SetActive(true);
					Button.GetComponent<UISprite>().color = Color.red;
					Button.transform.parent.transform.FindChild("DSelectLabel").GetComponent<UILabel>().text = BridgeMng.ConvertString[17];
					XmlSaveLoad.Game_Data.FinalUnit[i]=_Number;
					UnitChoice_UI.transform.FindChild("FinalSlot_"+i.ToString("00")+"/UnitIcon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.UnitInfo[_Number].UnitIndex;
					break;
				}
			}
		}
	}
	/// <summary>
	/// Moves the highlight to the clicked infinity research slot and colors the research button by
	/// whether its cost is affordable.
	/// </summary>
	void InfinityResearchSlotClick(GameObject Obj)
	{
		if(InfinityResearchSlot!=null)
		{
			InfinityResearchSlot.GetComponent<UISprite>().color = Color.white;
		}
		InfinityResearchSlot=Obj;
		InfinityResearchSlot.GetComponent<UISprite>().color = GreenColor;
		// The cost label may hold thousands separators, so commas are removed before parsing;
		// "1,200" becomes 1200.
		int _cost = int.Parse(InfinityResearchSlot.transform.FindChild("CostFrame/DLabel").GetComponent<UILabel>().text.Replace(",",string.Empty));
		if(_cost<=XmlSaveLoad.Status_Data.InfinityCost)
		{
			transform.FindChild("Root UI 80 InfinityResearchUI/ResearchButton").GetComponent<UISprite>().color = GreenColor;
			// Setting the TweenColor start color as well keeps the button's tween from bringing
			// back the previous color.
			transform.FindChild("Root UI 80 InfinityResearchUI/ResearchButton").GetComponent<TweenColor>().from = GreenColor;
		}
		else
		{
			transform.FindChild("Root UI 80 InfinityResearchUI/ResearchButton").GetComponent<UISprite>().color = Color.gray;
			transform.FindChild("Root UI 80 InfinityResearchUI/ResearchButton").GetComponent<TweenColor>().from = Color.gray;
		}
	}
	/// <summary>
	/// Buys one level of the highlighted infinity research. It relies on a slot having been chosen
	/// through InfinityResearchSlotClick first, because InfinityResearchSlot is read here.
	/// </summary>
	void InfinityResearchButtonClick(GameObject Obj)
	{
		int _cost = int.Parse(InfinityResearchSlot.transform.FindChild("CostFrame/DLabel").GetComponent<UILabel>().text.Replace(",",string.Empty));
		if(_cost>XmlSaveLoad.Status_Data.InfinityCost)
		{
			Obj.GetComponent<UISprite>().color = Color.gray;
			return;
		}
		// Re-running the slot click refreshes the highlight and the research button color for the
		// same slot.
		InfinityResearchSlotClick(InfinityResearchSlot);
		// Unlike ship research, the two-digit prefix is used as the index directly, with no minus
		// one.
		int _index = int.Parse(InfinityResearchSlot.name.Substring(0,002));
		XmlSaveLoad.Status_Data.InfinityCost -= _cost;
		// The level is raised before the loop, so the value computed below already reflects the
		// new level.
		XmlSaveLoad.Status_Data.InfinityResearchLevel[_index]+=1;
		TextAsset TE = Resources.Load("XML/Infinity/Infinite_User_Research") as TextAsset;
		XmlDocument _xml = new XmlDocument();
		_xml.LoadXml(TE.text);
		// Research nodes are matched to indexes by their order in the XML, so the nth Research
		// element belongs to level slot n.
		XmlNodeList _nodeList = _xml.GetElementsByTagName("Research");
		int counter = 0;
		foreach(XmlNode _node in _nodeList)
		{
			int _level = XmlSaveLoad.Status_Data.InfinityResearchLevel[counter];
			if(counter==_index)
			{
				if(_index==0)
				{
					// Each value is Default + Increase × (level − 2); with Default 100, Increase
					// 10 and a new level of 3, the result is 110. Indexes 0 and 1 replace Gold and
					// Particles with that value rather than adding to them.
					XmlSaveLoad.Game_Data.Gold = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==1)
				{
					XmlSaveLoad.Game_Data.Particles = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==2)
				{
					XmlSaveLoad.Status_Data.UpgradeUnitHealth = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==3)
				{
					XmlSaveLoad.Status_Data.UpgradeUnitDamage = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==4)
				{
					XmlSaveLoad.Status_Data.UpgradeUnitDodge = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==5)
				{
					XmlSaveLoad.Status_Data.UpgradeUnitCritical = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==6)
				{
					XmlSaveLoad.Status_Data.UpgradeUnitMoveDistance = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==7)
				{
					XmlSaveLoad.Status_Data.UpgradeShipHealth = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==8)
				{
					XmlSaveLoad.Status_Data.UpgradeShipEnergyRecovery = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==9)
				{
					XmlSaveLoad.Status_Data.UpgradeShipCannonDamage = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==10)
				{
					XmlSaveLoad.Status_Data.UpgradeShipMissileDamage = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
				}
				else if(_index==11)
				{
					XmlSaveLoad.Status_Data.UpgradeShipDroneDamage = int.Parse(_node["DefaultValue01"].InnerText)+int.Parse(_node["IncreaseValue01"].InnerText)*(_level-2);
					// Drone research is the only entry that uses the second value pair, which sets
					// the drone time alongside the damage.
					XmlSaveLoad.Status_Data.UpgradeShipDroneTime = int.Parse(_node["DefaultValue02"].InnerText)+int.Parse(_node["IncreaseValue02"].InnerText)*(_level-2);
				}
				break;
			}
			counter++;
		}
		// Redraws the research panel with the new levels and cost, then the gold and particle
		// display.
		BridgeMng.InfinityResearchSetting();
		BridgeMng.GoldParticleRefresh();
	}
	/// <summary>
	/// The first call builds the unit selection screen and sets inficheck; later calls only swap
	/// the research panel for the already built unit panel.
	/// </summary>
	void InfinityResearchEnd()
	{
		if(!inficheck)
		{
			BridgeMng.InfinityUnitSelectSetting();
			inficheck = true;
		}
		else
		{
			transform.FindChild("Root UI 80 InfinityResearchUI").gameObject.SetActive(false);
			transform.FindChild("Root UI 80 InfinityUnitSelectUI").gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Toggles an unlocked infinity unit in FinalUnit, or, if it is locked, buys the unlock with
	/// InfinityCost.
	/// </summary>
	void InfinityUnitSelect(GameObject Obj)
	{
		// The unit index is the first two characters of the parent object's name.
		int _index=int.Parse(Obj.transform.parent.name.Substring(0,2));
		if(XmlSaveLoad.Status_Data.InfinityUnitUnLock[_index])
		{
			int _check=0;
			for (int i = 0; i < XmlSaveLoad.Game_Data.FinalUnit.Length; i++) 
			{
				if (XmlSaveLoad.Game_Data.FinalUnit[i] == -1) 
				{
					_check ++;
				}
				// A unit found in a slot is removed and the method returns, so a deselect is
				// handled in this first loop.
				if (XmlSaveLoad.Game_Data.FinalUnit[i] == _index) 
				{
					XmlSaveLoad.Game_Data.FinalUnit[i] = -1;
					Obj.transform.FindChild ("BRIDGE_BATTLE_BUTTON_SELECT_02").GetComponent<UILabel> ().text = BridgeMng.ConvertString [16];
					BridgeMng.InfinityUnitSelectReset ();
					Obj.transform.parent.parent.parent.FindChild ("FinalSlot_" + i.ToString ("00") + "/UnitIcon").GetComponent<UISprite> ().spriteName = string.Empty;
					Obj.GetComponent<TweenColor> ().from = GreenColor;
					return;
				} else if (i == 2 && _check == 0) {
					return;
				}
			}
			// Only runs when the unit was not already chosen; it takes the first empty slot.
			for (int i = 0; i < XmlSaveLoad.Game_Data.FinalUnit.Length; i++)
				{
					if (XmlSaveLoad.Game_Data.FinalUnit [i] == -1) {
						XmlSaveLoad.Game_Data.FinalUnit [i] = _index;
						Obj.transform.FindChild ("BRIDGE_BATTLE_BUTTON_SELECT_02").GetComponent<UILabel> ().text = BridgeMng.ConvertString [17];
						BridgeMng.InfinityUnitSelectReset ();
						// The FinalSlot objects sit three levels above the button, beside the unit
						// list.
						Obj.transform.parent.parent.parent.FindChild ("FinalSlot_" + i.ToString ("00") + "/UnitIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.UnitInfo [_index].UnitIndex;
						Obj.GetComponent<TweenColor> ().from = Color.red;
						break;
					}
				}
			} else {
					// This label is parsed as it stands, without removing separators, and a cost
					// above InfinityCost leaves the unit locked with no feedback.
					int _cost = int.Parse (Obj.transform.parent.FindChild ("Button/CostIcon/DCostLabel").GetComponent<UILabel> ().text);
					if (_cost <= XmlSaveLoad.Status_Data.InfinityCost) {
						XmlSaveLoad.Status_Data.InfinityCost -= _cost;
						XmlSaveLoad.Status_Data.InfinityUnitUnLock [_index] = true;
						BridgeMng.InfinityUnitSelectReset ();
					}
				}
			}
	/// <summary>
	/// Moves on to infinity ship selection once at least one unit is chosen.
	/// </summary>
	void InfinityUnitSelectEnd(GameObject Obj)
	{
		int _check = 0;
		for (int i=0; i<XmlSaveLoad.Game_Data.FinalUnit.Length; i++) 
		{
			if (XmlSaveLoad.Game_Data.FinalUnit [i] == -1) {
				_check++;
			}
		}
		// All three slots empty means no unit is picked, so the button is grayed and nothing else
		// happens.
		if (_check == 3) {
			Obj.GetComponent<UISprite>().color = Color.gray;
			return;
		}
		// The button must still be green, and the grayed state set above or elsewhere blocks the
		// move on.
		if(Obj.GetComponent<UISprite>().color == GreenColor)
		{
			// Ship data is reset only when the ship list is empty, so the ship screen has entries
			// to show.
			if(XmlSaveLoad.Game_Data.ShipInfo.Count==0)
			{
				XmlSaveLoad.XmlScript.Infinity_ShipDataReset();
			}
			BridgeMng.InfinityShipSelectSetting();
		}
	}
	/// <summary>
	/// Ship counterpart of InfinityUnitSelect: it toggles the ship in FinalShip when unlocked, or
	/// buys the unlock with InfinityCost.
	/// </summary>
	void InfinityShipSelect(GameObject Obj)
	{
		int _index=int.Parse(Obj.transform.parent.name.Substring(0,2));
		if(XmlSaveLoad.Status_Data.InfinityShipUnLock[_index])
		{
			int _check=0;
			for (int i = 0; i < XmlSaveLoad.Game_Data.FinalShip.Length; i++) 
			{
				if (XmlSaveLoad.Game_Data.FinalShip[i] == -1) 
				{
					_check++;
				}
				if(XmlSaveLoad.Game_Data.FinalShip[i] == _index)
				{
					XmlSaveLoad.Game_Data.FinalShip[i] = -1;
					Obj.GetComponent<TweenColor>().from = GreenColor;
					Obj.transform.FindChild("BRIDGE_BATTLE_BUTTON_SELECT_02").GetComponent<UILabel>().text = BridgeMng.ConvertString[16];
					BridgeMng.InfinityShipSelectReset();
					Obj.transform.parent.parent.parent.FindChild("FinalSlot_"+i.ToString("00")+"/ShipIcon").GetComponent<UISprite>().spriteName = string.Empty;
					return;
				}else if(i==2&&_check==0)
				{
					return;
				}
			}
			for(int i=0;i<XmlSaveLoad.Game_Data.FinalShip.Length;i++)
			{
				if(XmlSaveLoad.Game_Data.FinalShip[i] == -1)
				{
					XmlSaveLoad.Game_Data.FinalShip[i] = _index;
					Obj.GetComponent<TweenColor>().from = Color.red;
					Obj.transform.FindChild("BRIDGE_BATTLE_BUTTON_SELECT_02").GetComponent<UILabel>().text = BridgeMng.ConvertString[17];
					BridgeMng.InfinityShipSelectReset();
					Obj.transform.parent.parent.parent.FindChild("FinalSlot_"+i.ToString("00")+"/ShipIcon").GetComponent<UISprite>().spriteName	= XmlSaveLoad.Game_Data.ShipInfo[_index].ShipIndex;
					break;
				}
			}
		}
		else
		{
			int _cost = int.Parse(Obj.transform.parent.FindChild("Button/CostIcon/DCostLabel").GetComponent<UILabel>().text);
			if(_cost <= XmlSaveLoad.Status_Data.InfinityCost)
			{
				XmlSaveLoad.Status_Data.InfinityCost -= _cost;
				XmlSaveLoad.Status_Data.InfinityShipUnLock[_index] = true;
				BridgeMng.InfinityShipSelectReset();
			}
		}
	}
	/// <summary>
	/// Finishes infinity setup: it drops every unit and ship that was not picked, renumbers the
	/// final slots to match the shortened lists and calls BridgeMng.InfinitySettingEnd.
	/// </summary>
	void InfinityShipSelectEnd(GameObject Obj)
	{
		int _check = 0;
		for (int i=0; i<XmlSaveLoad.Game_Data.FinalShip.Length; i++) 
		{
			if (XmlSaveLoad.Game_Data.FinalShip [i] == -1) {
				_check++;
			}
		}
		if (_check == 3) {
			Obj.GetComponent<UISprite>().color = Color.gray;
			return;
		}
		if(Obj.GetComponent<UISprite>().color == GreenColor)
		{
			// Walking from the end lets RemoveAt run without shifting the indexes still to be
			// checked, which FinalUnit values refer to.
			for(int i=XmlSaveLoad.Game_Data.UnitInfo.Count-1;i>=0;i--)
			{
				bool _temp=false;
				for(int j=0;j<3;j++)
				{
					if(XmlSaveLoad.Game_Data.FinalUnit[j]==i)
					{
						_temp = true;
					}
				}
				if(!_temp)
				{
					XmlSaveLoad.Game_Data.UnitInfo.RemoveAt(i);
				}
			}
			// The kept units keep their old relative order, so the slots are renumbered 0..Count-1
			// in list order. Example: FinalUnit {4,1,-1} with six units leaves old units 1 and 4,
			// and FinalUnit becomes {0,1,-1}, with old unit 1 now in slot 0. Slots past Count are
			// emptied (-1).
			for(int i=0;i<3;i++)
			{
				if(i<XmlSaveLoad.Game_Data.UnitInfo.Count)
				{
					XmlSaveLoad.Game_Data.FinalUnit[i]=i;
				}
				else
				{
					XmlSaveLoad.Game_Data.FinalUnit[i]=-1;
				}
			}
			// Same backward pruning for ships, checked against FinalShip before those slots are
			// renumbered below.
			for(int i=XmlSaveLoad.Game_Data.ShipInfo.Count-1;i>=0;i--)
			{
				bool _temp=false;
				for(int j=0;j<3;j++)
				{
						if(XmlSaveLoad.Game_Data.FinalShip[j]==i)
						{
							_temp = true;
						}
				}
				if(!_temp)
				{
					XmlSaveLoad.Game_Data.ShipInfo.RemoveAt(i);
				}
			}
			for(int i=0;i<3;i++)
			{
				if(i<XmlSaveLoad.Game_Data.ShipInfo.Count)
				{
					XmlSaveLoad.Game_Data.FinalShip[i]=i;
				}
				else
				{
					XmlSaveLoad.Game_Data.FinalShip[i]=-1;
				}
			}
			BridgeMng.InfinitySettingEnd();	
		}
	}
	/// <summary>
	/// Closes a unit or ship info panel opened from infinity selection and shows the selection
	/// screen and equipment slots again.
	/// </summary>
	void InfinityInfoBack(GameObject Obj)
	{
		// The parent's name decides the case; any parent other than the unit info panel is treated
		// as the ship info panel.
		if(Obj.transform.parent.name == "Root UI 08 UnitInfoUI")
		{
			for(int i=0;i<transform.FindChild("Root UI 80 InfinityUnitSelectUI").childCount;i++)
			{
				// BottomLine is the only child left as it is; every other child of the selection
				// screen is reactivated.
				if(transform.FindChild("Root UI 80 InfinityUnitSelectUI").GetChild(i).name!="BottomLine")
				{
		transform.FindChild("Root UI 80 InfinityUnitSelectUI").GetChild(i).gameObject.SetActive(true);
				}
			}
			UnitInformation_UI.transform.FindChild("MainWeaponSlot").gameObject.SetActive(true);
			UnitInformation_UI.transform.FindChild("SubWeaponSlot").gameObject.SetActive(true);
			UnitInformation_UI.transform.FindChild("ArmorSlot").gameObject.SetActive(true);
			UnitInformation_UI.transform.FindChild("AccessorySlot").gameObject.SetActive(true);
			UnitInformation_UI.transform.FindChild("SupplySlot").gameObject.SetActive(true);
		}
		else
		{
			for(int i=0;i<transform.FindChild("Root UI 80 InfinityShipSelectUI").childCount;i++)
			{
				if(transform.FindChild("Root UI 80 InfinityShipSelectUI").GetChild(i).name!="BottomLine")
				{
		transform.FindChild("Root UI 80 InfinityShipSelectUI").GetChild(i).gameObject.SetActive(true);
				}
			}
  			ShipInfomation_UI.transform.FindChild("EquipSlot_01").gameObject.SetActive(true);
  			ShipInfomation_UI.transform.FindChild("EquipSlot_02").gameObject.SetActive(true);
  			ShipInfomation_UI.transform.FindChild("EquipSlot_03").gameObject.SetActive(true);
  			ShipInfomation_UI.transform.FindChild("EquipSlot_04").gameObject.SetActive(true);
  			ShipInfomation_UI.transform.FindChild("EquipSlot_05").gameObject.SetActive(true);
		}
		// The info panel itself is hidden last, after the screen beneath it is restored.
		Obj.transform.parent.gameObject.SetActive(false);
	}
	/// <summary>
	/// Builds a research description in the current language: '$' becomes a line break and "V1" to
	/// "V3" become Effect[0] to Effect[2].
	/// </summary>
	public string ResearchDescriptionConvert(ResearchInfo RI)
	{
		// When GameLanguage matches none of the branches, the result is "0".
		string _des="0";
		if(XmlSaveLoad.Status_Data.GameLanguage=="Kor")
			_des = RI.ResearchDescription;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Eng")
			_des = RI.ResearchDescription_Eng;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Dch")
			_des = RI.ResearchDescription_Dch;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Rus")
			_des = RI.ResearchDescription_Rus;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Ukr")
			_des = RI.ResearchDescription_Ukr;
			
		StringBuilder _sb = new StringBuilder();
		for(int i = 0;i<_des.Length;i++)
		{
			if(_des[i]=='$')
			{
				_sb.Append("\n");
			}
			else if(_des[i]=='V')
			{
				// A 'V' always consumes the next character too, so a 'V' followed by anything
				// other than 1 to 3 produces no output for either character.
				if(_des[i+1]=='1')
				{
					_sb.Append(RI.Effect[0].ToString());
				}
				else if(_des[i+1]=='2')
				{
					_sb.Append(RI.Effect[1].ToString());
				}
				else if(_des[i+1]=='3')
				{
					_sb.Append(RI.Effect[2].ToString());
				}
				i++;
			}
			else
			{
				_sb.Append(_des[i]);
			}
		}
		return _sb.ToString();
	}
	/// <summary>
	/// Expands a ship item description: '$' becomes a line break, and '0' or '1' becomes Value[0]
	/// or Value[1].
	/// </summary>
	public string ItemDescriptionConvert(ShipItemStatus EQ)
	{	
		// Korean or any unmatched language falls back to the base ItemDescription.
		string _des = EQ.ItemDescription;
		if(XmlSaveLoad.Status_Data.GameLanguage=="Eng")
			_des = EQ.ItemDescription_Eng;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Dch")
			_des = EQ.ItemDescription_Dch;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Rus")
			_des = EQ.ItemDescription_Rus;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Ukr")
			_des = EQ.ItemDescription_Ukr;
		StringBuilder _sb = new StringBuilder();
		for(int i =0;i<_des.Length;i++)
		{
			
			if(_des[i]=='$')
			{
				_sb.Append("\n");
			}
			else if(_des[i]=='0')
			{
				// The digit and the character after it are both replaced, so "0_" with Value[0] =
				// 30 gives "30"; any literal 0 or 1 in the text is read as a placeholder.
				_sb.Append(EQ.Value[0].ToString());
				i++;
			}
			else if(_des[i]=='1')
			{
				_sb.Append(EQ.Value[1].ToString());
				i++;
			}
			else
			{
				_sb.Append(_des[i]);
			}
		}
		return _sb.ToString();
	}
	/// <summary>
	/// Expands an equipment description: '$' becomes a line break and '^' followed by a two-letter
	/// code becomes the matching Equip field.
	/// </summary>
	public string ItemDescriptionConvert(Equip EQ)
	{
		// When GameLanguage matches none of the branches, the result is an empty string.
		string _des = string.Empty;
		if(XmlSaveLoad.Status_Data.GameLanguage=="Kor")
			_des = EQ.EquipDescription;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Eng")
				_des = EQ.EquipDescription_Eng;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Dch")
			_des = EQ.EquipDescription_Dch;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Rus")
			_des = EQ.EquipDescription_Rus;
		else if(XmlSaveLoad.Status_Data.GameLanguage=="Ukr")
			_des = EQ.EquipDescription_Ukr;
		StringBuilder _sb = new StringBuilder();
		for(int i =0;i<_des.Length;i++)
		{
			if(_des[i]=='$')
			{
				_sb.Append("\n");
			}
			else if(_des[i]=='^')
			{
				// The two characters after '^' select the field, so "^DM" with EquipDamage 40
				// gives "40"; an unknown code produces no text.
				switch(_des.Substring(i+1,2))
				{
				case "BU":
					_sb.Append(EQ.EquipUseCount.ToString());
					break;
				case "ER":
					_sb.Append(EQ.EquipExplosionDistance.ToString());
					break;
				case "DM":
					_sb.Append(EQ.EquipDamage.ToString());
					break;
				case "WD":
					_sb.Append(EQ.EquipDistance.ToString());
					break;
				case "T1":
					_sb.Append(EQ.EquipBasicEffect[0].TurnTiming.ToString());
					break;
				case "T2":
					_sb.Append(EQ.EquipBasicEffect[1].TurnTiming.ToString());
					break;
				case "ED":
					_sb.Append(EQ.EquipBasicEffect[1].Distance.ToString());
					break;
				case "V1":
					_sb.Append(EQ.EquipBasicEffect[0].Value.ToString());
					break;
				case "V2":
					_sb.Append(EQ.EquipBasicEffect[1].Value.ToString());
					break;
				case "AM":
					_sb.Append(EQ.EquipMagazine.ToString());
					break;
				}
				// Skips the two code letters so they are not copied as plain text.
				i+=2;
			}
			else
			{
				_sb.Append(_des[i]);
			}
		}
		return _sb.ToString();
	}
}
