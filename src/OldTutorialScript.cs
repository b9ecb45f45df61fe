/*
 * Runs a scripted tutorial as a step counter, TutorialSequence, which Update checks each frame
 * against unit selection, movement, dialogue progress and enemy deaths to show tooltips, unlock UI
 * and start dialogue. The tooltip and order handlers (ToolTipEnd, MoveOrder, WeaponApply and the
 * once-only Shoot/Aim/Reload prompts) move the counter on between Update's checks. Most branches
 * compare DialogueSequence on InGame_Button_Manager, so dialogue and tutorial progress interlock.
 * Late steps run coroutines: an enemy wave with a camera pan, a camera drift, and finally a random
 * tooltip on a loading panel while the next scene loads asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml; 

public class OldTutorialScript : MonoBehaviour {
    GameMng IngameMng;
    InGame_Button_Manager ButtonMng;
    public GameObject WeaponObject;
    public GameObject[] Prefab;
    public GameObject[] GuardObj;
    /// <summary>
    /// Starts at -1, which waits for dialogue step 2; 40 to 42 are the closing steps, and
    /// ToolTipEnd stops advancing at 40.
    /// </summary>
    public int TutorialSequence = -1;
    bool damagecheck;
    bool guardcheck;
    /// <summary>
    /// Shared by EnemyWave, which starts from the field's default of zero, and TutorialEnd, which
    /// resets it before use.
    /// </summary>
    float Timer;
    bool InitLoadCheck;
    bool shootcheck;
    bool aimcheck;
    bool reloadcheck;
    void Start() {
        IngameMng = Camera.main.GetComponent<GameMng>();
        ButtonMng = transform.root.GetComponent<InGame_Button_Manager>();
    }
    /// <summary>
    /// Any tooltip closed below step 40 advances the counter by one. The odd steps 1 to 9 wait on a
    /// closed tooltip, so the tooltips must be closed in order. The two survival tooltips also
    /// chain to the next tooltip.
    /// </summary>
    void ToolTipEnd(GameObject Obj) {
        Obj.SetActive(false);
        if (TutorialSequence < 40) TutorialSequence += 1;
        if (Obj.name == "SurvivalTooltip_01") {
            transform.FindChild("SurvivalTooltip_02").gameObject.SetActive(true);
        }
        else if (Obj.name == "SurvivalTooltip_02") {
            transform.FindChild("BreakTooltip").gameObject.SetActive(true);
        }
    }
    void Update() {
        // While the game is Ready, all three units are kept at full health so none can die during
        // the tutorial.
        if (IngameMng.Ready) {
            for (int i = 0; i < 3; i++) {
            IngameMng.PU[i].CurrentHealth = IngameMng.PU[i].MaxHealth;
            }
        }
        // Only the first matching branch runs each frame, so an earlier step takes priority over
        // the enemy-death check further down.
        if (TutorialSequence == -1 && ButtonMng.DialogueSequence == 2) {
            for (int i = 0; i < 3; i++) {
                IngameMng.PU[i].GetComponent<WeaponAIM>().MainWeaponObject.SetActive(false);
                IngameMng.PU[i].GetComponent<WeaponAIM>().SubWeaponObject.SetActive(false);
                IngameMng.PU[i].GetComponent<WeaponAIM>().enabled = false;
                IngameMng.PU[i].GetComponent<Animator>().SetTrigger("Tutorial");
                // Hides weapons, aiming and ammo labels until WeaponApply gives them back at step
                // 9.
                IngameMng.PU[i].UnitUI.transform.FindChild("BulletLabel").GetComponent<UILabel>().enabled = false;
            }
            ButtonMng.transform.FindChild("00_BasicFrame/MissionTitle").GetComponent<UILabel>().text = "목표 지점으로 이동";
            TutorialSequence = 0;
        }
        else if (TutorialSequence == 0 && IngameMng.SelectUnitNum != -1) {
            transform.FindChild("OrderTooltip").gameObject.SetActive(true);
            TutorialSequence = 1;
        }
        else if (TutorialSequence == 4 && IngameMng.SelectUnitNum != -1 && IngameMng.PU[IngameMng.SelectUnitNum].MoveTarget[0] != Vector3.zero) {
            transform.FindChild("OrderCancelTooltip").gameObject.SetActive(true);
            TutorialSequence = 5;
        }
        else if (TutorialSequence == 6 && !IngameMng.Ready) {
            for (int i = 0; i < 3; i++) {
                if (Vector3.Distance(WeaponObject.transform.position, IngameMng.PU[i].transform.position) >= 20) return;
            }
                WeaponObject.SetActive(false);
                transform.parent.FindChild("ClickObj").GetComponent<Collider>().enabled = true;
                transform.parent.FindChild("ClickObj/Sprite").GetComponent<TweenPosition>().PlayForward();
                transform.parent.FindChild("ClickObj/Right").GetComponent<TweenPosition>().PlayForward();
                transform.parent.FindChild("ClickObj/Left").GetComponent<TweenPosition>().PlayForward();
                transform.parent.FindChild("ClickObj/Label").GetComponent<UILabel>().enabled = true;
            // Moves the dialogue on by three entries before restarting the dialogue coroutine;
            // steps 10 and 40 use the same sequence.
            ButtonMng.DialogueSequence += 3;
            TutorialSequence += 1;
            transform.parent.FindChild("DialogueUI").gameObject.SetActive(true);
            ButtonMng.StartCoroutine("DialogueCoroutine");
        }
        else if (TutorialSequence == 7 && ButtonMng.DialogueSequence >= 36) {
            GameObject.Find("Particle System").SetActive(false);
            ButtonMng.transform.FindChild("00_BasicFrame/MissionTitle").GetComponent<UILabel>().text = "무기 상자와 상호 작용";
            transform.FindChild("WeaponActiveTooltip").gameObject.SetActive(true);
            TutorialSequence = 8;
        }
        else if (TutorialSequence == 10) {
            ButtonMng.DialogueSequence += 3;
            TutorialSequence += 1;
            transform.parent.FindChild("DialogueUI").gameObject.SetActive(true);
            ButtonMng.StartCoroutine("DialogueCoroutine");
        }
        else if (TutorialSequence == 11 && ButtonMng.DialogueSequence >= 48) {
            ButtonMng.transform.FindChild("00_BasicFrame/MissionTitle").GetComponent<UILabel>().text = "훈련용 타겟을 모두 파괴";
            Prefab[0].SetActive(true);
            Prefab[1].SetActive(true);
            Prefab[2].SetActive(true);
            // Unlocks the weapon and order buttons. Pressing them leads to the once-only tooltip
            // handlers at the end of the class.
            ButtonMng.transform.FindChild("01_OrderFrame/MainWeaponButton").gameObject.SetActive(true);
            ButtonMng.transform.FindChild("01_OrderFrame/SubWeaponButton").gameObject.SetActive(true);
            ButtonMng.transform.FindChild("01_OrderFrame/Order/ShootButton").gameObject.SetActive(true);
            ButtonMng.transform.FindChild("01_OrderFrame/Order/AimedButton").gameObject.SetActive(true);
            ButtonMng.transform.FindChild("01_OrderFrame/Order/ReloadButton").gameObject.SetActive(true);
            TutorialSequence = 12;
        }
        else if (TutorialSequence == 12) {
            StartCoroutine("EnemyWave");
            TutorialSequence = 13;
        }
        else if (TutorialSequence < 40 && IngameMng.DeadEnemy == 3) {
            ButtonMng.DialogueSequence = 54;
            transform.parent.FindChild("DialogueUI").gameObject.SetActive(true);
            ButtonMng.StartCoroutine("DialogueCoroutine");
            TutorialSequence = 40;
        }
        else if (ButtonMng.DialogueSequence >= 66 && TutorialSequence == 40) {
            StartCoroutine("TutorialEnd");
            TutorialSequence = 41;
        }
        else if (ButtonMng.DialogueSequence >= 81 && TutorialSequence == 41) {
            StartCoroutine("SceneEnd");
            TutorialSequence = 42;
        }
        // Shows the survival tooltip the first time any unit has non-zero Damage; the flag keeps
        // it from reopening.
        if (!damagecheck) {
            for (int i = 0; i < 3; i++) {
                if (IngameMng.PU[i].Damage != 0) {
                    transform.FindChild("SurvivalTooltip_01").gameObject.SetActive(true);
                    damagecheck = true;
                }
            }
        }
        // Shows the guard tooltip once, when any unit comes within 10 units of any GuardObj.
        if (!guardcheck) {
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < GuardObj.Length; j++) {
                    if (Vector3.Distance(IngameMng.PU[i].transform.position, GuardObj[j].transform.position) <= 10) {
                        transform.FindChild("GuardTooltip").gameObject.SetActive(true);
                        guardcheck = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Pans the camera to a fixed point and back while walking the three enemies forward. The timer
    /// grows by a fixed 0.018 per frame, not by frame time, so the wave lasts about 389 frames
    /// whatever the frame rate.
    /// </summary>
    IEnumerator EnemyWave() {
        Vector3 CurrentPosition = IngameMng.transform.parent.position;
        Vector3 TargetVec3 = new Vector3(95, 0, 3);
        do {
            IngameMng.CameraMovingCheck = false;
            // Enemy z goes to -15, 0 and 15 for z = 0, 1 and 2, so the three enemies stay spread
            // in a row.
            for (int z = 0; z < 3; z++) Prefab[z].GetComponent<Enemy_Unit>().MoveAction(Prefab[z].GetComponent<Animator>(), new Vector3(100, Prefab[z].transform.position.y, 15 * z - 15));
            Timer += 0.018f;
            // The 0.1 window is wider than one 0.018 step, so at least one frame falls inside it
            // and the tooltip is shown.
            if (Timer >= 3 && Timer < 3.1f) transform.FindChild("EnemyWaveTooltip").gameObject.SetActive(true);
            // Eases toward the target until 3, holds from 3 to 5, then eases back to the saved
            // position until the loop ends after 7.
            if (Timer < 3) IngameMng.transform.parent.position = Vector3.Lerp(IngameMng.transform.parent.position, TargetVec3, 0.03f);
            else if (Timer >= 5) IngameMng.transform.parent.position = Vector3.Lerp(IngameMng.transform.parent.position, CurrentPosition, 0.03f);
            yield return null;
        }
        while (Timer <= 7);
        IngameMng.CameraMovingCheck = true;
    }
    IEnumerator TutorialEnd() {
        Timer = 0;
        transform.FindChild("TutorialEnd").GetComponent<TweenAlpha>().enabled = true;
        transform.FindChild("TutorialEnd").gameObject.SetActive(true);
        Transform CamParent = IngameMng.transform.parent;
        Vector3 OriginPosition = CamParent.position;
        do {
            IngameMng.CameraMovingCheck = false;
            Timer += Time.deltaTime;
            // Each frame eases toward a new random point within 150 units of the starting
            // position, so over four seconds the camera drifts without settling.
            CamParent.position = Vector3.Lerp(CamParent.position, new Vector3(Random.Range(OriginPosition.x - 150, OriginPosition.x + 150), CamParent.position.y, Random.Range(OriginPosition.z - 150, OriginPosition.z + 150)), 0.2f * Time.deltaTime);
            yield return null;
        }
        while (Timer < 4);
        ButtonMng.DialogueSequence += 3;
        transform.parent.FindChild("DialogueUI").gameObject.SetActive(true);
        ButtonMng.StartCoroutine("DialogueCoroutine");
        transform.FindChild("TutorialEnd").GetComponent<Collider>().enabled = false;
    }
    IEnumerator SceneEnd() {
        transform.FindChild("TutorialEnd").gameObject.SetActive(false);
        transform.FindChild("Panel").gameObject.SetActive(true);
        TextAsset textXML = Resources.Load("XML/Bridge/Game_ToolTip") as TextAsset;
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(textXML.text);
        XmlNodeList elem = xmldoc.GetElementsByTagName("ToolTip");
        // Random.Range with integers excludes its upper bound, so any child of the first ToolTip
        // element can be picked and the index never overruns.
        transform.FindChild("Panel/TooltipLabel").GetComponent<UILabel>().text = XmlSaveLoad.XmlScript.StringConvert("Resource_String_Tooltip", elem[0].ChildNodes[Random.Range(0, elem[0].ChildNodes.Count)].InnerText);
        yield return new WaitForSeconds(0.5f);
        AsyncOperation AO = Application.LoadLevelAsync("02_InShip Tutorial");
        // Yields once per frame until the next scene has finished loading.
        while (!AO.isDone) { yield return true; }
    }
    void MoveOrder() {
        if (TutorialSequence == 2) {
            transform.FindChild("MoveTooltip").gameObject.SetActive(true);
            TutorialSequence = 3;
        }
    }
    /// <summary>
    /// Only acts outside Ready mode at step 9. It removes the crate and the weapon pickups and
    /// gives back the weapons hidden at step -1.
    /// </summary>
    void WeaponApply(GameObject Obj) {
        if (!IngameMng.Ready) {
            if (TutorialSequence == 9) {
                Obj.SetActive(false);
                GameObject.Find("Pistol_01").SetActive(false);
                GameObject.Find("Rifle_01").SetActive(false);
                for (int i = 0; i < 3; i++) {
                    IngameMng.PU[i].UnitUI.transform.FindChild("BulletLabel").GetComponent<UILabel>().enabled = true;
                    IngameMng.PU[i].GetComponent<WeaponAIM>().MainWeaponObject.SetActive(true);
                    IngameMng.PU[i].GetComponent<WeaponAIM>().enabled = true;
                    IngameMng.PU[i].GetComponent<Animator>().SetTrigger("Tutorial");
                }
                TutorialSequence = 10;
            }
        }
    }
    /// <summary>
    /// Each of the three order prompts opens its tooltip only the first time, kept by its own flag.
    /// </summary>
    void ShootOrder() {
        if (!shootcheck) {
            transform.FindChild("ShootTooltip").gameObject.SetActive(true);
            shootcheck = true;
        }
    }
    void AimOrder() {
        if (!aimcheck) {
            transform.FindChild("AimShootTooltip").gameObject.SetActive(true);
            aimcheck = true;
        }
    }
    void ReloadOrder() {
        if (!reloadcheck) {
            transform.FindChild("ReloadTooltip").gameObject.SetActive(true);
            reloadcheck = true;
        }
    }
}
