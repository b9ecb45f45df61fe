/*
 * Resolves the event dialogue on the bridge, either loading the saved event on entry or applying
 * the option the player picked. On entry with FirstCheck set, it looks up CurrentEventScript from
 * FinalChoiceEvent.ScriptIndex, or switches to the space station when the saved event's TextType
 * is not "0". On a pick, it checks and spends required gold or particles, then either draws a
 * random outcome for the current level or resolves the option at once. Resolving adds its rewards
 * to Game_Data and resets the dialogue. Unless an earlier branch returned, the closing block
 * redraws the title, text, image and up to three option panels from CurrentEventScript in the
 * chosen language.
 */
using UnityEngine;
using System.Xml;
using TickedPriorityQueue;
using System.Linq;

public partial class Bridge_Manager : MonoBehaviour {


	/// <summary>
	/// FirstCheck true means the event is being loaded rather than answered, and SelectedSlotNumber
	/// is ignored in that case. FirstCheck false means SelectedSlotNumber indexes
	/// CurrentEventScript.SelectScriptNum for the option the player chose. Several branches return
	/// early: space station, too few resources, an event with no options, and outcome type '9'.
	/// Every other path ends in the display block at the bottom, which reads CurrentEventScript as
	/// it stands after any swap made in case '5'.
	/// </summary>
	public void ScriptLoad(bool FirstCheck, int SelectedSlotNumber)
	{
		// Cleared on every call, before any branch, so even the early-returning paths start with
		// an empty WarpDialogueList.
		WarpDialogueList.Clear();
		// "Bridge" is the default back target; only the space station branch below overrides it,
		// to "SpaceStation".
		ButtonMng.CurrentBackUI = "Bridge";
		//저장된 FinalEvent에 지정된 이벤트를 불러온다.
		if (FirstCheck) {
			// A TextType of "0" marks a scripted event to load by index; any other value sends the
			// player to the space station instead.
			if(FinalChoiceEvent.TextType == "0")
			{
				// Linear search in which the first entry whose Index equals ScriptIndex wins. If
				// nothing matches, CurrentEventScript keeps its previous value and the display
				// block below draws that.
				for(int i=0;i<XmlSaveLoad.XmlScript.EventScriptList.Count;i++)
				{
					if(XmlSaveLoad.XmlScript.EventScriptList[i].Index == FinalChoiceEvent.ScriptIndex)
					{
						// The break stops at the first match, so duplicate indexes later in
						// EventScriptList are never reached.
						CurrentEventScript = XmlSaveLoad.XmlScript.EventScriptList[i];
						break;
					}
				}
			}
			else
			{
				// The back target is set before SpaceStationSetting runs. The return skips the
				// event dialogue drawing entirely.
				ButtonMng.CurrentBackUI = "SpaceStation";
				SpaceStationSetting();
				return;
			}
		}
		//FinalEvent에 지정된 이벤트로 분기점 선택
		else 
		{
			//자원 검사
			for(int i=0;CurrentEventScript.SelectScriptNum.Count != 0 && i<CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireResource.Count;i++)
			{
				// RequireResource and RequireValue are parallel lists, so entry i of one pairs
				// with entry i of the other. Every requirement is checked here before any is spent
				// in the next loop, so a failed check leaves both balances untouched.
				if(CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireResource[i] == "10101")
				{
					// Mathf.Abs makes the sign of RequireValue irrelevant. For example, with Gold
					// 250 and a requirement of -300 or 300, 250 < 300 fails and nothing is spent.
					if(XmlSaveLoad.Game_Data.Gold < Mathf.Abs(CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireValue[i]))
					{
						// When a requirement fails, the dialogue frame's BoxCollider is re-enabled
						// and the method returns with the dialogue still shown. No resource
						// changes and no outcome is drawn.
						ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame").GetComponent<BoxCollider>().enabled = true;
						return;
					}
				}
				// This is a separate if, not an else-if, so one entry is tested against gold and
				// then against particles. Codes other than "10101" and "10102" pass without a
				// check.
				if(CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireResource[i] == "10102")
				{
					if(XmlSaveLoad.Game_Data.Particles < Mathf.Abs(CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireValue[i]))
					{
						ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame").GetComponent<BoxCollider>().enabled = true;
						return;
					}
				}
			}
			
			
			//요구했던 조건만큼 자원 소모시킴
			for(int i=0;CurrentEventScript.SelectScriptNum.Count != 0 && i<CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireResource.Count;i++)
			{
				// The spend loop repeats the check loop's guard. It only runs after every
				// requirement above has passed.
				if(CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireResource[i] == "10101")
				{
					// The absolute value is subtracted. For example, Gold 500 with a requirement
					// of -300 leaves 200.
					XmlSaveLoad.Game_Data.Gold = XmlSaveLoad.Game_Data.Gold - Mathf.Abs(CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireValue[i]);
				}
				else if(CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireResource[i] == "10102")
				{
					XmlSaveLoad.Game_Data.Particles = XmlSaveLoad.Game_Data.Particles - Mathf.Abs(CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RequireValue[i]);
				}
			}
			
			// Runs whether or not anything was spent, so the gold and particle display stays in
			// step with Game_Data.
			GoldParticleRefresh();

			// An event with no options ends here. Nothing is spent and no reward is
			// granted. The warp UI is then brought back.
			if (CurrentEventScript.SelectScriptNum.Count == 0) {
				//보상을 받았으니 우주정거장에 도착했는지 안했는지 정보도 리셋한다.
				XmlSaveLoad.Game_Data.StationCheck = false;

				//선택지를 선택하고 다음 이벤트만 뜨고 이벤트를 선택 안하도록 조절
				EventChoice ();

				// Only EventChoice runs on this path. EventChoiceUI is called only in the
				// immediate-resolution branch further down.
				ButtonMng.WarpBasic_UI.SetActive (true);
				ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine").gameObject.SetActive (true);
				
				// Empties the typewriter text and clears EndCheck before the dialogue object is
				// hidden.
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = string.Empty;
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().EndCheck = false;
				
				// Returning here skips the display block, so the emptied dialogue stays hidden.
				ButtonMng.Event_Dialogue_UI.SetActive(false);
				return;
			}

			//랜덤 변수 담을 그릇
			string RandomValue; 

			//선택한 해당 보기에 속하는 랜덤의 종류와 값을 파싱한다.
			if (CurrentEventScript.SelectScriptNum [SelectedSlotNumber].LevelRandomSlotIndex [CurrentGameLevel-1].Count != 0) {
				// Picks an outcome from the list for the current level. CurrentGameLevel is
				// 1-based, so level 3 reads list index 2. Random.Range with int arguments excludes
				// the upper bound: with 4 entries it returns 0 to 3, each equally likely.
				RandomValue = CurrentEventScript.SelectScriptNum [SelectedSlotNumber].LevelRandomSlotIndex [CurrentGameLevel-1] [UnityEngine.Random.Range (0, CurrentEventScript.SelectScriptNum [SelectedSlotNumber].LevelRandomSlotIndex [CurrentGameLevel-1].Count)];

				// The outcome's first character selects the handling: '1' opens unit choice, '2'
				// opens ship choice, '5' jumps to another event, and '9' loads the in-game scene.
				// Any other leading character matches no case, leaves all state unchanged and
				// falls through to the display block. An empty RandomValue would throw here.
				switch (RandomValue [0]) {
				// In a unit-choice outcome, the dialogue is swapped for the unit choice UI, and
				// the option's win and lose dialogue are stored for later use.
				case '1':
					ButtonMng.Event_Dialogue_UI.SetActive(false);
					ButtonMng.UnitChoice_UI.SetActive(true);
					XmlSaveLoad.Game_Data.WinDialogue = CurrentEventScript.SelectScriptNum [SelectedSlotNumber].WinDialogue;
					XmlSaveLoad.Game_Data.LoseDialogue = CurrentEventScript.SelectScriptNum [SelectedSlotNumber].LoseDialogue;

					//보상처리~

					//이벤트를 선택했으니 이걸 로직으로 돌리자... 우후.
					for(int j=0;j<CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardResource.Count;j++)
					{
						// Rewards are added to the pending Reward* fields and ShipDamage, not to
						// Gold or Particles directly. RewardValue pairs with RewardResource by
						// index, and unknown codes are skipped. This same switch appears in all
						// four reward paths of this method.
						switch(CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardResource[j])
						{
						// Repeated codes accumulate. Two "10201" entries of 50 and 30 add 80 to
						// RewardGold.
						case "10201":
							XmlSaveLoad.Game_Data.RewardGold = XmlSaveLoad.Game_Data.RewardGold + CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j];
							break;
						case "10202":
							XmlSaveLoad.Game_Data.RewardParticle = XmlSaveLoad.Game_Data.RewardParticle + CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j];
                            break;
						case "10203":
                            // Ship and unit rewards are appended as indexes, so a duplicate entry
                            // adds the same index twice.
                            XmlSaveLoad.Game_Data.RewardShipIndex.Add( CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j]);
							break;
						case "10204":
                            XmlSaveLoad.Game_Data.RewardUnitIndex.Add( CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j]);
							break;
						case "10301":
							// ShipDamage accumulates the value as given. The panel below shows it
							// as "-N %".
							XmlSaveLoad.Game_Data.ShipDamage = XmlSaveLoad.Game_Data.ShipDamage + CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardValue [j];
							break;
							
						}
					}
					
