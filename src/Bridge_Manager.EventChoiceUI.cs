/*
 * Builds the warp-choice screen for a bridge that is a partial MonoBehaviour. EventChoiceUI reads
 * the pending choice events in CurrentChoiceEvent and the saved records and status in XmlSaveLoad.
 * It lays out up to three event slots and five record markers with connecting lines, then updates
 * distance, reward, infinity-cost and station panels. In station state it also switches the active
 * panel, background music and saved product lists. CancelEvent undoes a slot selection, and the
 * ScrollValue coroutine, which both CancelEvent and callers can start, animates the warp scrollbar
 * to its end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Bridge_Manager : MonoBehaviour
{
	public void EventChoiceUI ()
	{
		// Blanks the event dialogue title and body before anything else is shown, so text from an
		// earlier event does not linger.
		ButtonMng.transform.FindChild ("UI Background").gameObject.SetActive (true);
		UILabel EventLabel = ButtonMng.Event_Dialogue_UI.transform.FindChild ("DialogueFrame/DialogueLabel").GetComponent<UILabel> ();
		string ConvertDayet = string.Empty;
		ButtonMng.Event_Dialogue_UI.transform.FindChild ("DialogueFrame/DialogueTitleLabel").GetComponent<UILabel> ().text = ConvertDayet;
		EventLabel.text = ConvertDayet;
		// The normal-mode and infinity-mode branches lay out the same slots and records, but they
		// differ in three ways. Normal mode can show a boss instead, tints special events, and
		// places slots by negative parsec values. Infinity mode places slots by positive values
		// and also handles reward grades.
		if (!XmlSaveLoad.InfinityModeCheck) {
			// With zero parsecs left in normal mode, the scroll view is replaced by the boss
			// object named after the current level. The only choice is then taken as final, so
			// CurrentChoiceEvent must hold at least one event here.
			if (XmlSaveLoad.Game_Data.CurrentRemainParsec == 0) {
				ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View").gameObject.SetActive (false);
				ButtonMng.WarpBasic_UI.transform.FindChild (XmlSaveLoad.Game_Data.CurrentLevel + "_Boss").gameObject.SetActive (true);
				FinalChoiceEvent = CurrentChoiceEvent [0];
			} else {
				// Spreads the active slots vertically around 0: one slot sits near 0, two sit near
				// ±100, and three sit near 200, 0 and -200. Each gets an integer jitter of -15 to
				// 14 from the integer Random.Range. Any other count leaves the slot positions as
				// they were.
				if (CurrentChoiceEvent.Length == 1) {
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/01_WarpEvent").transform.localPosition = new Vector3 (0, Random.Range (-15, 15), 0);
				} else if (CurrentChoiceEvent.Length == 2) {
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/01_WarpEvent").transform.localPosition = new Vector3 (0, 100 + Random.Range (-15, 15), 0);
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/02_WarpEvent").transform.localPosition = new Vector3 (0, -100 + Random.Range (-15, 15), 0);
				} else if (CurrentChoiceEvent.Length == 3) {
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/01_WarpEvent").transform.localPosition = new Vector3 (0, 200 + Random.Range (-15, 15), 0);
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/02_WarpEvent").transform.localPosition = new Vector3 (0, 0 + Random.Range (-15, 15), 0);
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/03_WarpEvent").transform.localPosition = new Vector3 (0, -200 + Random.Range (-15, 15), 0);
				}
				// CurrentSpace is the anchor that each slot's line and the first record's line
				// point back to.
				Transform Pivot = ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/CurrentSpace");
				for (int i = 0; i < 3; i++) {
					Transform ChoiceEvt = ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/0" + (i + 1) + "_WarpEvent");
					// Only the first three events get a slot, and slots past the event count are
					// hidden.
					if (i < CurrentChoiceEvent.Length) {
						// An event whose Index has '5' as its second character gets the
						// (255,192,0) tint on both the sprite and the TweenColor start, so the
						// tween begins from the same colour. Every other event uses white. Index
						// must have at least two characters.
						if (CurrentChoiceEvent [i].Index [1] == '5') {
							ChoiceEvt.GetComponent<UISprite> ().color = new Color (255.0f / 255.0f, 192.0f / 255.0f, 0.0f / 255.0f);
							ChoiceEvt.GetComponent<TweenColor> ().from = new Color (255.0f / 255.0f, 192.0f / 255.0f, 0.0f / 255.0f);
						} else {
							ChoiceEvt.GetComponent<UISprite> ().color = ChoiceEvt.GetComponent<TweenColor> ().from = Color.white;
						}
						ChoiceEvt.gameObject.SetActive (true);
						ChoiceEvt.GetComponent<UISprite> ().spriteName = CurrentChoiceEvent [i].IconResourceName;
						// X moves right by 25 for each parsec beyond -15. For example,
						// ParsecResult -20 gives (20-15)*25-700 = -575. Any value above -15 is
						// pinned at -700.
						if (CurrentChoiceEvent [i].ParsecResult <= -15) {
							ChoiceEvt.localPosition = new Vector3 ((Mathf.Abs (CurrentChoiceEvent [i].ParsecResult) - 15) * 25 - 700, ChoiceEvt.localPosition.y, 0);
						} else {
							ChoiceEvt.localPosition = new Vector3 (-700, ChoiceEvt.localPosition.y, 0);
						}
						// Point 1 of the slot's line is set to the offset from the slot to the
						// pivot. This runs after the slot's x and y are final, so the offset
						// matches the slot's new position.
						ChoiceEvt.GetComponent<LineRenderer> ().SetPosition (1, new Vector3 (Pivot.localPosition.x - ChoiceEvt.localPosition.x, Pivot.localPosition.y - ChoiceEvt.localPosition.y, 0));
						ChoiceEvt.FindChild ("Parsec/DLabel").GetComponent<UILabel> ().text = CurrentChoiceEvent [i].ParsecResult.ToString ();
					} else {
						ChoiceEvt.gameObject.SetActive (false);
					}
				}
				// Places up to five saved records in a trail to the left: x = -1200 - 250*i, so
				// record 0 is at -1200 and record 4 at -2200. Each record's y comes from its saved
				// YaxisPosition. Records beyond the list count are hidden.
				for (int i = 0; i < 5; i++) {
					if (i < XmlSaveLoad.Game_Data.RecordList.Count) {
						Transform Record = ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + i.ToString ("00") + "_Record");
						Record.GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.RecordList [i].IconIndex;
						Record.FindChild ("Parsec/DLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.RecordList [i].Parsec.ToString ();
						Record.localPosition = new Vector3 (-(250 * i) - 1200, XmlSaveLoad.Game_Data.RecordList [i].YaxisPosition, 0);
						// Record 0 links to the pivot and each later record links to the record
						// before it, forming a chain. The earlier record was already moved in a
						// previous pass of this loop, so its current position is used.
						if (i == 0) {
							Record.GetComponent<LineRenderer> ().SetPosition (1, new Vector3 (Pivot.localPosition.x - Record.localPosition.x, Pivot.localPosition.y - Record.localPosition.y, 0));
						} else {
							Transform LineRendererRecord = ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + (i - 1).ToString ("00") + "_Record");
							Record.GetComponent<LineRenderer> ().SetPosition (1, new Vector3 (LineRendererRecord.localPosition.x - Record.localPosition.x, LineRendererRecord.localPosition.y - Record.localPosition.y, 0));
						}
						Record.gameObject.SetActive (true);
					} else {
						ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + i.ToString ("00") + "_Record").gameObject.SetActive (false);
					}
				}
			}
		} else {	
			if (CurrentChoiceEvent.Length == 1) {
				ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/01_WarpEvent").transform.localPosition = new Vector3 (0, Random.Range (-15, 15), 0);
			} else if (CurrentChoiceEvent.Length == 2) {
				ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/01_WarpEvent").transform.localPosition = new Vector3 (0, 100 + Random.Range (-15, 15), 0);
				ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/02_WarpEvent").transform.localPosition = new Vector3 (0, -100 + Random.Range (-15, 15), 0);
			} else if (CurrentChoiceEvent.Length == 3) {
				ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/01_WarpEvent").transform.localPosition = new Vector3 (0, 200 + Random.Range (-15, 15), 0);
				ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/02_WarpEvent").transform.localPosition = new Vector3 (0, 0 + Random.Range (-15, 15), 0);
				ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/03_WarpEvent").transform.localPosition = new Vector3 (0, -200 + Random.Range (-15, 15), 0);
			}
			Transform Pivot2 = ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/CurrentSpace");
			
			for (int i = 0; i < 3; i++) {
				Transform ChoiceEvt = ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/0" + (i + 1) + "_WarpEvent");
				if (i < CurrentChoiceEvent.Length) {
					ChoiceEvt.gameObject.SetActive (true);
					ChoiceEvt.GetComponent<UISprite> ().spriteName = CurrentChoiceEvent [i].IconResourceName;
					// In infinity mode slots move right by 25 for each parsec beyond +15. For
					// example, 19 gives (19-15)*25-700 = -600, and anything below 15 stays at
					// -700.
					if (CurrentChoiceEvent [i].ParsecResult >= 15) {
						ChoiceEvt.localPosition = new Vector3 ((CurrentChoiceEvent [i].ParsecResult - 15) * 25 - 700, ChoiceEvt.localPosition.y, 0);
					} else {
						ChoiceEvt.localPosition = new Vector3 (-700, ChoiceEvt.localPosition.y, 0);
					}
					ChoiceEvt.GetComponent<LineRenderer> ().SetPosition (1, new Vector3 (Pivot2.localPosition.x - ChoiceEvt.localPosition.x, Pivot2.localPosition.y - ChoiceEvt.localPosition.y, 0));
					ChoiceEvt.FindChild ("Parsec/DLabel").GetComponent<UILabel> ().text = CurrentChoiceEvent [i].ParsecResult.ToString ();
				} else {
					ChoiceEvt.gameObject.SetActive (false);
				}
			}
			for (int i = 0; i < 5; i++) {
				if (i < XmlSaveLoad.Game_Data.RecordList.Count) {
					Transform Record = ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + i.ToString ("00") + "_Record");
					Record.GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.RecordList [i].IconIndex;
					Record.FindChild ("Parsec/DLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.RecordList [i].Parsec.ToString ();
					Record.localPosition = new Vector3 (-(250 * i) - 1200, XmlSaveLoad.Game_Data.RecordList [i].YaxisPosition, 0);
					if (i == 0) {
						Record.GetComponent<LineRenderer> ().SetPosition (1, new Vector3 (Pivot2.localPosition.x - Record.localPosition.x, Pivot2.localPosition.y - Record.localPosition.y, 0));
					} else {
						Transform LineRendererRecord = ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + (i - 1).ToString ("00") + "_Record");
						Record.GetComponent<LineRenderer> ().SetPosition (1, new Vector3 (LineRendererRecord.localPosition.x - Record.localPosition.x, LineRendererRecord.localPosition.y - Record.localPosition.y, 0));
					}
					Record.gameObject.SetActive (true);
				} else {
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + i.ToString ("00") + "_Record").gameObject.SetActive (false);
				}
			}
			// Looks up the reward bracket whose ObjectiveWarpParsec range holds the remaining
			// parsecs. Node i-1 gives the lower bound and the cost, and node i gives the exclusive
			// upper bound. For example, with thresholds 0, 50 and 100 and 70 parsecs left, bracket
			// i=2 matches and the cost comes from node 1. A value at or past the last threshold
			// matches no bracket.
			TextAsset InfinityAsset = Resources.Load ("XML/Infinity/Infinite_Reward") as TextAsset;
			System.Xml.XmlDocument XMLDoc = new System.Xml.XmlDocument ();
			XMLDoc.LoadXml (InfinityAsset.text);
			System.Xml.XmlNodeList RewardNode = XMLDoc.GetElementsByTagName ("Reward");
			for (int i = 1; i < RewardNode.Count; i++) {
				if (int.Parse (RewardNode [i - 1] ["ObjectiveWarpParsec"].InnerText) <= XmlSaveLoad.Game_Data.CurrentRemainParsec && int.Parse (RewardNode [i] ["ObjectiveWarpParsec"].InnerText) > XmlSaveLoad.Game_Data.CurrentRemainParsec) {
					// The stored InfinityRewardGrade stops the same bracket from paying twice when
					// this method runs again. A new bracket adds its cost to InfinityCost, shows
					// the cost popup and stops the search.
					if (XmlSaveLoad.Status_Data.InfinityRewardGrade != i) {
						int Cost = int.Parse (RewardNode [i - 1] ["RewardCost"].InnerText);
						XmlSaveLoad.Status_Data.InfinityRewardGrade = i;
						XmlSaveLoad.Status_Data.InfinityCost += Cost;
						ButtonMng.transform.FindChild ("Root UI 99 RewardCost/Frame/Label").GetComponent<UILabel> ().text = Cost + XmlSaveLoad.XmlScript.StringConvert ("Resource_String_Bridge", "INFINITE_TEXT_TITLE_05");
						ButtonMng.transform.FindChild ("Root UI 99 RewardCost").gameObject.SetActive (true);
						break;
					}
				}
			}
			// The top line always shows the running InfinityCost in infinity mode, taking the
			// place of the normal count label.
			ButtonMng.BridgeBasic_UI.transform.FindChild ("TopLine/InfinityCost/DynamicLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Status_Data.InfinityCost.ToString ();
			ButtonMng.BridgeBasic_UI.transform.FindChild ("TopLine/InfinityCost").gameObject.SetActive (true);
			ButtonMng.BridgeBasic_UI.transform.FindChild ("TopLine/BRIDGE_TEXT_CURRENTCOUNT_01").gameObject.SetActive (false);
		}
		UILabel DistanceLabel = ButtonMng.BridgeBasic_UI.transform.FindChild ("TopLine/DistanceNumberLabel").GetComponent<UILabel> ();
		// The remaining-parsec value is written to both the CurrentSpace marker and the top
		// distance label.
		ConvertDayet = XmlSaveLoad.Game_Data.CurrentRemainParsec.ToString ();
		ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/CurrentSpace/Parsec/DLabel").GetComponent<UILabel> ().text = ConvertDayet;
		DistanceLabel.text = ConvertDayet;
		// The reward panel opens if any gold, particle, ship or unit reward, or any ship damage,
		// is pending; otherwise it is hidden.
		if (XmlSaveLoad.Game_Data.RewardGold != 0 || XmlSaveLoad.Game_Data.RewardParticle != 0 || XmlSaveLoad.Game_Data.RewardShipIndex.Count != 0 || XmlSaveLoad.Game_Data.RewardUnitIndex.Count != 0 || XmlSaveLoad.Game_Data.ShipDamage != 0) {
			RewardUI ();
		} else {
			ButtonMng.Reward_UI.SetActive (false);
		}
		// In station state the bridge and warp list texts are converted, and all five boss objects
		// and the warp button are hidden. The current level's boss is then shown again if normal
		// mode is at zero parsecs, because the blanket hide would otherwise remove it.
		if (XmlSaveLoad.Game_Data.StationCheck) {
			XmlSaveLoad.XmlScript.TextUIConvert (transform.FindChild ("Root UI 00 BridgeUI").gameObject);
			XmlSaveLoad.XmlScript.TextUIConvert (transform.FindChild ("Root UI 01 WarpListUI").gameObject);
			transform.FindChild ("Root UI 01 WarpListUI/1_Boss").gameObject.SetActive (false);
			transform.FindChild ("Root UI 01 WarpListUI/2_Boss").gameObject.SetActive (false);
			transform.FindChild ("Root UI 01 WarpListUI/3_Boss").gameObject.SetActive (false);
			transform.FindChild ("Root UI 01 WarpListUI/4_Boss").gameObject.SetActive (false);
			transform.FindChild ("Root UI 01 WarpListUI/5_Boss").gameObject.SetActive (false);
			transform.FindChild ("Root UI 01 WarpListUI/Scroll View/WarpButton").gameObject.SetActive (false);
			if (!XmlSaveLoad.InfinityModeCheck && XmlSaveLoad.Game_Data.CurrentRemainParsec == 0) {
				ButtonMng.WarpBasic_UI.transform.FindChild (XmlSaveLoad.Game_Data.CurrentLevel + "_Boss").gameObject.SetActive (true);
			}
			// Saved station products are copied into the current lists only while those lists are
			// empty. Repeated calls therefore do not append duplicates, and lists that already
			// hold items are not replaced from the save.
			if (CurrentLoungeProductList.Count == 0) {
				if (XmlSaveLoad.Game_Data.SpaceLoungeProduct.Count != 0) {
					for (int i = 0; i < XmlSaveLoad.Game_Data.SpaceLoungeProduct.Count; i++) {
						CurrentLoungeProductList.Add (XmlSaveLoad.Game_Data.SpaceLoungeProduct [i]);
					}
				}
			}
			if (CurrentShipItemProductList.Count == 0) {
				if (XmlSaveLoad.Game_Data.SpaceShipItemProductList.Count != 0) {
					for (int i = 0; i < XmlSaveLoad.Game_Data.SpaceShipItemProductList.Count; i++) {
						CurrentShipItemProductList.Add (XmlSaveLoad.Game_Data.SpaceShipItemProductList [i]);
					}
				}
			}
			if (CurrentUnitItemProductList.Count == 0) {
				if (XmlSaveLoad.Game_Data.SpaceUnitItemProductList.Count != 0) {
					for (int i = 0; i < XmlSaveLoad.Game_Data.SpaceUnitItemProductList.Count; i++) {
						CurrentUnitItemProductList.Add (XmlSaveLoad.Game_Data.SpaceUnitItemProductList [i]);
					}
				}
			}
			// Greys the previously highlighted bottom button and highlights the station button
			// green. Both the sprite and its TweenColor start are changed so the tween does not
			// bring back the old colour.
			ButtonMng.Current_Button.GetComponent<UISprite> ().color = Color.gray;
			ButtonMng.Current_Button.GetComponent<TweenColor> ().from = Color.gray;
			ButtonMng.Current_Button = ButtonMng.BridgeBasic_UI.transform.FindChild ("BottomLine/StationButton").gameObject;
			ButtonMng.Current_Button.GetComponent<UISprite> ().color = ButtonMng.GreenColor;
			ButtonMng.Current_Button.GetComponent<TweenColor> ().from = ButtonMng.GreenColor;
			ButtonMng.Current_Button.SetActive (true);
			// The panel held in Current_UI is hidden before Current_UI is reassigned, so the
			// previously open panel closes and the station panel becomes the only one shown among
			// these.
			ButtonMng.Current_UI.SetActive (false);
			ButtonMng.Lounge_UI.SetActive (false);
			ButtonMng.ServiceCenter_UI.SetActive (false);
			ButtonMng.Store_UI.SetActive (false);
			ButtonMng.BackButton.GetComponent<UISprite> ().color = new Color (0, 170f / 255.0f, 150.0f / 255.0f);
			ButtonMng.BackButton.transform.FindChild ("BackbuttonArrow").GetComponent<UISprite> ().color = Color.white;
			ButtonMng.Current_UI = ButtonMng.Station_UI;
			ButtonMng.CurrentBackUI = ButtonMng.CurrentUIName = "SpaceStation";
			ButtonMng.Current_UI.SetActive (true);
			// The game is saved after the station state and product lists are set.
			XmlSaveLoad.XmlScript.GameData_Save ();
			// The clip is swapped only while the Main clip is loaded, so the station track is not
			// restarted when it is already playing.
			if (ButtonMng.transform.FindChild ("BGM").gameObject.GetComponent<AudioSource> ().clip == Main) {
				ButtonMng.transform.FindChild ("BGM").gameObject.GetComponent<AudioSource> ().clip = Station;
				ButtonMng.transform.FindChild ("BGM").gameObject.GetComponent<AudioSource> ().Play ();
			}
			// ConvertCheck_Station limits the station panel's text conversion to the first time
			// the station is shown.
			if (!ConvertCheck_Station) {
				XmlSaveLoad.XmlScript.TextUIConvert (ButtonMng.Station_UI);
				ConvertCheck_Station = true;
			}
		} else {
			transform.FindChild ("Root UI 00 BridgeUI/BottomLine/StationButton").gameObject.SetActive (false);
			ButtonMng.Station_UI.SetActive (false);
		}
		// The researching list and gold/particle displays are refreshed after all panels above
		// have been set.
		ResearchingListSetting ();
		GoldParticleRefresh ();
	}
	/// <summary>
	/// Coroutine that raises the scrollbar by 0.02 each frame, taking about 50 frames from 0 to 1.
	/// With Active true the scrollbars are updated first, and the loop always takes at least one
	/// step.
	/// </summary>
	IEnumerator ScrollValue (bool Active)
	{
		if (Active) {
			UIScrollBar Scroll = ButtonMng.WarpBasic_UI.transform.FindChild ("ScrollBar").GetComponent<UIScrollBar> ();
			ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View").GetComponent<UIScrollView> ().UpdateScrollbars (true);
			do {
				Scroll.value += 0.02f;
				yield return null;
			} while (Scroll.value < 1.0f);
		} else {
			UIScrollBar Scroll = ButtonMng.WarpBasic_UI.transform.FindChild ("ScrollBar").GetComponent<UIScrollBar> ();
			// With Active false the scrollbar animates only if it is not already exactly 1.
			// Otherwise the scroll view's position is updated directly.
			if (Scroll.value != 1.0f) {
				do {
					Scroll.value += 0.02f;
					yield return null;
				} while (Scroll.value < 1.0f);
			} else {
				ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View").GetComponent<UIScrollView> ().UpdatePosition ();
			}
		}
	}
	/// <summary>
	/// Clears the chosen slot, with -1 meaning no selection, and restores each shown slot's tint by
	/// the same Index rule used in EventChoiceUI.
	/// </summary>
	void CancelEvent ()
	{
		FinalEventSlotNum = -1;
		for (int i = 0; i < 3; i++) {
			if (i < CurrentChoiceEvent.Length) {
				if (CurrentChoiceEvent [i].Index [1] == '5') {
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + (i + 1).ToString ("00") + "_WarpEvent").GetComponent<UISprite> ().color = new Color (255.0f / 255.0f, 192.0f / 255.0f, 0.0f / 255.0f);
				} else {
					ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + (i + 1).ToString ("00") + "_WarpEvent").GetComponent<UISprite> ().color = Color.white;
				}
			}
			// For all three slots, including hidden ones, the Sprite child colour is set with
			// alpha 0 so it is invisible, and the renderer's material is reset to white. The "01"
			// to "03" names built with ToString("00") match the slot names built by EventChoiceUI.
			ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + (i + 1).ToString ("00") + "_WarpEvent/Sprite" + (i + 1)).GetComponent<UISprite> ().color = new Color (2f / 255f, 247f / 255f, 198f / 255f, 0);
			ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/" + (i + 1).ToString ("00") + "_WarpEvent").GetComponent<Renderer> ().material.color = Color.white;
		}
		// Hides the warp button and animates the scrollbar back toward its end.
		ButtonMng.WarpBasic_UI.transform.FindChild ("Scroll View/WarpButton").gameObject.SetActive (false);
		StartCoroutine (ScrollValue (false));
	}
}
