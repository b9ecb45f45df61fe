/*
 * Builds the bridge's sortie screens and launches the mission scene. FinalUnitChoiceSetting and
 * FinalShipChoiceSetting fill a scrolling grid with one slot per saved unit or ship. Entries
 * listed in FinalUnit or FinalShip are marked as chosen. InGameLoad and InShipLoad refuse to start
 * unless at least one of those three picks is set. They then copy the event's parsec result and
 * next event index into Game_Data and load "03_ClearLoadScene" asynchronously. The file also
 * applies single research results to a saved unit or ship, and handles the background slider and
 * app pause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

public partial class Bridge_Manager : MonoBehaviour
{
	/// <summary>
	/// Fills the unit choice panel from XmlSaveLoad.Game_Data.UnitInfo and stores NCN as the active
	/// mission number.
	/// </summary>
	public void FinalUnitChoiceSetting (string NCN) // 최종 지휘 함장 선발 설정
	{
		// Swaps the BGM only while the Main clip is loaded, so reopening the panel while Prepare
		// already plays does not restart it.
		if (ButtonMng.transform.FindChild ("BGM").GetComponent<AudioSource> ().clip == Main) {
			ButtonMng.transform.FindChild ("BGM").GetComponent<AudioSource> ().clip = Prepare;
			ButtonMng.transform.FindChild ("BGM").GetComponent<AudioSource> ().Play ();
		}
		XmlSaveLoad.Game_Data.InShipMissionNumber = NCN;	// 해당 우주사건 활성화 변수 할당

		// Shows the unit count as two digits, so 7 units reads "07".
		ButtonMng.UnitChoice_UI.transform.FindChild ("SlotNumber").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo.Count.ToString ("00");

		GameObject SelectUnitSlot_P = Resources.Load ("Prefab/Bridge/UIModel/SelectUnitSlot") as GameObject; // UI모델 로드
		for (int a = 0; a < XmlSaveLoad.Game_Data.UnitInfo.Count; a++) { 
			// UI 오브젝트 추가
			GameObject UnitObj;
			// Grid children are reused by index and reactivated; only indices past the current
			// child count get a new slot. A new slot at a = 2 gets x = -400 + 470 * 2 = 540.
			if(a < ButtonMng.UnitChoice_UI.transform.FindChild ("Scroll View/Grid").childCount){
				UnitObj = ButtonMng.UnitChoice_UI.transform.FindChild ("Scroll View/Grid").GetChild (a).gameObject;
				UnitObj.SetActive (true);
			}
			else{
				UnitObj = Instantiate (SelectUnitSlot_P, Vector3.zero, Quaternion.identity)as GameObject;
				UnitObj.transform.parent = ButtonMng.UnitChoice_UI.transform.FindChild ("Scroll View/Grid");
				UnitObj.transform.localScale = Vector3.one;
				UnitObj.transform.localPosition = new Vector3 (-400+470*a, 0, 0); 
			}

			// 무기장비 미연구 예외 처리
			UnitObj.name = a.ToString ();
			// Removes slot children whose names start with '2'. Unity's Destroy takes effect at
			// the end of the frame, so childCount and the indices stay stable while this loop
			// runs.
			for (int b = 0; b < UnitObj.transform.childCount; b++) { 
				if (UnitObj.transform.GetChild (b).name [0] == '2') {
					Destroy (UnitObj.transform.GetChild (b).gameObject);
				}
			}
			// 임무 수행 함장인지
			for (int b = 0; b < 3; b++) {
				if (a == XmlSaveLoad.Game_Data.FinalUnit [b]) {
					ButtonMng.UnitChoice_UI.transform.FindChild ("FinalSlot_" + b.ToString ("00") + "/UnitIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.UnitInfo [a].UnitIndex;
					UnitObj.transform.FindChild ("SelectButton").GetComponent<UISprite> ().color = Color.red;
					UnitObj.transform.FindChild ("SelectCheck/Sprite").gameObject.SetActive (true);
					UnitObj.transform.FindChild ("DSelectLabel").GetComponent<UILabel> ().text = ConvertString [17];
					break;
				} else {
					UnitObj.transform.FindChild ("DSelectLabel").GetComponent<UILabel> ().text = ConvertString [16];
				}
			}
				
			// 모델 불러오기 및 기존 모델 제거
			GameObject UnitOriModel = null;
			// Looks for an object named after the UnitIndex directly under UnitChoice_UI; a model
			// is loaded and added only when none is found.
			if (ButtonMng.UnitChoice_UI.transform.FindChild (XmlSaveLoad.Game_Data.UnitInfo [a].UnitIndex) != null) {
				UnitOriModel = ButtonMng.UnitChoice_UI.transform.FindChild (XmlSaveLoad.Game_Data.UnitInfo [a].UnitIndex).gameObject;
			}
			if (UnitOriModel == null) {
				UnitOriModel = Resources.Load ("Prefab/Bridge/Bridge Model/" + XmlSaveLoad.Game_Data.UnitInfo [a].UnitIndex) as GameObject;
				// The sixth character of UnitIndex decides whether weapon gear applies. The second
				// equipment slot's index is used when set, otherwise the first.
				if (XmlSaveLoad.Game_Data.UnitInfo [a].UnitIndex [5] != '2') { // 무기장비를 쓸 수 있을 때
					if (XmlSaveLoad.Game_Data.UnitInfo [a].UnitEquip [1].EquipIndex == null) { 
						UnitInfoWeaponUISetting (UnitOriModel, XmlSaveLoad.Game_Data.UnitInfo [a].UnitEquip [0].EquipIndex);
					} else {
						UnitInfoWeaponUISetting (UnitOriModel, XmlSaveLoad.Game_Data.UnitInfo [a].UnitEquip [1].EquipIndex);
					}
				}
				// The weapon setup is done on the loaded prefab before this clone is made, so the
				// clone carries it. WeaponReset is then called on the same prefab after copying.
				GameObject UnitModel = Instantiate (UnitOriModel, Vector3.zero, Quaternion.identity) as GameObject;
				UnitModel.name = XmlSaveLoad.Game_Data.UnitInfo [a].UnitIndex;
				UnitModel.transform.parent = UnitObj.transform;
				UnitModel.transform.localPosition = new Vector3 (0, 50, 0);
				if (XmlSaveLoad.Game_Data.UnitInfo [a].UnitIndex [5] != '2') {
					WeaponReset (UnitOriModel);
				}
			}

			UnitObj.transform.FindChild ("UnitIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.UnitInfo [a].UnitIndex;
			// Picks the name field for the saved language code. An unknown code leaves the label
			// text unchanged, and the number is 1-based, so index 0 reads "01. ".
			if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
				UnitObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.UnitInfo [a].UnitName;
			} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
				UnitObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.UnitInfo [a].UnitName_Eng;
			} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
				UnitObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.UnitInfo [a].UnitName_Dch;
			} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
				UnitObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.UnitInfo [a].UnitName_Rus;
			} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
				UnitObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.UnitInfo [a].UnitName_Ukr;
			}
			// Health is shown as "current / max".
			UnitObj.transform.FindChild ("HPFrame/DHealthLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.UnitInfo [a].UnitCurrentHealth + " / " + XmlSaveLoad.Game_Data.UnitInfo [a].UnitMaxHealth; // 체력 텍스트

			// 스탯 표시
			UnitObj.transform.FindChild ("Panic").GetComponent<UISprite> ().fillAmount = (float)XmlSaveLoad.Game_Data.UnitInfo [a].PanicStatus / (float)XmlSaveLoad.Game_Data.UnitInfo [a].PanicMaxStatus;
			UnitObj.transform.FindChild ("Fracture").GetComponent<UISprite> ().fillAmount = (float)XmlSaveLoad.Game_Data.UnitInfo [a].FractureStatus / (float)XmlSaveLoad.Game_Data.UnitInfo [a].FractureMaxStatus;
			UnitObj.transform.FindChild ("Bleed").GetComponent<UISprite> ().fillAmount = (float)XmlSaveLoad.Game_Data.UnitInfo [a].BleedStatus / (float)XmlSaveLoad.Game_Data.UnitInfo [a].BleedMaxStatus;
		}
		// Fewer than three entries disables dragging and hides the scroll bar.
		if (XmlSaveLoad.Game_Data.UnitInfo.Count < 3) { // 리스트 개수에 따른 드래그 슬라이더 조절(3개 미만 비활성화, 3개 이상 활성화)
			ButtonMng.UnitChoice_UI.transform.FindChild ("Scroll View").GetComponent<UIScrollView> ().enabled = false;
			ButtonMng.UnitChoice_UI.transform.FindChild ("ScrollBar").gameObject.SetActive (false);
		} else {
			ButtonMng.UnitChoice_UI.transform.FindChild ("Scroll View").GetComponent<UIScrollView> ().enabled = true;
			ButtonMng.UnitChoice_UI.transform.FindChild ("ScrollBar").gameObject.SetActive (true);
		}
		// Runs the text conversion on the whole panel after all slots are filled.
		XmlSaveLoad.XmlScript.TextUIConvert (ButtonMng.UnitChoice_UI);
	}

	/// <summary>
	/// Counts FinalUnit entries equal to -1. When all three are -1, no unit is chosen and nothing
	/// is loaded.
	/// </summary>
	private void InGameLoad () {
		int a = 0;
		for (int b = 0; b < 3; b++) {
			if (XmlSaveLoad.Game_Data.FinalUnit [b] == -1) {
				a++;
			}
		}
		if (a == 3)
			return;

		XmlSaveLoad.Game_Data.MoveParsec = FinalChoiceEvent.ParsecResult; // 파섹 값 할당
		ButtonMng.transform.FindChild ("LoadingPanel").gameObject.SetActive (true); // 로딩 패널 활성화
		// The coroutine is started by name, so the string must match the method name exactly.
		StartCoroutine ("IngameSceneLoad"); // 게임 씬 로드
	}

	/// <summary>
	/// Sets NextEventIndex before any waiting, so it is in place before the load starts. Then waits
	/// half a second and yields once per frame until the async scene load reports isDone.
	/// </summary>
	private IEnumerator IngameSceneLoad () {
		XmlSaveLoad.Game_Data.NextEventIndex = FinalChoiceEvent.NextEventIndex;
		yield return new WaitForSeconds (0.5f); // 로딩 패널 표시를 위한 대기 시간
		var AO = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("03_ClearLoadScene");
		while (!AO.isDone) {
			yield return true;
		}
	}

	/// <summary>
	/// Same flow as the unit panel, using ShipInfo, FinalShip and ShipChoice_UI.
	/// </summary>
	public void FinalShipChoiceSetting() { // 최종 수송선 배치 설정
		if (ButtonMng.transform.FindChild ("BGM").GetComponent<AudioSource> ().clip == Main) {
			ButtonMng.transform.FindChild ("BGM").GetComponent<AudioSource> ().clip = Prepare;
			ButtonMng.transform.FindChild ("BGM").GetComponent<AudioSource> ().Play ();
		}

		ButtonMng.ShipChoice_UI.transform.FindChild ("SlotNumber").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipInfo.Count.ToString ("00");

		GameObject SelectShipSlot_P = Resources.Load ("Prefab/Bridge/UIModel/SelectShipSlot") as GameObject; // UI모델 로드
		for (int a = 0; a < XmlSaveLoad.Game_Data.ShipInfo.Count; a++) {
			GameObject ShipObj;
			if(a < ButtonMng.ShipChoice_UI.transform.FindChild ("Scroll View/Grid").childCount){
				ShipObj = ButtonMng.ShipChoice_UI.transform.FindChild ("Scroll View/Grid").GetChild (a).gameObject;
				ShipObj.SetActive (true);
			}
			else{
				ShipObj = Instantiate (SelectShipSlot_P, Vector3.zero, Quaternion.identity)as GameObject;
				ShipObj.transform.parent = ButtonMng.ShipChoice_UI.transform.FindChild ("Scroll View/Grid");
				ShipObj.transform.localScale = Vector3.one;
				ShipObj.transform.localPosition = new Vector3 (-400+470*a, 0, 0); 
			}

			// 필요없는 UI요소 제거
			ShipObj.name = a.ToString ();
			for (int b = 0; b < ShipObj.transform.childCount; b++) {
				// Here the children whose names start with '1' are destroyed, the opposite set
				// from the unit slots.
				if (ShipObj.transform.GetChild (b).name [0] == '1') {
					Destroy (ShipObj.transform.GetChild (b).gameObject);
				}
			}

			// Uses the same three-entry match as the unit panel, applied to FinalShip. The button
			// is looked up as "SeleteButton", so the prefab child must carry that exact name.
			for (int b = 0; b < 3; b++) { // 임무 수행 수송선 식별
				if (a == XmlSaveLoad.Game_Data.FinalShip [b]) {
					ButtonMng.ShipChoice_UI.transform.FindChild ("FinalSlot_" + b.ToString ("00") + "/ShipIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.ShipInfo [a].ShipIndex;
					ShipObj.transform.FindChild ("SeleteButton").GetComponent<UISprite> ().color = Color.red;
					ShipObj.transform.FindChild ("SelectCheck/Sprite").gameObject.SetActive (true);
					ShipObj.transform.FindChild ("DSelectLabel").GetComponent<UILabel> ().text = ConvertString [17];
					break;
				} else {
					ShipObj.transform.FindChild ("DSelectLabel").GetComponent<UILabel> ().text = ConvertString [16];
				}
			}

			GameObject ShipModel = null;
			// There is no lookup for an existing model: each call makes a new ship model and
			// places it 320 units up inside the slot, without any weapon setup.
			ShipModel = Instantiate (Resources.Load ("Prefab/Bridge/Bridge Model/" + XmlSaveLoad.Game_Data.ShipInfo [a].ShipIndex), Vector3.zero, Quaternion.identity) as GameObject;
			ShipModel.name = XmlSaveLoad.Game_Data.ShipInfo [a].ShipIndex.ToString ();
			ShipModel.transform.parent = ShipObj.transform;
			ShipModel.transform.localPosition = new Vector3 (0, 320, 0);


			ShipObj.transform.FindChild ("ShipIcon").GetComponent<UISprite> ().spriteName = XmlSaveLoad.Game_Data.ShipInfo [a].ShipIndex;
			if (XmlSaveLoad.Status_Data.GameLanguage == "Kor") {
				ShipObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo [a].ShipName;
			} else if (XmlSaveLoad.Status_Data.GameLanguage == "Eng") {
				ShipObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo [a].ShipName_Eng;
			} else if (XmlSaveLoad.Status_Data.GameLanguage == "Dch") {
				ShipObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo [a].ShipName_Dch;
			} else if (XmlSaveLoad.Status_Data.GameLanguage == "Rus") {
				ShipObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo [a].ShipName_Rus;
			} else if (XmlSaveLoad.Status_Data.GameLanguage == "Ukr") {
				ShipObj.transform.FindChild ("Name/DisLabel").GetComponent<UILabel> ().text = (a + 1).ToString ("00") + ". " + XmlSaveLoad.Game_Data.ShipInfo [a].ShipName_Ukr;
			}

			ShipObj.transform.FindChild ("HPFrame/DHealthLabel").GetComponent<UILabel> ().text = XmlSaveLoad.Game_Data.ShipInfo [a].ShipCurrentHealth + " / " + XmlSaveLoad.Game_Data.ShipInfo [a].ShipMaxHealth; // 체력 텍스트
			ShipObj.transform.FindChild ("Engine").GetComponent<UISprite> ().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo [a].EngineStatus / (float)XmlSaveLoad.Game_Data.ShipInfo [a].EngineMaxStatus;
			ShipObj.transform.FindChild ("Generator").GetComponent<UISprite> ().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo [a].GeneratorStatus / (float)XmlSaveLoad.Game_Data.ShipInfo [a].GeneratorMaxStatus;
			ShipObj.transform.FindChild ("Crack").GetComponent<UISprite> ().fillAmount = (float)XmlSaveLoad.Game_Data.ShipInfo [a].CrackStatus / (float)XmlSaveLoad.Game_Data.ShipInfo [a].CrackMaxStatus;
		}
		// The same under-three rule for dragging and the scroll bar applies to ships.
		if (XmlSaveLoad.Game_Data.ShipInfo.Count < 3) { // 리스트 개수에 따른 드래그 슬라이더 조절(3개 미만 비활성화, 3개 이상 활성화)
			ButtonMng.ShipChoice_UI.transform.FindChild ("Scroll View").GetComponent<UIScrollView> ().enabled = false;
			ButtonMng.ShipChoice_UI.transform.FindChild ("ScrollBar").gameObject.SetActive (false);
		} else {
			ButtonMng.ShipChoice_UI.transform.FindChild ("Scroll View").GetComponent<UIScrollView> ().enabled = true;
			ButtonMng.ShipChoice_UI.transform.FindChild ("ScrollBar").gameObject.SetActive (true);
		}
		XmlSaveLoad.XmlScript.TextUIConvert (ButtonMng.ShipChoice_UI);
	}

	/// <summary>
	/// Mirrors InGameLoad, but checks FinalShip for at least one entry that is not -1.
	/// </summary>
	private void InShipLoad () {
		int a = 0;
		for (int b = 0; b < 3; b++) {
			if (XmlSaveLoad.Game_Data.FinalShip [b] == -1) {
				a++;
			}
		}
		if (a == 3)
			return;

		XmlSaveLoad.Game_Data.MoveParsec = FinalChoiceEvent.ParsecResult; // 파섹 값 할당
		ButtonMng.transform.FindChild ("LoadingPanel").gameObject.SetActive (true); // 로딩 패널 활성화
		// The name string must match InshipSceneLoad exactly, including its lower-case "s".
		StartCoroutine ("InshipSceneLoad"); // 게임 씬 로드
	}

	/// <summary>
	/// Same timing and target scene as IngameSceneLoad.
	/// </summary>
	private IEnumerator InshipSceneLoad () {
		XmlSaveLoad.Game_Data.NextEventIndex = FinalChoiceEvent.NextEventIndex;
		yield return new WaitForSeconds (0.5f); // 로딩 패널 표시를 위한 대기 시간
		var AO = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("03_ClearLoadScene");
		while (!AO.isDone) {
			yield return true;
		}
	}

	/// <summary>
	/// UIProgressBar.current is the bar that raised the change event. Its value is mapped linearly
	/// to an x offset for BGSpace, so 0 gives -1000, 0.25 gives -750 and 1 gives 0.
	/// </summary>
	public void Slider_Change() {
		float SliderValue = UIProgressBar.current.value;
		transform.FindChild ("BGSpace").transform.localPosition = new Vector3 (Mathf.RoundToInt (1000 * SliderValue - 1000), 0, 0);
	}

	/// <summary>
	/// Unity calls this when the app loses or regains focus on pause. The options menu is opened
	/// only on pause and only while no warp is in progress.
	/// </summary>
	private void OnApplicationPause (bool pause) {
		if (pause && !ButtonMng.WarpCheck) {
			ButtonMng.Option ();
		}
	}

	/// <summary>
	/// Copies the unit at UnitSlotNum and changes one stat chosen by the research code, using
	/// Effect[0] rounded to the nearest integer. The copy is then stored back into Game_Data. Codes
	/// not listed here change nothing, but the copy is still stored.
	/// </summary>
	public void UnitResearchApply (int UnitSlotNum, ResearchInfo Research) { // 유닛 독립 연구 즉시 적용
		int ResearchEffectRount = 0;
		UnitInfomation UnitInfo = XmlSaveLoad.Game_Data.UnitInfo [UnitSlotNum];

		if (Research.ResearchIndex == "1010203" || Research.ResearchIndex == "1010402" || Research.ResearchIndex == "1010502") { // 체력 증강
			ResearchEffectRount = Mathf.RoundToInt (Research.Effect [0]);
			// With an armor health percent set, the research also raises the buff health. For
			// example, Effect 20 at 50 percent adds round(20 * 50 * 0.01) = 10 to UnitBuffHealth
			// and 20 + 10 = 30 to UnitMaxHealth; without a percent, max health rises by 20.
			if (UnitInfo.UnitBuffHealthPercent != 0) { // 방어구 장비 착용시 최대체력 퍼센티지 도포
				UnitInfo.UnitBuffHealth += Mathf.RoundToInt (ResearchEffectRount * UnitInfo.UnitBuffHealthPercent * 0.01f); 
				UnitInfo.UnitMaxHealth += ResearchEffectRount + Mathf.RoundToInt (ResearchEffectRount * UnitInfo.UnitBuffHealthPercent * 0.01f);
			} else {
				UnitInfo.UnitMaxHealth += ResearchEffectRount;
			}
		} else if (Research.ResearchIndex == "1010105") { // 명중률 증가
			ResearchEffectRount = Mathf.RoundToInt (Research.Effect [0]); 
			UnitInfo.DefaultDamage += ResearchEffectRount;
		} else if (Research.ResearchIndex == "1010304" || Research.ResearchIndex == "1010605" || Research.ResearchIndex == "1010904") { // 회피율 증가
			ResearchEffectRount = Mathf.RoundToInt (Research.Effect [0]); 
			UnitInfo.DefaultDodge += ResearchEffectRount;
		} else if (Research.ResearchIndex == "1010603") { // 치명타율 증가
			ResearchEffectRount = Mathf.RoundToInt (Research.Effect [0]); 
			UnitInfo.DefaultCritical += ResearchEffectRount;
		} else if (Research.ResearchIndex == "1011001") { // 준비시간 단축
			ResearchEffectRount = Mathf.RoundToInt (Research.Effect [0]); 
			// Equipment slot 4 is read out, its reload time changed, and stored back into the
			// array, so the change reaches UnitInfo before it is saved.
			Equip UnitWeaponEquip = UnitInfo.UnitEquip [4];
			UnitWeaponEquip.EquipReloadTime += ResearchEffectRount;
			UnitInfo.UnitEquip [4] = UnitWeaponEquip;
		}

		// 정보 저장
		XmlSaveLoad.Game_Data.UnitInfo [UnitSlotNum] = UnitInfo; 
	}

	/// <summary>
	/// Reads the research code from the ship's own research slot. It passes the ship through
	/// OriginalShipResearch and then TumblebugShipResearch, each taking the previous result, and
	/// stores the final result back at ShipSlotNum.
	/// </summary>
	public void ShipResearchApply (int ShipSlotNum, int ResearchSlotNum) { // 수송선 독립 연구 즉시 적용
		ShipInfomation ShipInfo = XmlSaveLoad.Game_Data.ShipInfo [ShipSlotNum];
		string ResearchCode = ShipInfo.ShipResearch [ResearchSlotNum].ResearchIndex;
		ShipInfo = OriginalShipResearch (ShipInfo, ResearchSlotNum, ResearchCode);
		ShipInfo = TumblebugShipResearch (ShipInfo, ResearchSlotNum, ResearchCode);
		XmlSaveLoad.Game_Data.ShipInfo [ShipSlotNum] = ShipInfo;
	}
}
