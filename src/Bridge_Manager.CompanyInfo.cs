/*
 * Fills two UI panels on the bridge screen from the saved unit roster in
 * XmlSaveLoad.Game_Data.UnitInfo. CompanyInfomationSetting builds one slot per unit in the company
 * grid, reusing grid children that already exist and deactivating the extras.
 * UnitInfomationSetting fills the single-unit detail panel for one index and calls StatApply for
 * its text and status gauges. Both methods load a model prefab named by UnitIndex when no object
 * of that name is found under the panel. They equip the prefab through UnitInfoWeaponUISetting
 * before Instantiate, so the clone carries the weapon, and then call WeaponReset to clear the
 * prefab again. A '2' at character 5 of UnitIndex skips all weapon handling.
 */
using UnityEngine;

public partial class Bridge_Manager : MonoBehaviour
{
	/// <summary>
	/// Rebuilds the company list with one grid slot per entry in UnitInfo, in roster order, and
	/// shows the unit count in the SlotNumber label.
	/// </summary>
	public void CompanyInfomationSetting()
	{
		//유닛 숫자.
		ButtonMng.CompanyInformation_UI.transform.FindChild("SlotNumber").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.UnitInfo.Count.ToString();
		//유닛 케릭터 슬롯 - Scroll View를 이용하기 위한 프리팹.
		GameObject UnitSlot = Resources.Load("Prefab/Bridge/UIModel/UnitSlot") as GameObject;
		// Declared outside the loop so the cleanup loop at the end can continue from the unit
		// count and hide the leftover slots.
		int SlotNum;
		//유닛 숫자만큼 프로필.
		for(SlotNum=0;SlotNum<XmlSaveLoad.Game_Data.UnitInfo.Count;SlotNum++)
		{
			GameObject TargetObj;
			// Grid children are matched to units by position, so the slot for unit N is the Nth
			// child if one exists.
			if(SlotNum < ButtonMng.CompanyInformation_UI.transform.FindChild("Scroll View/Grid").childCount)
			{//이미 만들어져있는 오브젝트 사용.
				TargetObj = ButtonMng.CompanyInformation_UI.transform.FindChild("Scroll View/Grid").GetChild(SlotNum).gameObject;
				TargetObj.SetActive(true);
			}else{//새로운 오브젝트 생성.
				// No child exists at this position yet, so a new slot is cloned from the UnitSlot
				// prefab and parented under the grid.
				TargetObj =Instantiate(UnitSlot, Vector3.zero, Quaternion.identity) as GameObject;
				TargetObj.transform.parent = ButtonMng.CompanyInformation_UI.transform.FindChild("Scroll View/Grid");
				TargetObj.transform.localScale = Vector3.one;
				// Slots are spaced 454 units apart, starting at x = -527. For example, slot 2 is
				// placed at -527 + 908 = 381.
				TargetObj.transform.localPosition = new Vector3(-527+454 * SlotNum, 26, 0);
			}
			// Renaming to the index keeps each slot's name matching its grid position, whether it
			// was reused or newly created.
			TargetObj.name = SlotNum.ToString();
			//영웅 배지 설정.
			if(!XmlSaveLoad.InfinityModeCheck && SlotNum<3)
			{
				// Outside infinity mode, the first three slots show the HeroFrame. This branch
				// only turns the frame on.
				TargetObj.transform.FindChild("HeroFrame").gameObject.SetActive(true);
			}

			//유닛 장비 비우기.
			int SlotNum2;
			// Removes children whose name starts with '2', so a reused slot does not keep stale
			// children. Unity's Destroy is deferred to the end of the frame, so childCount and the
			// indices stay stable during this loop.
			for(SlotNum2=0;SlotNum2<TargetObj.transform.childCount;SlotNum2++)
			{
				if(TargetObj.transform.GetChild(SlotNum2).name[0]=='2')
				{
					Destroy(TargetObj.transform.GetChild(SlotNum2).gameObject);
				}
			}
			
			//유닛 모델을 로드.
			GameObject UnitModel = null;
			// FindChild searches only the direct children of the panel root, not the slot. If an
			// object named by this UnitIndex is found there, no new model is built for this slot.
			if(ButtonMng.CompanyInformation_UI.transform.FindChild(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex)!=null)
			{
				UnitModel = ButtonMng.CompanyInformation_UI.transform.FindChild(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex).gameObject;
			}
			if(UnitModel==null)
			{
				UnitModel = Resources.Load("Prefab/Bridge/Bridge Model/"+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex) as GameObject;
				// Character 5 of UnitIndex selects the unit kind. When it is '2', the weapon setup
				// and the later reset are both skipped.
				if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex[5]!='2')
				{
					// The weapon comes from equipment part 1, with part 0 as the fallback. If both
					// are null, UnitInfoWeaponUISetting substitutes its default weapon.
					if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[1].EquipIndex==null)
					{
						UnitInfoWeaponUISetting(UnitModel,XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[0].EquipIndex);
					}else{
						UnitInfoWeaponUISetting(UnitModel,XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[1].EquipIndex);
					}
				}
				//유닛 캐릭터 모델링 - 유저가 들어온 유닛만 모델링하기에 Instantiate 에서 유닛 생성.
				GameObject Unit =Instantiate(UnitModel, Vector3.zero, Quaternion.identity) as GameObject;
				Unit.name = XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex;
				Unit.transform.parent = TargetObj.transform;
				// Raises the model 50 units inside its slot. Scale is inherited from the slot,
				// whose local scale was set to one.
				Unit.transform.localPosition = new Vector3(0, 50, 0);
				if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex[5]!='2')
				{
					// Undoes the weapon change on the loaded prefab, so the next unit that loads
					// it starts with no weapon active.
					WeaponReset(UnitModel);
				}
			}
			//유닛 이름.
			if(XmlSaveLoad.Status_Data.GameLanguage=="Kor"){TargetObj.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text=(SlotNum+1).ToString("00")+". "+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName;}else if(XmlSaveLoad.Status_Data.GameLanguage=="Eng"){TargetObj.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text=(SlotNum+1).ToString("00")+". "+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName_Eng;}else if(XmlSaveLoad.Status_Data.GameLanguage=="Dch"){TargetObj.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text=(SlotNum+1).ToString("00")+". "+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName_Dch;}else if(XmlSaveLoad.Status_Data.GameLanguage=="Rus"){TargetObj.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text=(SlotNum+1).ToString("00")+". "+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName_Rus;}else if(XmlSaveLoad.Status_Data.GameLanguage=="Ukr"){TargetObj.transform.FindChild("Name/DLabel").GetComponent<UILabel>().text=(SlotNum+1).ToString("00")+". "+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName_Ukr;}
			//유닛 체력.
			TargetObj.transform.FindChild("HPFrame/DHealthLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitCurrentHealth.ToString()+" / "+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitMaxHealth.ToString();
			//이하 스테이터스.
			TargetObj.transform.FindChild("HPFrame/Panic").GetComponent<UISprite>().fillAmount=(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].PanicStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].PanicMaxStatus;
			// Each status bar fills by current/max as floats. For example, 30/100 gives a fill of
			// 0.3. Both values are cast to float, so a max of zero does not raise an integer
			// divide exception.
			TargetObj.transform.FindChild("HPFrame/Fracture").GetComponent<UISprite>().fillAmount=(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].FractureStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].FractureMaxStatus;
			TargetObj.transform.FindChild("HPFrame/Bleed").GetComponent<UISprite>().fillAmount=(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].BleedStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].BleedMaxStatus;
		}
		//남은 프로필 날려버림.
		for(;SlotNum<ButtonMng.CompanyInformation_UI.transform.FindChild("Scroll View/Grid").childCount;SlotNum++)
		{
			// Hides grid children beyond the unit count instead of destroying them, so a later
			// call with more units can reuse them.
			ButtonMng.CompanyInformation_UI.transform.FindChild("Scroll View/Grid").GetChild(SlotNum).gameObject.SetActive(false);
		}
	}
	//유닛 장비 착용 로드.
	public void UnitInfoWeaponUISetting(GameObject UnitObj, string WeaponNumber)
	{
		// A null weapon index falls back to "1000101".
		if(WeaponNumber == null)
		{
			WeaponNumber = "1000101";
		}
		// Expects a ModelWeapon component on the first child of the object that is passed in.
		ModelWeapon UnitModel = UnitObj.transform.GetChild(0).GetComponent<ModelWeapon>();
		if(UnitModel.WeaponObject!=null)
		{
			// Hides the previously equipped weapon before the new one is looked up, so only one
			// weapon object stays visible.
			UnitModel.WeaponObject.SetActive(false);
		}
		// Weapons are children of the Spine1 bone, named by the weapon index. The Left and Right
		// points sit under that object. The position marker is a sibling named index +
		// "_DPosition".
		UnitModel.WeaponObject = UnitModel.transform.FindChild ("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/"+WeaponNumber).gameObject;
		UnitModel.WeaponLeft = UnitModel.transform.FindChild ("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/"+WeaponNumber+"/Left");
		UnitModel.WeaponRight = UnitModel.transform.FindChild ("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/"+WeaponNumber+"/Right");
		UnitModel.WeaponPosition = UnitModel.transform.FindChild ("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/"+WeaponNumber+"_DPosition");
		UnitModel.WeaponObject.SetActive (true);
	}
	/// <summary>
	/// Hides the current weapon and clears all four ModelWeapon references. If WeaponObject is
	/// already null, nothing changes.
	/// </summary>
	public void WeaponReset(GameObject Obj)
	{
		ModelWeapon UnitModel = Obj.transform.GetChild(0).GetComponent<ModelWeapon>();
		if(UnitModel.WeaponObject!=null)
		{
			UnitModel.WeaponObject.SetActive(false);
			UnitModel.WeaponObject = null;
			UnitModel.WeaponLeft = UnitModel.WeaponRight = UnitModel.WeaponPosition = null;
		}
	}
	
	/// <summary>
	/// Writes one unit's localized name, description, stats and status gauges into the detail
	/// panel. SlotNum must be a valid UnitInfo index, which UnitInfomationSetting checks before
	/// calling.
	/// </summary>
	public void StatApply(int SlotNum)
	{
		//유닛 이름.
		if(XmlSaveLoad.Status_Data.GameLanguage=="Kor")
		{
			// Name and description follow the same language choice as the company list. An unknown
			// language leaves both labels unchanged.
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitNameLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName;
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitDescriptionLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitDescription;
		}else if(XmlSaveLoad.Status_Data.GameLanguage=="Eng"){
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitNameLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName_Eng;
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitDescriptionLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitDescription_Eng;
		}else if(XmlSaveLoad.Status_Data.GameLanguage=="Dch"){
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitNameLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName_Dch;
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitDescriptionLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitDescription_Dch;
		}else if(XmlSaveLoad.Status_Data.GameLanguage=="Rus"){
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitNameLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName_Rus;
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitDescriptionLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitDescription_Rus;
		}else if(XmlSaveLoad.Status_Data.GameLanguage=="Ukr"){
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitNameLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitName_Ukr;
			ButtonMng.UnitInformation_UI.transform.FindChild("DUnitDescriptionLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitDescription_Ukr;
		}
		//체력.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/BRIDGE_UNIT_INFO_STATUS_TEXT_HP/DLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitCurrentHealth.ToString ()+" / "+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitMaxHealth.ToString ();
		//이동속도.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/BRIDGE_UNIT_INFO_STATUS_TEXT_MOVESPEED/DLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitMoveSpeed.ToString();
		//시야.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/BRIDGE_UNIT_INFO_STATUS_TEXT_MOVERANGE/DLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitMoveRange.ToString()+"m";
		//회피.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/BRIDGE_UNIT_INFO_STATUS_TEXT_DODGE/DLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].DefaultDodge.ToString()+"%";
		//적중.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/BRIDGE_UNIT_INFO_STATUS_TEXT_CRITICAL/DLabel").GetComponent<UILabel>().text=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].DefaultCritical.ToString()+"%";
		
		//슬롯 개수.
		ButtonMng.UnitInformation_UI.transform.FindChild("DSlotLabel").GetComponent<UILabel>().text=(SlotNum+1)+" / "+XmlSaveLoad.Game_Data.UnitInfo.Count;
		//상태이상 공포.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/PanicIcon").GetComponent<UISprite>().fillAmount=(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].PanicStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].PanicMaxStatus;
		// Shows the status as a whole percent. For example, 45 of 60 gives Mathf.RoundToInt(75.0)
		// = 75. The slot label above shows a 1-based position, such as "3 / 7" for SlotNum 2 of 7
		// units.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/PanicIcon/DAmount").GetComponent<UILabel>().text=Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].PanicStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].PanicMaxStatus*100).ToString();
		//상태이상 부상.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/FractureIcon").GetComponent<UISprite>().fillAmount=(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].FractureStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].FractureMaxStatus;
		// Same current/max ratio as the fill above, shown as a rounded percent for fracture.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/FractureIcon/DAmount").GetComponent<UILabel>().text=Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].FractureStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].FractureMaxStatus*100).ToString();
		//상테이상 출혈.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/BleedIcon").GetComponent<UISprite>().fillAmount=(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].BleedStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].BleedMaxStatus;
		// Same current/max ratio as the fill above, shown as a rounded percent for bleed.
		ButtonMng.UnitInformation_UI.transform.FindChild("StatFrame/BleedIcon/DAmount").GetComponent<UILabel>().text=Mathf.RoundToInt((float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].BleedStatus/(float)XmlSaveLoad.Game_Data.UnitInfo[SlotNum].BleedMaxStatus*100).ToString();
	}

	/// <summary>
	/// Shows the detail panel for one unit and returns true. An index outside UnitInfo returns
	/// false and leaves the panel untouched.
	/// </summary>
	public bool UnitInfomationSetting(int SlotNum)
	{
		if(SlotNum<XmlSaveLoad.Game_Data.UnitInfo.Count)
		{
			// The panel is switched on and its texts are run through TextUIConvert only once. The
			// ConvertCheck_Unitinfo flag stops this from repeating on later calls.
			if(!ConvertCheck_Unitinfo)
			{
				ButtonMng.UnitInformation_UI.SetActive(true);
				XmlSaveLoad.XmlScript.TextUIConvert(ButtonMng.UnitInformation_UI);
				ConvertCheck_Unitinfo = true;
			}
			// Stores the index being displayed, so other code can read which unit the panel shows.
			SelectUIUnitNum = SlotNum;
			if(XmlSaveLoad.InfiSettingCheck==true)
			{
				// The Backbutton's visibility follows InfiSettingCheck.
				ButtonMng.UnitInformation_UI.transform.FindChild("Backbutton").gameObject.SetActive(true);
			}else if(XmlSaveLoad.InfiSettingCheck==false){
				ButtonMng.UnitInformation_UI.transform.FindChild("Backbutton").gameObject.SetActive(false);
			}
			if(!XmlSaveLoad.InfinityModeCheck)
			{
				// Outside infinity mode, the FireButton appears only for units from index 3 on. In
				// infinity mode its state is left as it was.
				if (SlotNum >= 3)
				{
					ButtonMng.UnitInformation_UI.transform.FindChild("FireButton").gameObject.SetActive(true);
				}
				else
				{
					ButtonMng.UnitInformation_UI.transform.FindChild("FireButton").gameObject.SetActive(false);
				}
			}
			//유닛 모델을 로드.
			GameObject UnitModel = null;
			GameObject UnitObj = null;
			// Models in this panel are parented directly to the panel root under their UnitIndex
			// name, so this lookup finds a model built on an earlier call.
			if(ButtonMng.UnitInformation_UI.transform.FindChild(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex.ToString())!=null)
			{
				UnitObj = ButtonMng.UnitInformation_UI.transform.FindChild(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex.ToString()).gameObject;
			}
			if(UnitObj==null)
			{
				// First time this unit is shown, so its model is built with the same prefab-equip,
				// clone and reset order as in the company list.
				UnitModel = Resources.Load("Prefab/Bridge/Bridge Model/"+XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex) as GameObject;
				if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex[5]!='2')
				{
					if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[1].EquipIndex==null)
					{
						UnitInfoWeaponUISetting(UnitModel,XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[0].EquipIndex);
					}else{
						UnitInfoWeaponUISetting(UnitModel,XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[1].EquipIndex);
					}
				}
				//유닛 캐릭터 모델링 - 유저가 들어온 유닛만 모델링하기에 Instantiate 에서 유닛 생성.
				UnitObj =Instantiate(UnitModel, Vector3.zero, Quaternion.identity) as GameObject;
				UnitObj.name = XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex.ToString();
				UnitObj.transform.parent = ButtonMng.UnitInformation_UI.transform;
				// The model is placed in front of the panel and scaled by 800 to match the panel's
				// units.
				UnitObj.transform.localPosition= new Vector3(0,-320,150);
				UnitObj.transform.localScale= new Vector3(800,800,800);
				if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex[5]!='2')
				{
					// Clears the weapon from the loaded prefab after cloning, so later clones from
					// it start with no weapon.
					WeaponReset(UnitModel);
				}
			}else{
				//무기장착.
				if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex[5]!='2')
				{
					// A model that is already built is re-equipped on the instance itself, so a
					// changed loadout shows up without rebuilding the model.
					if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[1].EquipIndex==null)
					{
						UnitInfoWeaponUISetting(UnitObj,XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[0].EquipIndex);
					}else{
						UnitInfoWeaponUISetting(UnitObj,XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[1].EquipIndex);
					}
				}
				UnitObj.SetActive(true);
			}
			// Hides the previously shown model before the new one is shown, so only one model is
			// visible in the panel.
			if(CurrentInfoUIObj!=null)
			{
				CurrentInfoUIObj.SetActive(false);
			}
			CurrentInfoUIObj = UnitObj;
			CurrentInfoUIObj.SetActive(true);
			//스킬설정
			for(int SkillNum = 0; SkillNum<6; SkillNum++)
			{
				if(SkillNum<XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitSkillList.Count)
				{
					// Up to six research icons named 01_ResearchIcon to 06_ResearchIcon each take
					// their sprite from ResearchIndex. Icons beyond the skill count are hidden.
					ButtonMng.UnitInformation_UI.transform.FindChild((SkillNum+1).ToString ("00") + "_ResearchIcon").GetComponent<UISprite>().spriteName=XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitSkillList[SkillNum].ResearchIndex;
					if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitSkillList[SkillNum].ResearchCompleteCheck)
					{
						ButtonMng.UnitInformation_UI.transform.FindChild((SkillNum+1).ToString ("00") + "_ResearchIcon").GetComponent<UISprite>().color = Color.white;
					}else{
						// Incomplete research is tinted gray and completed research is shown
						// white.
						ButtonMng.UnitInformation_UI.transform.FindChild((SkillNum+1).ToString ("00") + "_ResearchIcon").GetComponent<UISprite>().color = Color.gray;
					}
					ButtonMng.UnitInformation_UI.transform.FindChild((SkillNum+1).ToString ("00") + "_ResearchIcon").gameObject.SetActive(true);
				}else{
					ButtonMng.UnitInformation_UI.transform.FindChild((SkillNum+1).ToString ("00") + "_ResearchIcon").gameObject.SetActive(false);
				}
			}
			//스텟 세팅.
			StatApply(SlotNum);
			
			// Maps equipment parts to UI slots: 0 is SubWeapon, 1 is MainWeapon, 2 is Accessory, 3
			// is Armor and 4 is Supply.
			for(int EquipPartNum = 0;EquipPartNum<5;EquipPartNum++)
			{
				GameObject Slot = null;
				switch(EquipPartNum)
				{
				case 0:
					Slot =ButtonMng.UnitInformation_UI.transform.FindChild("SubWeaponSlot").gameObject;
					break;
				case 1:
					Slot =ButtonMng.UnitInformation_UI.transform.FindChild("MainWeaponSlot").gameObject;
					break;
				case 2:
					Slot =ButtonMng.UnitInformation_UI.transform.FindChild("AccessorySlot").gameObject;
					break;
				case 3:
					Slot =ButtonMng.UnitInformation_UI.transform.FindChild("ArmorSlot").gameObject;
					break;
				case 4:
					Slot =ButtonMng.UnitInformation_UI.transform.FindChild("SupplySlot").gameObject;
					break;
				}
				// An equipped part shows its EquipIndex as the sprite and one star per effect, up
				// to 5. For example, 2 effects turn on stars 01 and 02.
				if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[EquipPartNum].EquipIndex!=null)
				{
					//무기
					Slot.transform.FindChild("ItemImage").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[EquipPartNum].EquipIndex;
					for(int i=0;i<5;i++)
					{
						if(i<XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitEquip[EquipPartNum].Effect.Count)
						{
							Slot.transform.FindChild("ItemImage/"+(i+1).ToString ("00") + "_Star").gameObject.SetActive(true);
						}else{
							Slot.transform.FindChild("ItemImage/"+(i+1).ToString ("00") + "_Star").gameObject.SetActive(false);
						}
					}
					Slot.transform.FindChild("ItemImage").gameObject.SetActive(true);
					Slot.transform.FindChild("Empty").gameObject.SetActive(false);
				}else if(XmlSaveLoad.Game_Data.UnitInfo[SlotNum].UnitIndex[5]!='2')
				{//플레이어유닛
					Slot.transform.FindChild("ItemImage").gameObject.SetActive(false);
					Slot.transform.FindChild("Empty").gameObject.SetActive(true);
					for(int i=0;i<5;i++)
					{
						Slot.transform.FindChild("ItemImage/"+(i+1).ToString ("00") + "_Star").gameObject.SetActive(false);
					}
				}else if(EquipPartNum==1||EquipPartNum==2||EquipPartNum==4){
					//적유닛
					Slot.transform.FindChild("ItemImage").GetComponent<UISprite>().spriteName="Block";
					Slot.transform.FindChild("ItemImage").gameObject.SetActive(true);
					Slot.transform.FindChild("Empty").gameObject.SetActive(false);
					for(int i=0;i<5;i++)
					{
						Slot.transform.FindChild("ItemImage/"+(i+1).ToString ("00") + "_Star").gameObject.SetActive(false);
					}
				}else{
					//적유닛
					Slot.transform.FindChild("ItemImage").GetComponent<UISprite>().spriteName="99_Plus_Icon";
					Slot.transform.FindChild("ItemImage").gameObject.SetActive(false);
					Slot.transform.FindChild("Empty").gameObject.SetActive(true);
					for(int i=0;i<5;i++)
					{
						Slot.transform.FindChild("ItemImage/"+(i+1).ToString ("00") + "_Star").gameObject.SetActive(false);
					}
				}
			}
			// True tells the caller that the panel was filled.
			return true;
		}
		return false;
	}
}