					//대화창 내려줌
					ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = string.Empty;
					ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().EndCheck = false;
					
					//그리고 초기화
					for(int i=0;i<3;i++)
					{
						// Resets all three option panels to empty text and the "Alpha" icon
						// sprite, whatever the option count was.
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0"+(i+1)+"/SelectDescription").GetComponent<UILabel>().text = string.Empty;
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0"+(i+1)+"/CharacterIcon").GetComponent<UISprite>().spriteName = "Alpha";
					}
					
					//지금 선택한 이벤트정보를 리절트에 저장... 해줌
					XmlSaveLoad.Game_Data.FinalEvent = FinalChoiceEvent;
					
					
					//우주정거장 출신이면..
					if(XmlSaveLoad.Game_Data.SpaceLoungeProduct.Count!=0)
					{
						XmlSaveLoad.Game_Data.SpaceLoungeProduct.Clear();
						
						XmlSaveLoad.Game_Data.SpaceShipItemProductList.Clear();
						
						XmlSaveLoad.Game_Data.SpaceUnitItemProductList.Clear();
						
						CurrentLoungeProductList.Clear();
						CurrentShipItemProductList.Clear();
						CurrentUnitItemProductList.Clear();
					}
					
					
					
					
					//유닛 선택 그리드 세팅
					FinalUnitChoiceSetting(RandomValue);
					break;
				// A ship-choice outcome runs the same steps as '1'. In addition, the whole outcome
				// string is stored as InShipMissionNumber, and FinalShipChoiceSetting takes no
				// argument.
				case '2':
					ButtonMng.Event_Dialogue_UI.SetActive(false);
					ButtonMng.ShipChoice_UI.SetActive(true);
					XmlSaveLoad.Game_Data.WinDialogue = CurrentEventScript.SelectScriptNum [SelectedSlotNumber].WinDialogue;
					XmlSaveLoad.Game_Data.LoseDialogue = CurrentEventScript.SelectScriptNum [SelectedSlotNumber].LoseDialogue;

