/*
 * Advances the voyage by one warp. EventChoice counts the warp, fills CurrentChoiceEvent with the
 * events offered next and saves them to the game data, ticks down research, and applies per-warp
 * equipment effects to each ship. Offered events are drawn at random from SpaceEventList, spending
 * their EventLimit counters; scheduled events (NextEventIndex, the space station, the end event)
 * then overwrite slots of that draw. Research completions are written into the three icon slots of
 * the research-complete panel. ResearchCompleteUI reads those slots, so it shows current results
 * only after EventChoice has filled them.
 */
using UnityEngine;
using System;
public partial class Bridge_Manager : MonoBehaviour {
	/// <summary>
	/// Shows only the icon slots whose sprite is not "Alpha" and counts them, then sets the frame
	/// height from that count.
	/// </summary>
	private void ResearchCompleteUI(){//연구 완료시 유아이 출력
		int ResearchCompleteIconPos = 0;
		for(int i2=0; i2<3; i2++){
			if(ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame/IconList_"+i2.ToString("00")+"/ResearchIcon").GetComponent<UISprite>().spriteName!="Alpha"){
				ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame/IconList_"+i2.ToString("00")).gameObject.SetActive(true);
				ResearchCompleteIconPos++;
			}else{
				ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame/IconList_"+i2.ToString("00")).gameObject.SetActive(false);
			}
		}
		ButtonMng.transform.FindChild("Root UI 99 ResearchComplete").gameObject.SetActive(true);
		ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame/BRIDGE_RESEARCH_TEXT_DESCRIPTION").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge","BRIDGE_RESEARCH_TEXT_DESCRIPTION");
		// Frame height grows by 75 per shown icon on a base of 25: one icon gives 100, three give
		// 250.
		ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame").GetComponent<UISprite>().SetDimensions(380,25+ResearchCompleteIconPos*75);
	}//연구 완료시 유아이 출력
	public void EventChoice(){
		XmlSaveLoad.Game_Data.CurrentWarpCount += 1;
		RewardUpdate ();
		int RandEvent = UnityEngine.Random.Range(0,100);
		// At game end the only offer is event "821810101", which also becomes FinalChoiceEvent,
		// and the dialogue opens at once. This branch saves no CurrentEvent, advances no research
		// and applies no equipment effects.
		if(XmlSaveLoad.GameEndCheck){
			CurrentChoiceEvent = new SpaceEvent[1];
			for(int i = 0; i<SpaceEventList.Count;i++){
				if(SpaceEventList[i].Index == "821810101"){
					CurrentChoiceEvent[0] = SpaceEventList[i];
					FinalChoiceEvent = CurrentChoiceEvent[0];
					break;
				}
			}
			ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine").gameObject.SetActive(false);
			ButtonMng.Event_Dialogue_UI.SetActive(true);
			ButtonMng.WarpBasic_UI.SetActive(false);
			ScriptLoad(true,0);
		}
		else{
			//유저에게 보내줄 이벤트 개수에 대한 난수
			if(RandEvent< CurrentEventRate.LevelEventRate[0]){
				// The 0–99 roll picks how many events to offer. The three ranges do not overlap
				// and cover every roll. With rates 50 and 30: a roll of 42 gives 1, 65 gives 2,
				// and 90 gives 3.
				CurrentChoiceEvent = new SpaceEvent[1];
			}
			if(CurrentEventRate.LevelEventRate[0] <= RandEvent && RandEvent < (CurrentEventRate.LevelEventRate[0]+CurrentEventRate.LevelEventRate[1])){
				CurrentChoiceEvent = new SpaceEvent[2];
			}
			if((CurrentEventRate.LevelEventRate[0]+CurrentEventRate.LevelEventRate[1])<= RandEvent){
				// At exactly 425 remaining parsecs the top range offers two events instead of
				// three.
				if(XmlSaveLoad.Game_Data.CurrentRemainParsec == 425){
					CurrentChoiceEvent = new SpaceEvent[2];
				}
				else{
					CurrentChoiceEvent = new SpaceEvent[3];
				}
			}
			//유저에게 보내줄 이벤트 개수만큼의 루프
			for(int i = 0; i<CurrentChoiceEvent.Length;i++){
				// Each slot redraws until it hits an event whose EventLimit is above zero. Draws
				// use indexes 11 through Count-1, since the int overload of Random.Range excludes
				// its upper bound.
				int TempRand = 0;
				SpaceEvent TempSpaceEvent = new SpaceEvent();
				do{
					TempRand = UnityEngine.Random.Range(11,SpaceEventList.Count);
					// Each of the three special events may be drawn once. The first draw only sets
					// its flag. Any later draw zeroes the list entry's EventLimit, so it is
					// rejected now and in every later warp.
					if(SpaceEventList[TempRand].Index=="840010101"){
						if(!XmlSaveLoad.Game_Data.CatrinGetCheck){
							XmlSaveLoad.Game_Data.CatrinGetCheck = true;
						}else{
							TempSpaceEvent = SpaceEventList[TempRand];
							TempSpaceEvent.EventLimit = 0;
							SpaceEventList[TempRand] = TempSpaceEvent;
						}
					}else if(SpaceEventList[TempRand].Index=="840010102"){
						if(!XmlSaveLoad.Game_Data.LaceyGetCheck){
							XmlSaveLoad.Game_Data.LaceyGetCheck = true;
						}else{
							TempSpaceEvent = SpaceEventList[TempRand];
							TempSpaceEvent.EventLimit = 0;
							SpaceEventList[TempRand] = TempSpaceEvent;
						}
					}else if(SpaceEventList[TempRand].Index=="840010103"){
						if(!XmlSaveLoad.Game_Data.CloraGetCheck){
							XmlSaveLoad.Game_Data.CloraGetCheck = true;
						}else{
							TempSpaceEvent = SpaceEventList[TempRand];
							TempSpaceEvent.EventLimit = 0;
							SpaceEventList[TempRand] = TempSpaceEvent;
						}
					}
					CurrentChoiceEvent[i] = SpaceEventList[TempRand];
				}while(CurrentChoiceEvent[i].EventLimit<=0);
				// The use is counted both in SpaceEventList and in the offered copy, so the list
				// reflects how many uses remain.
				TempSpaceEvent = SpaceEventList[TempRand];
				TempSpaceEvent.EventLimit--;
				SpaceEventList[TempRand] = TempSpaceEvent;
				CurrentChoiceEvent[i].EventLimit--;
				
				CurrentChoiceEvent[i].ParsecResult = UnityEngine.Random.Range(CurrentChoiceEvent[i].MinForwardParsec,CurrentChoiceEvent[i].MaxForwardParsec);
				// Clamps so the offered travel never carries the remaining distance below zero.
				// With 30 remaining and a roll of -45, ParsecResult becomes -30.
				if(CurrentChoiceEvent[i].ParsecResult+XmlSaveLoad.Game_Data.CurrentRemainParsec<0){
					CurrentChoiceEvent[i].ParsecResult = -XmlSaveLoad.Game_Data.CurrentRemainParsec;
				}
				//보상랜덤 이벤트 연출시 랜덤한 보상값 적용
				if(UnityEngine.Random.Range(0,100)>=CurrentChoiceEvent[i].BasicRewardRate){
					CurrentChoiceEvent[i].BasicRewardIndex = new RewardInfo("100000",Languageelem);
				}
			}
			//휴게소이벤트 게시될 시기인 경우 휴게소이벤트 삽입
			if(XmlSaveLoad.Game_Data.CurrentWarpCount%CurrentEventRate.SpaceStationWarpCount==0){
				if(XmlSaveLoad.Game_Data.NextEventIndex!="0"){
					// A pending scheduled event needs slot 1, so a single-event offer is grown to
					// two. The fresh array's slot 0 is filled by the station below.
					if(CurrentChoiceEvent.Length==1){
						CurrentChoiceEvent = new SpaceEvent[2];
					}
					for(int i = 0; i<SpaceEventList.Count; i++){
						if(SpaceEventList[i].Index==XmlSaveLoad.Game_Data.NextEventIndex){
							CurrentChoiceEvent[1] = SpaceEventList[i];
							CurrentChoiceEvent[1].ParsecResult = UnityEngine.Random.Range(CurrentChoiceEvent[1].MinForwardParsec,CurrentChoiceEvent[1].MaxForwardParsec);
							if(CurrentChoiceEvent[1].ParsecResult+XmlSaveLoad.Game_Data.CurrentRemainParsec<0){
								CurrentChoiceEvent[1].ParsecResult = -XmlSaveLoad.Game_Data.CurrentRemainParsec;
							}
							//보상랜덤 이벤트 연출시 랜덤한 보상값 적용
							if(UnityEngine.Random.Range(0,100)>=CurrentChoiceEvent[1].BasicRewardRate){
								CurrentChoiceEvent[1].BasicRewardIndex = new RewardInfo("100000",Languageelem);
							}
							break;
						}
					}
					// The scheduled event is consumed here even if no list entry matched its
					// index.
					XmlSaveLoad.Game_Data.NextEventIndex = "0";
				}
				// The station event gets a parsec roll and clamp but no reward roll.
				for(int i = 0; i<SpaceEventList.Count; i++){
					if(SpaceEventList[i].Index==CurrentEventRate.SpaceStationIndex){
						CurrentChoiceEvent[0] = SpaceEventList[i];
						CurrentChoiceEvent[0].ParsecResult = UnityEngine.Random.Range(CurrentChoiceEvent[0].MinForwardParsec,CurrentChoiceEvent[0].MaxForwardParsec);
						if(CurrentChoiceEvent[0].ParsecResult+XmlSaveLoad.Game_Data.CurrentRemainParsec<0){
							CurrentChoiceEvent[0].ParsecResult = -XmlSaveLoad.Game_Data.CurrentRemainParsec;
						}
						break;
					}
				}
			}
			else{
				// Without a station, a pending scheduled event replaces slot 0 of the random draw.
				if(XmlSaveLoad.Game_Data.NextEventIndex!="0"){
					for(int i = 0; i<SpaceEventList.Count; i++){
						if(SpaceEventList[i].Index==XmlSaveLoad.Game_Data.NextEventIndex){
							CurrentChoiceEvent[0] = SpaceEventList[i];
							CurrentChoiceEvent[0].ParsecResult = UnityEngine.Random.Range(CurrentChoiceEvent[0].MinForwardParsec,CurrentChoiceEvent[0].MaxForwardParsec);
							if(CurrentChoiceEvent[0].ParsecResult+XmlSaveLoad.Game_Data.CurrentRemainParsec<0){
								CurrentChoiceEvent[0].ParsecResult = -XmlSaveLoad.Game_Data.CurrentRemainParsec;
							}
							//보상랜덤 이벤트 연출시 랜덤한 보상값 적용
							if(UnityEngine.Random.Range(0,100)>=CurrentChoiceEvent[0].BasicRewardRate){
								CurrentChoiceEvent[0].BasicRewardIndex = new RewardInfo("100000",Languageelem);
							}
							break;
						}
					}
					XmlSaveLoad.Game_Data.NextEventIndex = "0";
				}
			}
			// Outside infinity mode, reaching zero distance discards every other offer and offers
			// only the end event.
			if(!XmlSaveLoad.InfinityModeCheck){
				if(XmlSaveLoad.Game_Data.CurrentRemainParsec<=0){
					CurrentChoiceEvent = new SpaceEvent[1];
					for(int i = 0; i<SpaceEventList.Count;i++){
						if(SpaceEventList[i].Index == CurrentEventRate.EventEndIndex){
							CurrentChoiceEvent[0] = SpaceEventList[i];
							break;
						}
					}
				}
			}
			// Stored after all overrides, so the saved offer matches what the player is shown.
			XmlSaveLoad.Game_Data.CurrentEvent = CurrentChoiceEvent;
			//함선의 연구진행중이던 연구들에 대한 남은 워프횟수 파악 및 연구완료 여부 판단
			int ResearchCountBefore = XmlSaveLoad.Game_Data.CurrentResearchingList.Count;
			int ResearchCompleteIconPos = 0;
			// Only the first three researching entries tick down each warp. The digits at
			// positions 1–2 of ResearchIndex decide whether a finished entry is a unit skill
			// ("01") or a ship research ("02").
			for(int i = 0; i<3;i++){
				if(i<XmlSaveLoad.Game_Data.CurrentResearchingList.Count){
					Researching TempResearch = XmlSaveLoad.Game_Data.CurrentResearchingList[i];
					TempResearch.RequireWarpCount -= 1;
					XmlSaveLoad.Game_Data.CurrentResearchingList[i] = TempResearch;
					if(XmlSaveLoad.Game_Data.CurrentResearchingList[i].RequireWarpCount<=0){
						switch(XmlSaveLoad.Game_Data.CurrentResearchingList[i].ResearchIndex.Substring(1,2)){
						case "01":
							ResearchInfo UnitResearch = XmlSaveLoad.Game_Data.UnitInfo[XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum].UnitSkillList[XmlSaveLoad.Game_Data.CurrentResearchingList[i].ListSlotNumber];
							UnitResearch.ResearchCompleteCheck = true;
							UnitResearch.ResearchCheck = false;
							XmlSaveLoad.Game_Data.UnitInfo[XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum].UnitSkillList[XmlSaveLoad.Game_Data.CurrentResearchingList[i].ListSlotNumber] = UnitResearch;
							UnitResearchApply(XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum,XmlSaveLoad.Game_Data.UnitInfo[XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum].UnitSkillList[XmlSaveLoad.Game_Data.CurrentResearchingList[i].ListSlotNumber]);
							// Scans the unit's skills in order and stops at the first incomplete
							// one. Reaching the last index therefore means every skill is
							// complete, and the all-units achievement is reported.
							for(int k=0; k<XmlSaveLoad.Game_Data.UnitInfo[XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum].UnitSkillList.Count;k++){
								if(!XmlSaveLoad.Game_Data.UnitInfo[XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum].UnitSkillList[k].ResearchCompleteCheck){
									break;
								}else{
									if(k==XmlSaveLoad.Game_Data.UnitInfo[XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum].UnitSkillList.Count-1){
										if(Platform_Manager.PM!=null){
											Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_UNIT_RESEARCH_ALL");
										}
									}
								}
							}
							break;
						case "02":
							ResearchInfo ShipResearch = XmlSaveLoad.Game_Data.ShipInfo[XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum].ShipResearch[XmlSaveLoad.Game_Data.CurrentResearchingList[i].ListSlotNumber];
							ShipResearch.ResearchCompleteCheck = true;
							ShipResearch.ResearchCheck = false;
							XmlSaveLoad.Game_Data.ShipInfo[XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum].ShipResearch[XmlSaveLoad.Game_Data.CurrentResearchingList[i].ListSlotNumber] = ShipResearch;
							ShipResearchApply(XmlSaveLoad.Game_Data.CurrentResearchingList[i].UnitNum,XmlSaveLoad.Game_Data.CurrentResearchingList[i].ListSlotNumber);
							break;
						}
						// Counted for every completion of either kind, including indexes matching
						// neither case.
						XmlSaveLoad.Game_Data.ResearchCount++;
						if(Platform_Manager.PM!=null){
							Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_RESEARCH_FIRST");
							if(XmlSaveLoad.Game_Data.ResearchCount>=20){
								Platform_Manager.PM.Platform_ReportAchievement("ACHIEVEMENT_ID_RESEARCH_20");
							}
						}
						// Completions fill icon slots from 00 upward in list order. The sprite
						// name is the research index itself.
						ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame/IconList_"+ResearchCompleteIconPos.ToString("00")+"/ResearchIcon").GetComponent<UISprite>().spriteName = XmlSaveLoad.Game_Data.CurrentResearchingList[i].ResearchIndex;
						ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame/IconList_"+ResearchCompleteIconPos.ToString("00")+"/DLabel").GetComponent<UILabel>().text = XmlSaveLoad.Game_Data.CurrentResearchingList[i].ResearchName+" "+XmlSaveLoad.XmlScript.StringConvert("Resource_String_Bridge","BRIDGE_RESEARCH_TEXT_CONTENTS");
						ResearchCompleteIconPos++;
					}
				}
			}
			for(; ResearchCompleteIconPos<3; ResearchCompleteIconPos++){//아닐 시 완료된 연구 아이콘칸 비활성화
				// Icon slots no completion filled clear their icon to "Alpha". ResearchCompleteUI
				// then hides every slot left as "Alpha".
				ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame/IconList_"+ResearchCompleteIconPos.ToString("00")+"/ResearchIcon").GetComponent<UISprite>().spriteName = "Alpha";
				ButtonMng.transform.FindChild("Root UI 99 ResearchComplete/Frame/IconList_"+ResearchCompleteIconPos.ToString("00")).gameObject.SetActive(false);
			}
			// Removal runs from index 2 downward, so deleting an entry cannot shift an unchecked
			// one into an index already passed.
			for(int i = 2; i>=0;i--){
				if(i<XmlSaveLoad.Game_Data.CurrentResearchingList.Count){
					if(XmlSaveLoad.Game_Data.CurrentResearchingList[i].RequireWarpCount<=0){
						XmlSaveLoad.Game_Data.CurrentResearchingList.RemoveAt(i);
					}
				}
			}
			// The badge shows how many researches finished this warp. For example, 3 entries
			// before and 1 after shows "2".
			if(ResearchCountBefore!=XmlSaveLoad.Game_Data.CurrentResearchingList.Count){
				ButtonMng.BridgeBasic_UI.transform.FindChild("ResearchCompleteBG").gameObject.SetActive(true);
				UILabel TempLvLabel = ButtonMng.BridgeBasic_UI.transform.FindChild("ResearchCompleteBG/DynamicLabel").GetComponent<UILabel>();
				TempLvLabel.text = (ResearchCountBefore-XmlSaveLoad.Game_Data.CurrentResearchingList.Count).ToString();
			}
			//함선이 장착하고 있는 장비에 대한 유지비 확인
			for(int i=0; i<XmlSaveLoad.Game_Data.ShipInfo.Count;i++){
				ShipInfomation TempShipInfo = XmlSaveLoad.Game_Data.ShipInfo[i];
				for(int k=0; k<TempShipInfo.ShipEquip.Length; k++){
					// Only equipment with both a nonzero gold sell price and a nonzero particle
					// sell price applies its per-warp effects.
					if(TempShipInfo.ShipEquip[k].SellGoldPrice!=0 && TempShipInfo.ShipEquip[k].SellParticlePrice!=0){
						for(int s=0; s<TempShipInfo.ShipEquip[k].ItemEffectCondition.Length;s++){
							switch(TempShipInfo.ShipEquip[k].ItemEffectCondition[s]){
							case "118":
								// Effect "118" lowers engine, generator and crack status by the
								// effect value. Each is clamped between 0 and its maximum.
								TempShipInfo.EngineStatus = Mathf.Clamp(TempShipInfo.EngineStatus-(int)TempShipInfo.ShipEquip[k].Value[s], 0, TempShipInfo.EngineMaxStatus);
								TempShipInfo.GeneratorStatus = Mathf.Clamp(TempShipInfo.GeneratorStatus- (int)TempShipInfo.ShipEquip[k].Value[s],0, TempShipInfo.GeneratorMaxStatus);
								TempShipInfo.CrackStatus = Mathf.Clamp(TempShipInfo.CrackStatus- (int)TempShipInfo.ShipEquip[k].Value[s],0, TempShipInfo.CrackMaxStatus);
								break;
							case "119":
								// Effect "119" changes health by the value as a percent of max
								// health, using integer math. A value of 10 with max 500 adds 50.
								// A value of -5 with max 250 gives -1250/100, which truncates to
								// -12.
								TempShipInfo.ShipCurrentHealth += (int)TempShipInfo.ShipEquip[k].Value[s]*TempShipInfo.ShipMaxHealth/100;
								TempShipInfo.ShipCurrentHealth = Mathf.Clamp(TempShipInfo.ShipCurrentHealth, 0,TempShipInfo.ShipMaxHealth);
								break;
							}
						}
					}
				}
				// Without this write-back, the changes made to the copy would not reach the saved
				// ship list.
				XmlSaveLoad.Game_Data.ShipInfo[i] = TempShipInfo;
			}
		}
	}//함선이 통과한 이벤트에 따른 연구 및 자원 업데이트, 함장실 창 서브업데이트
}