					//보상처리~
					
					//이벤트를 선택했으니 이걸 로직으로 돌리자... 우후.
					for(int j=0;j<CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardResource.Count;j++)
					{
						switch(CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardResource[j])
						{
						case "10201":
							XmlSaveLoad.Game_Data.RewardGold = XmlSaveLoad.Game_Data.RewardGold + CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j];
							break;
						case "10202":
							XmlSaveLoad.Game_Data.RewardParticle = XmlSaveLoad.Game_Data.RewardParticle + CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j];
							break;
						case "10203":
							XmlSaveLoad.Game_Data.RewardShipIndex.Add( CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j]);
							break;
						case "10204":
							XmlSaveLoad.Game_Data.RewardUnitIndex.Add( CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j]);
							break;
						case "10301":
							XmlSaveLoad.Game_Data.ShipDamage = XmlSaveLoad.Game_Data.ShipDamage + CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardValue [j];
							break;
							
						}
					}
					
					//대화창 내려줌
					ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = string.Empty;
					ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().EndCheck = false;
					
					//그리고 초기화
					for(int i=0;i<3;i++)
					{
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0"+(i+1)+"/SelectDescription").GetComponent<UILabel>().text = string.Empty;
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0"+(i+1)+"/CharacterIcon").GetComponent<UISprite>().spriteName = "Alpha";
					}
					
					//이벤트 스크립트가 리절트에 저장...
                    XmlSaveLoad.Game_Data.InShipMissionNumber = RandomValue;

					//지금 선택한 이벤트정보를 리절트에 저장... 해줌
					XmlSaveLoad.Game_Data.FinalEvent = FinalChoiceEvent;
					
					
					//우주정거장 출신이면..
					if(XmlSaveLoad.Game_Data.SpaceLoungeProduct.Count!=0)
					{
						XmlSaveLoad.Game_Data.SpaceLoungeProduct.Clear();
						
						XmlSaveLoad.Game_Data.SpaceShipItemProductList.Clear();
						
						XmlSaveLoad.Game_Data.SpaceUnitItemProductList.Clear();
						
						CurrentLoungeProductList.Clear();
						CurrentShipItemProductList.Clear();
						CurrentUnitItemProductList.Clear();
					}
					
					
					//함선 선택 세팅
					FinalShipChoiceSetting();
					break;
				// The outcome string is used as an event Index to jump to. If no event has that
				// Index, the loop finds nothing: no rewards are granted, no UI is reset, and the
				// display block redraws the unchanged current event.
				case '5':
					/* 이벤트를 이동..*/
					for(int i=0;i<XmlSaveLoad.XmlScript.EventScriptList.Count;i++)
					{
						// The first event whose Index matches wins, and the break at the end of
						// this block ends the search.
						if(XmlSaveLoad.XmlScript.EventScriptList[i].Index == RandomValue)
						{
							//보상처리~
							//이벤트를 선택했으니 이걸 로직으로 돌리자... 우후.
							for(int j=0;j<CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardResource.Count;j++)
							{
								// Rewards are read before CurrentEventScript is replaced below.
								// After the swap, SelectedSlotNumber would index the new event's
								// options instead.
								switch(CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardResource[j])
								{
								case "10201":
									XmlSaveLoad.Game_Data.RewardGold = XmlSaveLoad.Game_Data.RewardGold + CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j];
									break;
								case "10202":
									XmlSaveLoad.Game_Data.RewardParticle = XmlSaveLoad.Game_Data.RewardParticle + CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j];
									break;
								case "10203":
									XmlSaveLoad.Game_Data.RewardShipIndex.Add( CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j]);
									break;
								case "10204":
									XmlSaveLoad.Game_Data.RewardUnitIndex.Add( CurrentEventScript.SelectScriptNum[SelectedSlotNumber].RewardValue[j]);
									break;
								case "10301":
									XmlSaveLoad.Game_Data.ShipDamage = XmlSaveLoad.Game_Data.ShipDamage + CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardValue [j];
									break;
									
								}
							}

							// From here on, CurrentEventScript is the target event, and the
							// display block at the end draws it as the new dialogue.
							CurrentEventScript = XmlSaveLoad.XmlScript.EventScriptList[i];

							//대화창 내려줌
							ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = string.Empty;
							ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().EndCheck = false;
							
							//그리고 초기화
							for(int j=0;j<3;j++)
							{
								ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0"+(j+1)+"/SelectDescription").GetComponent<UILabel>().text = string.Empty;
								ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0"+(j+1)+"/CharacterIcon").GetComponent<UISprite>().spriteName = "Alpha";
							}


							//우주정거장 출신이면..
							if(XmlSaveLoad.Game_Data.SpaceLoungeProduct.Count!=0)
							{
								XmlSaveLoad.Game_Data.SpaceLoungeProduct.Clear();

								XmlSaveLoad.Game_Data.SpaceShipItemProductList.Clear();

								XmlSaveLoad.Game_Data.SpaceUnitItemProductList.Clear();

								CurrentLoungeProductList.Clear();
								CurrentShipItemProductList.Clear();
								CurrentUnitItemProductList.Clear();
							}
							// This break only leaves the search loop. The break that follows
							// leaves the outcome switch.
							break;
						}
					}
					break;
				// For outcome '9', InShipMissionNumber is stored and the in-game scene coroutine
				// starts. No rewards are applied and no dialogue UI is reset, and the return skips
				// the display block.
				case '9':
					//uniq 처리...

                    XmlSaveLoad.Game_Data.InShipMissionNumber = RandomValue;
				
					//인게임으로 직행...
					StartCoroutine(IngameSceneLoad());
					return;
				}
			}
			else {
				// With no outcomes listed for this level, the option resolves at once. Distance
				// moves, a record is logged, rewards are added, and the bridge returns to the warp
				// UI.
				if(!XmlSaveLoad.InfinityModeCheck)
				{
					// In the normal mode the parsec result is subtracted from PlayDistance, while
					// infinity mode adds it. For example, a ParsecResult of 3 turns 20 into 17
					// normally or 23 in infinity mode.
					XmlSaveLoad.Game_Data.PlayDistance += -FinalChoiceEvent.ParsecResult;
				}
				else 
				{
					XmlSaveLoad.Game_Data.PlayDistance += FinalChoiceEvent.ParsecResult;
				}

				//매번 디스턴스에 파섹을 더해줌...
				XmlSaveLoad.Game_Data.NextEventIndex = FinalChoiceEvent.NextEventIndex;
				// CurrentRemainParsec is increased by ParsecResult in either mode.
				XmlSaveLoad.Game_Data.CurrentRemainParsec += FinalChoiceEvent.ParsecResult;
				
				//이번에 찍은 이벤트의 정보는?! 기록에 남겨놓자!
				XmlSaveLoad.Game_Data.RecordList.Insert(0, new RecordStatus(FinalChoiceEvent, UnityEngine.Random.Range(-215, 215)));
				
				//5개가 모이면 한개를 뺀다~
				if(XmlSaveLoad.Game_Data.RecordList.Count > 5)
				{
					// Each new record goes to index 0, so the list runs newest first. When a sixth
					// entry arrives, RemoveAt(5) drops the oldest and keeps five. The random value
					// passed to RecordStatus lies in -215 to 214, because the int overload
					// excludes the upper bound.
					XmlSaveLoad.Game_Data.RecordList.RemoveAt(5);
				}
				
				//보상처리~
				for(int i=0;i<CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardResource.Count;i++)
				{
					// This loop reads CurrentEventScript.SelectScriptNum[SelectedSlotNumber]
					// without the Count check used by the resource loops. A no-option event has
					// already returned above.
					switch(CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardResource[i])
					{
					case "10201":
						
						XmlSaveLoad.Game_Data.RewardGold = XmlSaveLoad.Game_Data.RewardGold + CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardValue [i];
						break;
					case "10202":
						XmlSaveLoad.Game_Data.RewardParticle = XmlSaveLoad.Game_Data.RewardParticle + CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardValue [i];
						break;
					case "10203":
                        XmlSaveLoad.Game_Data.RewardShipIndex.Add(CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardValue [i]);
						break;
					case "10204":
                        XmlSaveLoad.Game_Data.RewardUnitIndex.Add(CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardValue [i]);
						break;
					case "10301":
						XmlSaveLoad.Game_Data.ShipDamage = XmlSaveLoad.Game_Data.ShipDamage + CurrentEventScript.SelectScriptNum [SelectedSlotNumber].RewardValue [i];
						break;
						
					}
				}
				//대화창 내려줌
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = string.Empty;
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().EndCheck = false;
				
				//그리고 초기화
				for(int i=0;i<3;i++)
				{
					ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0"+(i+1)+"/SelectDescription").GetComponent<UILabel>().text = string.Empty;
					ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0"+(i+1)+"/CharacterIcon").GetComponent<UISprite>().spriteName = "Alpha";
				}
				

				//보상을 받았으니 우주정거장에 도착했는지 안했는지 정보도 리셋한다.
				XmlSaveLoad.Game_Data.StationCheck = false;
				
				//선택지를 선택하고 다음 이벤트만 뜨고 이벤트를 선택 안하도록 조절
				EventChoice ();
				//UI 갱신...
				EventChoiceUI();
				
				// The dialogue is hidden here, but the display block below still fills it from the
				// current event, since FinalChoiceEvent.TextType is tested again there.
				ButtonMng.BridgeBasic_UI.transform.FindChild("BottomLine").gameObject.SetActive (true);
				ButtonMng.WarpBasic_UI.SetActive (true);
				ButtonMng.Event_Dialogue_UI.SetActive(false);
			}
		}


		//선택한 이벤트의 정보로 대화창을 띄움
		if(FinalChoiceEvent.TextType == "0")
		{
			// The language code picks which title and description pair is shown. A code outside
			// the five handled leaves the title label and the typewriter text unchanged.
			if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
			{
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueTitleLabel").GetComponent<UILabel>().text = CurrentEventScript.Title;
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = ScriptConversion (CurrentEventScript.Description);
			}
			else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
			{
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueTitleLabel").GetComponent<UILabel>().text =  CurrentEventScript.Title_Eng ;
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = ScriptConversion (CurrentEventScript.Description_Eng);
			}
			else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
			{
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueTitleLabel").GetComponent<UILabel>().text =  CurrentEventScript.Title_Dch ;
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = ScriptConversion (CurrentEventScript.Description_Dch);
			}
			else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
			{
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueTitleLabel").GetComponent<UILabel>().text =  CurrentEventScript.Title_Rus ;
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = ScriptConversion (CurrentEventScript.Description_Rus);
			}
			else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
			{
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueTitleLabel").GetComponent<UILabel>().text =  CurrentEventScript.Title_Ukr ;
				ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().mText = ScriptConversion (CurrentEventScript.Description_Ukr);
			}

			// EndCheck is cleared again after the new text is set.
			ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueLabel").GetComponent<TypewriterEffect>().EndCheck = false;
			// The image is looked up by ImageName under the event image folder. A missing asset or
			// a non-texture asset gives null through the as cast.
			ButtonMng.Event_Dialogue_UI.transform.FindChild("DialogueFrame/DialogueTexture").GetComponent<UITexture>().mainTexture = Resources.Load("New UI/Bridge/Event_Imgs/" + CurrentEventScript.ImageName) as Texture;
			// There are exactly three option panels. Options past the third are never shown, and
			// panels past the option count are cleared and hidden in the else branch.
			for(int i = 0; i < 3; i++)
			{
				//가지고 있는 분기점 수만큼, 선택지를 출력한다.
				if(i < CurrentEventScript.SelectScriptNum.Count)
				{
					// Option text follows the same language codes as the title. An unmatched code
					// leaves whatever text the label had.
					if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
					{
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/SelectDescription").GetComponent<UILabel>().text = ScriptConversion (CurrentEventScript.SelectScriptNum[i].ScriptText);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
					{
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/SelectDescription").GetComponent<UILabel>().text = ScriptConversion (CurrentEventScript.SelectScriptNum[i].ScriptText_Eng);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
					{
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/SelectDescription").GetComponent<UILabel>().text = ScriptConversion (CurrentEventScript.SelectScriptNum[i].ScriptText_Dch);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
					{
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/SelectDescription").GetComponent<UILabel>().text = ScriptConversion (CurrentEventScript.SelectScriptNum[i].ScriptText_Rus);
					}
					else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
					{
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/SelectDescription").GetComponent<UILabel>().text = ScriptConversion (CurrentEventScript.SelectScriptNum[i].ScriptText_Ukr);
					}

					//캐릭터 스크립트가 NO로 시작하는 경우가 아니라면 (NO는 캐릭터 없도록)
					if(CurrentEventScript.SelectScriptNum[i].ScriptText.Substring(0 , 3) != "%NO")
					{
						// The icon is chosen by the first three characters of the base ScriptText,
						// whatever the display language. That text needs at least three
						// characters, or Substring throws. A prefix other than "%CH", "%SG" or
						// "%UH" keeps the current sprite but still activates the icon. Infinity
						// mode uses the crew sprites instead of the faces.
						switch (CurrentEventScript.SelectScriptNum[i].ScriptText.Substring(0 , 3)) {
						case "%CH":
							if (!XmlSaveLoad.InfinityModeCheck) {
								ButtonMng.Event_Dialogue_UI.transform.FindChild ("Select_0" + (i + 1) + "/CharacterIcon").GetComponent<UISprite> ().spriteName = "04_ChindyFace";
							} else {
								ButtonMng.Event_Dialogue_UI.transform.FindChild ("Select_0" + (i + 1) + "/CharacterIcon").GetComponent<UISprite> ().spriteName = "00_Dialogue_Crew01";
							}
							break;
						case "%SG":
							if (!XmlSaveLoad.InfinityModeCheck) {
								ButtonMng.Event_Dialogue_UI.transform.FindChild ("Select_0" + (i + 1) + "/CharacterIcon").GetComponent<UISprite> ().spriteName = "04_GreyFace";
							} else {
								ButtonMng.Event_Dialogue_UI.transform.FindChild ("Select_0" + (i + 1) + "/CharacterIcon").GetComponent<UISprite> ().spriteName = "00_Dialogue_Crew02";
							}
							break;
						case "%UH":
							if (!XmlSaveLoad.InfinityModeCheck) {
								ButtonMng.Event_Dialogue_UI.transform.FindChild ("Select_0" + (i + 1) + "/CharacterIcon").GetComponent<UISprite> ().spriteName = "04_UnhappyFace";
							} else {
								ButtonMng.Event_Dialogue_UI.transform.FindChild ("Select_0" + (i + 1) + "/CharacterIcon").GetComponent<UISprite> ().spriteName = "00_Dialogue_Crew03";
							}
							break;
						}
						// The icon is shown for any prefix except "%NO".
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/CharacterIcon").gameObject.SetActive(true);
					}
					else
					{
						// A "%NO" prefix hides the character icon for this option.
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/CharacterIcon").gameObject.SetActive(false);
					}


					//분기점의 아이템슬롯 갯수 조절
					for(int j=0;j<2;j++)
					{						
						//분기점에 저장된 자원을 요구할 경우와 리워드가 동시에 출력되지 않도록 설정함
						//1. 요구하는 자원이 존재하는 경우를 처리함
						if(CurrentEventScript.SelectScriptNum[i].RequireResource.Count != 0)
						{
							
							// Each option has two item slots. When an option has any requirement,
							// only its requirements are drawn and its rewards are not. Slots past
							// the requirement count are hidden; for example, one requirement shows
							// slot 1 and hides slot 2.
							if(j < CurrentEventScript.SelectScriptNum[i].RequireResource.Count)
							{
								ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)).gameObject.SetActive(true);
								
								//요구하는 자원 슬롯들의 아이콘을 변경처리
								switch(CurrentEventScript.SelectScriptNum[i].RequireResource[j])
								{
								case "10101":
									ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Icon").GetComponent<UISprite>().spriteName = "99_Resource_Gold";
									break;
								case "10102":
									ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Icon").GetComponent<UISprite>().spriteName = "99_Resource_A_Particle";
									break;
								}
								// The "n0" format prints the number with no decimals and culture
								// group separators, so 1500 shows as "1,500" under an English
								// culture. Requirement values are colored red.
								ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text =  CurrentEventScript.SelectScriptNum[i].RequireValue[j].ToString("n0");
								ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().color = Color.red;
							}
							else
							{
								ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)).gameObject.SetActive(false);
							}
						}
						//2. 보상으로 받는 자원이 존재하는 경우를 처리함
						else
						{
							// Reward slots are drawn only for options without requirements. An
							// option with neither hides both slots.
							if(CurrentEventScript.SelectScriptNum[i].RewardResource.Count != 0)
							{
								
								// Reward values are shown white. Gold and particles are prefixed
								// with "+ ", so 50 shows as "+ 50".
								if(j < CurrentEventScript.SelectScriptNum[i].RewardResource.Count)
								{
									ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)).gameObject.SetActive(true);
									
									//요구하는 자원 슬롯들의 아이콘을 변경처리
									switch(CurrentEventScript.SelectScriptNum[i].RewardResource[j])
									{
									case "10201":
										ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Icon").GetComponent<UISprite>().spriteName = "99_Resource_Gold";
										ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text =  "+ "+ CurrentEventScript.SelectScriptNum[i].RewardValue[j];
										break;
									case "10202":
										ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Icon").GetComponent<UISprite>().spriteName = "99_Resource_A_Particle";
										ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = "+ " + CurrentEventScript.SelectScriptNum[i].RewardValue[j];
										break;
									case "10203":
										ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Icon").GetComponent<UISprite>().spriteName = "70_Reward_Fleet_Icon";
										
										
										// For a ship reward, the slot shows the ship's name rather
										// than a number. The name is found by matching RewardValue
										// against each status node's Index text.
										TextAsset txt_U = (TextAsset) Resources.Load("XML/Ship/Inship_User_Vessel_Status");
										XmlDocument xml_U = new XmlDocument();
										
										xml_U.LoadXml(txt_U.text);
										XmlNodeList key_U = xml_U.GetElementsByTagName("UserVesselStatus");
										
										//데이터를 읽어옴
										txt_U = (TextAsset) Resources.Load ("XML/Text/Resource_String_Ship_Status");
										xml_U = new XmlDocument();
										xml_U.LoadXml(txt_U.text);
										// The name table is taken from the children of the string
										// document's last child node, so the root element must
										// come last in that file.
										XmlNodeList subKey_U = ((XmlElement)xml_U.LastChild).ChildNodes;
										
										foreach(XmlNode targetNode_U in key_U)
										{
											// The index is compared as text, so the RewardValue 12
											// matches an Index of "12" but not "012".
											string find_U = targetNode_U["Index"].InnerText;
											//찾으려는 값이 텍스트 싹다 뒤지면서 찾게끔
											if (find_U == CurrentEventScript.SelectScriptNum[i].RewardValue[j].ToString())
											{
												for(int q = 0; q < subKey_U.Count; q++)
												{
													// A name is found when the status node's Namekor
													// text equals a table entry's InnerXml. The entry's
													// attribute for the current language then becomes
													// the label text. If nothing matches, the label
													// keeps its previous text.
													if(targetNode_U["Namekor"].InnerText == subKey_U[q].InnerXml)
													{
														if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subKey_U[q].Attributes["Kor"].InnerText;
														}
														else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subKey_U[q].Attributes["Eng"].InnerText;
														}
														else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subKey_U[q].Attributes["Dch"].InnerText;
														}
														else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subKey_U[q].Attributes["Rus"].InnerText;
														}
														else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subKey_U[q].Attributes["Ukr"].InnerText;
														}
													}
												}		
											}
										}
										
										
										
										
										
										break;
									case "10204":
										ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Icon").GetComponent<UISprite>().spriteName = "70_Reward_Soldier_Icon";
										
										// A unit reward works like a ship reward, but against the
										// unit status and unit string files, matching on the
										// NameKor element.
										TextAsset txt_u = (TextAsset) Resources.Load("XML/Unit/Ingame_User_Status");
										XmlDocument xml_u = new XmlDocument();
										
										xml_u.LoadXml(txt_u.text);
										XmlNodeList keys_u = xml_u.GetElementsByTagName("Status");
										
										//데이터를 읽어옴
										txt_u = (TextAsset) Resources.Load ("XML/Text/Resource_String_Unit_Status");
										xml_u = new XmlDocument();
										xml_u.LoadXml(txt_u.text);
										XmlNodeList subkey_u = ((XmlElement)xml_u.LastChild).ChildNodes;
										
										foreach(XmlNode targetNode_u in keys_u)
										{
											string find_u = targetNode_u["Index"].InnerText;
											//찾으려는 값이 텍스트 싹다 뒤지면서 찾게끔
											if (find_u == CurrentEventScript.SelectScriptNum[i].RewardValue[j].ToString())
											{
												for(int q = 0; q < subkey_u.Count; q++)
												{
													if(targetNode_u["NameKor"].InnerText == subkey_u[q].InnerXml)
													{
														if(XmlSaveLoad.Status_Data.GameLanguage == "Kor")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subkey_u[q].Attributes["Kor"].InnerText;
														}
														else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subkey_u[q].Attributes["Eng"].InnerText;
														}
														else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subkey_u[q].Attributes["Dch"].InnerText;
														}
														else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subkey_u[q].Attributes["Rus"].InnerText;
														}
														else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr")
														{
															ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text = subkey_u[q].Attributes["Ukr"].InnerText;
														}
													}
												}		
											}
										}
										
										
										
										
										
										
										break;
									case "10301":
										ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Icon").GetComponent<UISprite>().spriteName = "99_Hull_Damage";
										// The ship damage reward is displayed as a loss. A value
										// of 10 shows "-10 %".
										ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().text =  "-" + CurrentEventScript.SelectScriptNum[i].RewardValue[j] + " %";
										break;
									}
									// Only reward slots are colored white here. Requirement slots
									// keep the red set above.
									ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)+"/Value").GetComponent<UILabel>().color = Color.white;
								}
								else
								{
									ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)).gameObject.SetActive(false);
								}
							}
							else
							{
								// An option with neither requirements nor rewards hides both item
								// slots.
								ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)).gameObject.SetActive(false);
							}
						}					
					}
				}
				else
				{
					// For panels without an option, the text is cleared and the icon and both item
					// slots are hidden.
					ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) +"/SelectDescription").GetComponent<UILabel>().text = string.Empty;
					ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) +"/CharacterIcon").gameObject.SetActive(false);
					for(int j=0;j<2;j++)
					{
						ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1) + "/ItemSlot_0"+(j+1)).gameObject.SetActive(false);
					}
				}

				// Each Select_0N panel object is set inactive after its contents are filled,
				// whether or not it holds an option.
				ButtonMng.Event_Dialogue_UI.transform.FindChild("Select_0" + (i+1)).gameObject.SetActive(false);
			}
		}
	}
}
