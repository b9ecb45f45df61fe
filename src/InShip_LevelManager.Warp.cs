/*
 * Runs the battle-side bookkeeping for a level: mission win/lose checks, a timed queue that warps
 * ships into the scene, pooled arrival effects, and a hexagonal grid of spawn points that avoids
 * obstacles. MissionStatusControl reads the level manager's ship lists and the warp queue's
 * pending counters to return 0 to keep playing, 1 for success, or 2 or 3 for failure.
 * WarpShip.AddStack fills the queue. TempLevelAddReady or LevelAddReady then drains it each tick:
 * they ask WarpPoint for free positions, move ships into the level manager's ally and enemy lists,
 * and draw arrival effects from WarpEff. WarpPoint needs WarpHexagonAreaLayerCreate to run first,
 * since its grid and LayerCount feed every point search.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

public partial class InShip_LevelManager : MonoBehaviour {
	#region Mission Control
	public partial class MissionControl {
		/// <summary>
		/// Returns 0 while the mission continues, 1 on success, and 2 or 3 on failure; in every
		/// mode the defeat checks run before the mission-type switch. It also refreshes
		/// MissionProceedCount and MissionProceedText, so the counts seen at the top of each case
		/// are the values stored by the previous call.
		/// </summary>
		public int MissionStatusControl(InShip_LevelManager LM) {
			//미션 실패조건 체크부터
			if(XmlSaveLoad.InfinityModeCheck) {//미션이 아닌 무한모드의 경우에 대한 처리
				// In infinity mode, when no selected ship has hull left, the loop has run to the
				// end, so ActiveUserShipCount holds every non-null slot. For example, 5 owned
				// ships and 3 deployed returns 2, while 3 owned and 3 deployed returns 3.
				bool GameOverCheck = false;
				int ActiveUserShipCount = 0;
				for(int i = 0; i < InShip_ComboMissionData.CMD.LoadData.RefISList.Count; i++) {//현재 선택한 출격인 수만큼만
					if(InShip_ComboMissionData.CMD.LoadData.RefISList[i] != null) {
						ActiveUserShipCount++;
						if(InShip_ComboMissionData.CMD.LoadData.RefISList[i].SC.varHull > 0) {//현재 선택한 함선이 살아있다면
							GameOverCheck = true;//게임 진행
							break;
						}
					}
				}
				if(!GameOverCheck) {
					if(XmlSaveLoad.Game_Data.ShipInfo.Count > ActiveUserShipCount) {//보유한 함선이 현재 계획에 배치한 수량보다 많으면
						return 2;//승리는 아니라고
					} else {//배치 변경 불가
						return 3;//패배 조건으로
					}
				}
			} else {//미션진행의 경우
				// The ally ship with the matching shipCode is looked up only on the first call and
				// then cached in ChindyStatus; if none is found, the hull check below is skipped
				// on every later call.
				if(!IsChindyInit) {
					IsChindyInit = true;
					for(int i = 0; i < LM.stageLevel.allyLevel[0].shipDatas.Count; i++) {
						if(LM.stageLevel.allyLevel[0].shipDatas[i].shipStatus == null) {
							continue;
						}
						if(LM.stageLevel.allyLevel[0].shipDatas[i].shipStatus.shipCode=="10101") {//인디
							ChindyStatus = LM.stageLevel.allyLevel[0].shipDatas[i].shipStatus;
							break;
						}
					}
				}
				if(ChindyStatus != null) {//인디가 있다면
					if(ChindyStatus.SC.varHull <= 0) {//인디가 살아있지 않다면
						if(Platform_Manager.PM != null) {
							Platform_Manager.PM.DebugLog("Fail Type : Chindy Dead");
						}
						return 3;//패배 조건
					}
				}

				// When every selected sortie ship is null or has no hull left, the mission ends
				// with 2 before any mission-type rule is checked.
				bool GameOverCheck = false;
				for(int i = 0; i < InShip_ComboMissionData.CMD.LoadData.RefISList.Count; i++) {//현재 선택한 출격인 수만큼만
					if(InShip_ComboMissionData.CMD.LoadData.RefISList[i] != null) {
						if(InShip_ComboMissionData.CMD.LoadData.RefISList[i].SC.varHull > 0) {//현재 선택한 함선이 살아있다면
							GameOverCheck = true;//게임 진행
							break;
						}
					}
				}
				if(!GameOverCheck) {
					return 2;//승리가 아닌 패배로 결판
				}
			}




			// When the infinity-mode checks pass, execution also falls through to this switch, so
			// mission-type rules apply in both modes.
			int enemyTotalDeployNumber = 0;
			switch (MissionType) {
				// All enemies count as cleared only when nothing is queued or alive and EnemyWave
				// has reached the number of enemy waves. For example, 3 waves with EnemyWave 3 and
				// 0 remaining returns 1.
				case (int)MissionType_Ref.ALLKILL:
					enemyTotalDeployNumber = LM.WarpShipStack.EnemyWarpReadyCount + LM.enemyListData.Count;
					MissionProceedCount[0] = enemyTotalDeployNumber;
					MissionProceedCount[1] = LM.EnemyWave;
					if(MissionProceedCount[0] == 0 && MissionProceedCount[1] == LM.stageLevel.enemyLevel.Count) {
						if(Platform_Manager.PM != null) {
							Platform_Manager.PM.DebugLog("Success Type : All Kill");
						}
						return 1;//승리조건 체크
					}
					break;
				case (int)MissionType_Ref.TIMER_SURVIVAL:
					// This check uses the remaining seconds stored on the previous call, so the
					// caution flag is set once, on the call after the timer shows exactly 30.
					if(!CautionCheck && MissionProceedCount[0] == 30) {
						CautionCheck = true;
					}
					// The remaining time is truncated to whole seconds. For example, 95 left gives
					// minute 1 and second 35, shown as "1 : 35"; seconds are not zero-padded, so
					// 65 shows "1 : 5".
					MissionProceedCount[0] = MissionDB.SuccessValueTime01 - (int)LM.SceneLocalTime;
					MissionProceedCount[1] = MissionDB.SuccessObjectValueCount;
					int minute = MissionProceedCount[0] / 60;
					int second = MissionProceedCount[0] % 60;
					MissionProceedText[0] = minute.ToString() + " : " + second.ToString();
					MissionProceedText[1] = MissionProceedCount[1].ToString() + " / " + MissionDB.SuccessValue;
					// Success is tested before the timeout, so if both hold on the same call, the
					// result is 1.
					if(MissionProceedCount[1] >= MissionDB.SuccessValue) {
							if(Platform_Manager.PM != null) {
								Platform_Manager.PM.DebugLog("Success Type : " + MissionType);
							}
							return 1;
					}else if(MissionProceedCount[0] <= 0) {
							if(Platform_Manager.PM != null) {
								Platform_Manager.PM.DebugLog("Fail Type : " + MissionType);
							}
							return 2;
					}
					break;
				case (int)MissionType_Ref.TIMER_WAVE://<보스전>
					// A MissionCreatePointType01 other than "0" selects the first variant. It
					// counts missionEndListData toward SuccessValue, and it fails once no allied
					// NPC is alive or queued.
					if(StageSetDB.MissionCreatePointType01!="0") {
						// The caution flag is raised the first time missionEndListData grows past
						// the count stored on the previous call.
						if (!CautionCheck && MissionProceedCount[0] < LM.missionEndListData.Count) {
							CautionCheck = true;
						}
						MissionProceedCount[0] = LM.missionEndListData.Count;
						MissionProceedCount[1] = LM.allyNpcListData.Count + LM.WarpShipStack.AllyNpcWarpReadyCount;
						MissionProceedText[0] = MissionProceedCount[0].ToString() + " / " + MissionDB.SuccessValue.ToString();
						MissionProceedText[1] = MissionProceedCount[1].ToString();
						if(MissionProceedCount[0] >= MissionDB.SuccessValue) {
								if(Platform_Manager.PM != null) {
									Platform_Manager.PM.DebugLog("Success Type : " + MissionType);
								}
								return 1;
						}else if(MissionProceedCount[1] == 0) {
							if(Platform_Manager.PM != null) {
								Platform_Manager.PM.DebugLog("Fail Type : " + MissionType);
							}
							return 2;
						}
					}else {//<섬멸전>
						// In this variant, success needs at least SuccessValue allied NPCs alive,
						// the last enemy wave reached, and no non-NPC enemies queued or alive. Any
						// call with fewer allied NPCs than SuccessValue returns 2 right away.
						if (!CautionCheck && MissionProceedCount[0] > 0 && MissionProceedCount[0] < LM.allyNpcListData.Count) {
							CautionCheck = true;
						}
						MissionProceedCount[0] = LM.allyNpcListData.Count;
						MissionProceedCount[1] = LM.EnemyWave;
						MissionProceedText[0] = MissionProceedCount[0].ToString() + " / " + MissionDB.SuccessValue.ToString();
						MissionProceedText[1] = MissionProceedCount[1].ToString() + " / "+LM.stageLevel.enemyLevel.Count.ToString();
						if(MissionProceedCount[0] >= MissionDB.SuccessValue) {
							// Enemy NPCs are subtracted because enemyListData also holds the NPC
							// enemies added at warp time. This leaves only the regular enemies
							// that are queued or alive.
							enemyTotalDeployNumber = LM.WarpShipStack.EnemyWarpReadyCount + LM.enemyListData.Count - LM.enemyNpcListData.Count;
							if(MissionProceedCount[1] == LM.stageLevel.enemyLevel.Count && enemyTotalDeployNumber == 0) {
								if(Platform_Manager.PM != null) {
									Platform_Manager.PM.DebugLog("Success Type : " + MissionType);
								}
								return 1;
							}
						}else {
							if(Platform_Manager.PM != null) {
								Platform_Manager.PM.DebugLog("Fail Type : " + MissionType);
							}
							return 2;
						}
					}
					break;
				case (int)MissionType_Ref.NPC_GUARD://<호위전>
					// The caution flag is raised when missionEndListData has grown past the count
					// stored on the previous call.
					if (!CautionCheck && MissionProceedCount[1] < LM.missionEndListData.Count) {
						CautionCheck = true;
					}
					MissionProceedCount[0] = LM.EnemyNpcWave;
					MissionProceedCount[1] = LM.missionEndListData.Count;
					MissionProceedText[0] = MissionProceedCount[0].ToString() + " / " + LM.stageLevel.eventEnemyLevel.Count.ToString();
					MissionProceedText[1] = MissionProceedCount[1].ToString() + " / " + MissionDB.FailValue.ToString();

					// Success needs every event enemy wave to have been reached and no enemy NPC
					// queued or alive; it is tested before the FailValue limit on
					// missionEndListData.
					enemyTotalDeployNumber = LM.WarpShipStack.EnemyNpcWarpReadyCount + LM.enemyNpcListData.Count;
					if(MissionProceedCount[0] == LM.stageLevel.eventEnemyLevel.Count && enemyTotalDeployNumber == 0) {
						if(Platform_Manager.PM != null) {
							Platform_Manager.PM.DebugLog("Success Type : " + MissionType);
						}
						return 1;
					}else if(MissionProceedCount[1] >= MissionDB.FailValue) {
						if(Platform_Manager.PM != null) {
							Platform_Manager.PM.DebugLog("Fail Type : " + MissionType);
						}
						return 2;
					}
					break;
				case (int)MissionType_Ref.ENEMY_ARREST://<검거전>
					int checkMissionShipCount = 0;
					// Counts event enemy ships with hull above zero across all event waves; the
					// mission succeeds when that count drops to zero.
					for (int i = 0; i < LM.stageLevel.eventEnemyLevel.Count; i++) {
						for (int j = 0; j < LM.stageLevel.eventEnemyLevel[i].shipDatas.Count; j++) {
							if(LM.stageLevel.eventEnemyLevel[i].shipDatas[j].shipStatus.SC.varHull > 0) {
								checkMissionShipCount++;
							}
						}
					}
					MissionProceedCount[0] = checkMissionShipCount;
					// Failure comes from MissionDB.FailObjectValueCount reaching FailValue, and it
					// is checked only when some event enemy is still alive.
					MissionProceedCount[1] = MissionDB.FailObjectValueCount;
					MissionProceedText[0] = MissionProceedCount[0].ToString();
					MissionProceedText[1] = MissionProceedCount[1].ToString() + " / " + MissionDB.FailValue;
					if(checkMissionShipCount == 0) {
						if(Platform_Manager.PM != null) {
							Platform_Manager.PM.DebugLog("Success Type : " + MissionType);
						}
						return 1;
					}else if(MissionProceedCount[1] >= MissionDB.FailValue) {
						if(Platform_Manager.PM != null) {
							Platform_Manager.PM.DebugLog("Fail Type : " + MissionType);
						}
						return 2;
					}
					break;
				case (int)MissionType_Ref.BOSS_ONLY:
					// Uses the same clear rule as ALLKILL: no enemy queued or alive, and the final
					// enemy wave reached.
					enemyTotalDeployNumber = LM.WarpShipStack.EnemyWarpReadyCount + LM.enemyListData.Count;
					MissionProceedCount[0] = enemyTotalDeployNumber;
					MissionProceedCount[1] = LM.EnemyWave;
					if(MissionProceedCount[0] == 0 && MissionProceedCount[1] == LM.stageLevel.enemyLevel.Count) {
						if(Platform_Manager.PM != null) {
							Platform_Manager.PM.DebugLog("Success Type : All Kill");
						}
						return 1;//승리조건 체크
					}
					break;
			}
			return 0;
		}
	}
	#endregion
	#region Warp Ready Data
	/// <summary>
	/// One queued warp entry. WarpDelay first holds the absolute time after which the ship may
	/// appear; once the ship has arrived, it is reset to three seconds later, and the entry is
	/// removed after that time.
	/// </summary>
	public class WarpReadyData {
		public bool IsEff;//출현 이펙트 처리 정보

		public string WarpType;

		public Ship_TargetOBJ WarpShip;//와프할 대상 함선
		public float WarpDelay;//출현 타임

		public WarpReadyData() {
			IsEff = false;
			WarpType = null;
			WarpShip = null;
			WarpDelay = 0f;
		}
	}
	/// <summary>
	/// Warp queue with one pending counter per wave type. A counter goes up when a ship is queued
	/// and down when it arrives, so mission checks can count ships that have not spawned yet.
	/// </summary>
	public class WarpShip {
		public List<WarpReadyData> WarpReadyDataStack;

		public int AllyNpcWarpReadyCount;
		public int EnemyNpcWarpReadyCount;
		public int AllyWarpReadyCount;
		public int EnemyWarpReadyCount;

		public WarpShip() {
			WarpReadyDataStack = new List<WarpReadyData>();
		}
		
		/// <summary>
		/// Queues only ships that have a shipStatus with hull above zero. TimeInterval is compared
		/// with Time.time, so it must be an absolute time, and every ship in one call shares it. A
		/// waveType outside the four known strings is queued without changing any counter.
		/// </summary>
		public void AddStack(string waveType, List<Ship_TargetOBJ> Ships, float TimeInterval) {
			for(int i = 0; i < Ships.Count; i++) {//와프 대기열에 함선을 넣는데
				if(Ships[i].shipStatus!=null) {
					if(Ships[i].shipStatus.SC.varHull>0) {
						//와프할 함선 준비
						WarpReadyData WarpReadyDataShip = new WarpReadyData();//와프 스택에 쌓을 클래스 저장 값
						WarpReadyDataShip.IsEff = false;

						WarpReadyDataShip.WarpType = waveType;
						WarpReadyDataShip.WarpShip = Ships[i];//와프할 함선
						WarpReadyDataShip.WarpDelay = TimeInterval;//출현 타임
						WarpReadyDataStack.Add(WarpReadyDataShip);

						switch(waveType) {
						case "UserNpcWave":
							AllyNpcWarpReadyCount++;
							break;
						case "EnemyNpcWave":
							EnemyNpcWarpReadyCount++;
							break;
						case "UserWave":
							AllyWarpReadyCount++;
							break;
						case "EnemyWave":
							EnemyWarpReadyCount++;
							break;
						}
					}
				}
			}
		}
		private static Dictionary<string, int> apk;
		private static Dictionary<string, int> apl;
		private static Dictionary<string, int> apm;
		/// <summary>
		/// Warps due ships one at a time, asking WarpPoint for a single spot sized to that ship's
		/// own max_Volume. WarpPoint[0] is read without a count check, so at least one free point
		/// must exist. A due entry whose ship is already active has finished its three-second hold
		/// and is removed.
		/// </summary>
		public void TempLevelAddReady(InShip_LevelManager LM, WarpEff WarpEndEffStack) {
			for(int i = 0; i < WarpReadyDataStack.Count; i++) {
				if(WarpReadyDataStack[i].WarpDelay < Time.time) {
					Ship_TargetOBJ _Ship_TargetOBJShip = WarpReadyDataStack[i].WarpShip;
					if(!_Ship_TargetOBJShip.shipOBJ.activeSelf) {
						// The search runs in the ship's parent transform, and the returned point
						// is in that parent's local space, which is why it is assigned to
						// localPosition.
						List<Vector3> WarpPoint = LM._WarpPointHexagonType.WarpAreaObstacleCheck(1, _Ship_TargetOBJShip.shipOBJ.transform.parent, _Ship_TargetOBJShip.shipStatus.max_Volume, LM.obstacleMergeListData);//1개의 출발 예정 포지션 산출
						_Ship_TargetOBJShip.shipOBJ.transform.localPosition = WarpPoint[0];//실제 함선 워프시킴
						WarpPoint.RemoveAt(0);
						bool MyTeamCheck = false;
						if(_Ship_TargetOBJShip.shipStatus.shipBody.CompareTag("Player")) {
							MyTeamCheck = true;
						}
						LM._SoundOBJ._SoundDB.SoundUse(LM.gui_Setting.A_WarpArrive, false, _Ship_TargetOBJShip.shipOBJ.transform);
						WarpReadyDataStack[i].IsEff = WarpEndEffStack.WarpReady(LM, MyTeamCheck, _Ship_TargetOBJShip.shipOBJ.transform.position, _Ship_TargetOBJShip.shipOBJ.transform.rotation);
						// Keeps the entry for three more seconds, so a later call sees an active
						// ship and drops the entry.
						WarpReadyDataStack[i].WarpDelay = Time.time + 3f;//파괴 타임

						switch(WarpReadyDataStack[i].WarpType) {
						case "UserNpcWave":
							// Lowers the matching pending counter by one as the ship leaves the
							// queue. It then adds the ship to the level manager's lists that the
							// mission checks read.
							AllyNpcWarpReadyCount = Mathf.Clamp(AllyNpcWarpReadyCount--, 0, AllyNpcWarpReadyCount);
							LM.allyNpcListData.Add(WarpReadyDataStack[i].WarpShip);
							LM.allyListData.Add(WarpReadyDataStack[i].WarpShip);
							break;
						case "EnemyNpcWave":
							EnemyNpcWarpReadyCount = Mathf.Clamp(EnemyNpcWarpReadyCount--, 0, EnemyNpcWarpReadyCount);
							LM.enemyNpcListData.Add(WarpReadyDataStack[i].WarpShip);
							LM.enemyListData.Add(WarpReadyDataStack[i].WarpShip);
							break;
						case "UserWave":
							AllyWarpReadyCount = Mathf.Clamp(AllyWarpReadyCount--, 0, AllyWarpReadyCount);
							LM.allyListData.Add(WarpReadyDataStack[i].WarpShip);
							break;
						case "EnemyWave":
							EnemyWarpReadyCount = Mathf.Clamp(EnemyWarpReadyCount--, 0, EnemyWarpReadyCount);
							LM.enemyListData.Add(WarpReadyDataStack[i].WarpShip);
							break;
						}
						LM.ObstacleListRenewal(true, WarpReadyDataStack[i].WarpShip.shipStatus);
						// The ship object is activated only after it is positioned and registered.
						// Its body is then parented under the mobility body and reset to zero
						// local position and rotation.
						WarpReadyDataStack[i].WarpShip.shipOBJ.SetActive(true);
						WarpReadyDataStack[i].WarpShip.shipStatus.shipBody.transform.parent = WarpReadyDataStack[i].WarpShip.shipStatus.shipMobilityBody.transform;
						WarpReadyDataStack[i].WarpShip.shipStatus.shipBody.transform.localPosition = Vector3.zero;
						WarpReadyDataStack[i].WarpShip.shipStatus.shipBody.transform.localRotation = Quaternion.identity;
					}else {
						WarpReadyDataStack.RemoveAt(i);
					}
				}
			}
			// Once the queue is empty, all arrival effects still in use return to the pool.
			if(WarpReadyDataStack.Count==0) {
				WarpEndEffStack.WarpRecycle();
			}
		}

		/// <summary>
		/// Batch variant: it first gathers every due, inactive entry, then makes one grid search
		/// sized to the largest of those ships. The search uses the first gathered ship's parent as
		/// the frame for all of them.
		/// </summary>
		public void LevelAddReady(InShip_LevelManager LM, WarpEff WarpEndEffStack) {
			Ship_TargetOBJ WarpReadyDataShip = null;
			List<int> LevelWarpReadyDataShipList = new List<int>();
			List<Ship_TargetOBJ> LevelWarpReadyDataShipStack = new List<Ship_TargetOBJ>();
			for(int i = 0; i < WarpReadyDataStack.Count; i++) {
				if(WarpReadyDataStack[i].WarpDelay < Time.time) {
					WarpReadyDataShip = WarpReadyDataStack[i].WarpShip;
					if(!WarpReadyDataShip.shipOBJ.activeSelf) {
						LevelWarpReadyDataShipList.Add(i);
						LevelWarpReadyDataShipStack.Add(WarpReadyDataShip);
					}else {
						WarpReadyDataStack.RemoveAt(i);
					}
				}
			}
			// If the grid offers fewer free points than there are ships, the loop stops when the
			// points run out. The remaining entries stay queued and are tried again on a later
			// call.
			if(LevelWarpReadyDataShipStack.Count > 0) {
				List<Vector3> WarpPoint = LM._WarpPointHexagonType.WarpAreaObstacleCheck(LevelWarpReadyDataShipStack[0].shipOBJ.transform.parent, LevelWarpReadyDataShipStack, LM.obstacleMergeListData);
				for(int j = 0; j < LevelWarpReadyDataShipList.Count; j++) {
					if(WarpPoint.Count == 0) {
						break;
					}
					int WarpReadyDataShipIndex = LevelWarpReadyDataShipList[j];
					// Indices collected above are reused here. The delay is checked again because
					// the entry at that index must still be due and its ship inactive before it is
					// placed.
					if(WarpReadyDataStack[WarpReadyDataShipIndex].WarpDelay < Time.time) {
						WarpReadyDataShip = WarpReadyDataStack[WarpReadyDataShipIndex].WarpShip;
						if(!WarpReadyDataShip.shipOBJ.activeSelf) {
							WarpReadyDataShip.shipOBJ.transform.localPosition = WarpPoint[0];
							WarpPoint.RemoveAt(0);
							bool MyTeamCheck = false;
							if(WarpReadyDataShip.shipStatus.shipBody.CompareTag("Player")) {
								MyTeamCheck = true;
							}
							LM._SoundOBJ._SoundDB.SoundUse(LM.gui_Setting.A_WarpArrive, false, WarpReadyDataShip.shipOBJ.transform);
							WarpReadyDataStack[WarpReadyDataShipIndex].IsEff = WarpEndEffStack.WarpReady(LM, MyTeamCheck, WarpReadyDataShip.shipOBJ.transform.position, WarpReadyDataShip.shipOBJ.transform.rotation);
							// Same arrival sequence as TempLevelAddReady: sound, effect, a
							// three-second hold, counter and list updates, obstacle registration,
							// then activation and reparenting of the body.
							WarpReadyDataStack[WarpReadyDataShipIndex].WarpDelay = Time.time + 3f;

							switch(WarpReadyDataStack[WarpReadyDataShipIndex].WarpType) {
							case "UserNpcWave":
								AllyNpcWarpReadyCount = Mathf.Clamp(AllyNpcWarpReadyCount--, 0, AllyNpcWarpReadyCount);
								LM.allyNpcListData.Add(WarpReadyDataStack[WarpReadyDataShipIndex].WarpShip);
								LM.allyListData.Add(WarpReadyDataStack[WarpReadyDataShipIndex].WarpShip);
								break;
							case "EnemyNpcWave":
								EnemyNpcWarpReadyCount = Mathf.Clamp(EnemyNpcWarpReadyCount--, 0, EnemyNpcWarpReadyCount);
								LM.enemyNpcListData.Add(WarpReadyDataStack[WarpReadyDataShipIndex].WarpShip);
								LM.enemyListData.Add(WarpReadyDataStack[WarpReadyDataShipIndex].WarpShip);
								break;
							case "UserWave":
								AllyWarpReadyCount = Mathf.Clamp(AllyWarpReadyCount--, 0, AllyWarpReadyCount);
								LM.allyListData.Add(WarpReadyDataStack[WarpReadyDataShipIndex].WarpShip);
								break;
							case "EnemyWave":
								EnemyWarpReadyCount = Mathf.Clamp(EnemyWarpReadyCount--, 0, EnemyWarpReadyCount);
								LM.enemyListData.Add(WarpReadyDataStack[WarpReadyDataShipIndex].WarpShip);
								break;
							}
							LM.ObstacleListRenewal(true, WarpReadyDataStack[WarpReadyDataShipIndex].WarpShip.shipStatus);
							WarpReadyDataShip.shipOBJ.SetActive(true);
							WarpReadyDataShip.shipStatus.shipBody.transform.parent = WarpReadyDataShip.shipStatus.shipMobilityBody.transform;
							WarpReadyDataShip.shipStatus.shipBody.transform.localPosition = Vector3.zero;
							WarpReadyDataShip.shipStatus.shipBody.transform.localRotation = Quaternion.identity;
						}else {
							WarpReadyDataStack.RemoveAt(j);
						}
					}
				}
			}
			if(WarpReadyDataStack.Count==0) {
				WarpEndEffStack.WarpRecycle();
			}
		}
	}
	#endregion
	/// <summary>
	/// Tracks departing ships in three parallel lists kept aligned by index: the ship, its effect,
	/// and the time three seconds after it was added.
	/// </summary>
	public class WarpStartEff {
		public List<GameObject> WarpShip;
		public List<GameObject> WarpEff;
		public List<float> WarpTime;

		public WarpStartEff() {
			WarpShip = new List<GameObject>();
			WarpEff = new List<GameObject>();
			WarpTime = new List<float>();
		}

		public void WarpShipAddStack(GameObject Ship, GameObject Eff) {
			WarpShip.Add(Ship);
			WarpEff.Add(Eff);
			WarpTime.Add(Time.time + 3f);
		}

		/// <summary>
		/// After its three seconds, each ship is deactivated and its entry dropped; until then, the
		/// effect is moved to follow the ship's position each call.
		/// </summary>
		public void WarpShipStackCheck() {
			for(int i = 0; i < WarpTime.Count; i++) {
				if(WarpTime[i] < Time.time) {
					WarpShip[i].SetActive (false);
					WarpEff.RemoveAt (i);
					WarpShip.RemoveAt (i);
					WarpTime.RemoveAt (i);
				}else {
					WarpEff[i].transform.position = WarpShip[i].transform.position;
				}
			}
		}
	}
	/// <summary>
	/// Pool of arrival effects. WarpReady takes one from WarpEffSaveList, or instantiates
	/// WarpEffOBJ when the list is empty, and WarpRecycle returns every in-use effect to the save
	/// list.
	/// </summary>
	public class WarpEff {
		public GameObject WarpEffOBJ;
		public List<GameObject> WarpEffSaveList;
		public List<GameObject> WarpEffUseList;
		
		public WarpEff() {
			WarpEffOBJ = null;
			WarpEffSaveList = new List<GameObject>();
			WarpEffUseList = new List<GameObject>();
		}
		public WarpEff(GameObject WarpEffOBJ) {
			this.WarpEffOBJ = WarpEffOBJ;
			WarpEffSaveList = new List<GameObject>();
			WarpEffUseList = new List<GameObject>();
		}
		
		/// <summary>
		/// Always returns true; the callers store the result in IsEff. The effect is parented under
		/// the root object's warp-arrival parent, placed at the ship, and its first child's
		/// particle system is played.
		/// </summary>
		public bool WarpReady(InShip_LevelManager LM, bool Type, Vector3 EffPoint, Quaternion EffRot) {
			GameObject EffObj = null;
			if(WarpEffSaveList.Count > 0) {
				EffObj = WarpEffSaveList[0];
				WarpEffSaveList.RemoveAt(0);
			}else {
				EffObj = (GameObject)Instantiate(WarpEffOBJ, Vector3.zero, Quaternion.identity);
				EffObj.SetActive(false);
			}
			WarpEffUseList.Add(EffObj);
			EffObj.transform.parent = LM._RootOBJControl._WarpArriveEffParrentOBJ.transform;
			EffObj.transform.position = EffPoint;
			EffObj.transform.rotation = EffRot;
			EffObj.SetActive (true);
			EffObj.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
			Color COL = new Color(1,0.21960784f, 0.21960784f);//현재 진영 색에 맞는 웜홀 색
			// Type is true for ships whose body is tagged "Player"; they get the second color, and
			// all others keep the first. Both startColor and the renderer material's _TintColor
			// are set on every particle system under the effect.
			if(Type) {
				COL = new Color(0.42745098f,0.85882354f,1);
			}
			foreach(ParticleSystem eff in EffObj.GetComponentsInChildren<ParticleSystem>()) {
				eff.startColor = COL;
				eff.GetComponent<Renderer>().material.SetColor("_TintColor", COL);
			}
			return true;
		}
		
		public void WarpRecycle() {
			GameObject EffObj = null;
			int EffUseListCount = 0;
			// The index stays 0 because RemoveAt shifts the next effect into slot 0, and the loop
			// ends when WarpEffUseList is empty.
			while(EffUseListCount < WarpEffUseList.Count) {
				EffObj = WarpEffUseList[EffUseListCount];
				WarpEffUseList.RemoveAt(EffUseListCount);
				EffObj.SetActive(false);
				WarpEffSaveList.Add(EffObj);
			}
		}
	}
	/// <summary>
	/// Holds a unit-spaced hexagonal grid of offsets. Each search scales the grid by the ship size
	/// and drops points that are too close to obstacles.
	/// </summary>
	public class WarpPoint {
		#region Wrap Hexagon Area
		private int LayerCount;//Hexagon Area를 형성하는 층수
		private List<Vector3> InstantWarpPoint;//격자 형태의 출격 장소
		#endregion

		private int VolumeCorrection;
		public WarpPoint() {
			InstantWarpPoint = new List<Vector3>();
			// Adds a fixed margin of 10 to both the grid spacing and the obstacle clearance in
			// SelectWarpPoint.
			VolumeCorrection = 10;
		}
		
		/// <summary>
		/// Layer 0 is the origin and layer i adds 6·i points, so L layers give 1 + 3L(L-1) points,
		/// for example 19 for L = 3. A second call appends another grid to the existing list.
		/// </summary>
		public void WarpHexagonAreaLayerCreate(int LayerCount) {
			this.LayerCount = LayerCount;
			int preIndex = 0;
			for (int i = 0; i < LayerCount; i++) {
				if (i == 0) {
					InstantWarpPoint.Add(Vector3.zero);//Starting Point
				} else {
					// Points are inserted at index 1 + 6(i-1) rather than appended, for example
					// every layer-2 point at index 7. Later inserts therefore land before earlier
					// ones, and this list order is the order in which SelectWarpPoint picks
					// points.
					preIndex = 1 + ((i - 1) * 6);//이전 회차 마지막 위치
					for(int j = 0; j < 6; j++) {
						// Angles are in degrees and converted with PI/180. Corner j of layer i
						// lies at distance i in direction 30 + 60j. For k = 0 the offset has
						// length 0, so the point is the corner itself, and each further k adds an
						// offset of length k whose angle drops another 120 degrees.
						float radian = 30 + (j * 60);
						Vector3 StartingPoint = new Vector3(Mathf.Cos(radian * Mathf.PI / 180), 0, Mathf.Sin(radian * Mathf.PI / 180)) * i;
						for(int k = 0; k < i; k++) {
							radian += -120;
							Vector3 Center_Aimming = new Vector3(Mathf.Cos(radian * Mathf.PI / 180), 0, Mathf.Sin(radian * Mathf.PI / 180)) * (k * 1);
							InstantWarpPoint.Insert(preIndex, StartingPoint + Center_Aimming);//원점-원소
						}
					}
				}
			}
		}

		/// <summary>
		/// Needs one point for each ship with a non-null shipStatus and sizes the grid by the
		/// largest max_Volume among them. The result can hold fewer points than requested when too
		/// few are free.
		/// </summary>
		public List<Vector3> WarpAreaObstacleCheck(Transform WarpAreaRoot, List<Ship_TargetOBJ> checkListData, List<InShip_Status> obstacleMergeListData) {
			int emptyShip = 0;
			float largestVolume = 0;
			for (int i = 0; i < checkListData.Count; i++) {
				if(checkListData[i].shipStatus == null) {
					continue;
				}
				emptyShip++;
				if (largestVolume < checkListData [i].shipStatus.max_Volume) {
					largestVolume = checkListData [i].shipStatus.max_Volume;
				}
			}
			
			Vector3 ppPos = WarpAreaRoot.position;
			// Only obstacles whose distance, minus their own size, is under (2·LayerCount −
			// 1)·largestVolume are considered. For example, 3 layers and volume 20 give 100.
			float baseDistance = ((LayerCount * 2) - 1) * largestVolume;
			List<Vector3> warpAreaObjectCenter = new List<Vector3> ();
			List<float> warpAreaObjectRange = new List<float> ();
			for (int i = 0; i < obstacleMergeListData.Count; i++) {
				float distance = Vector3.Distance(ppPos, obstacleMergeListData[i].transform.position);
				float warpAreaVolume = obstacleMergeListData [i].max_Volume;
				// An obstacle with max_Volume 0 uses the magnitude of its SC.ThisBound as its size
				// instead.
				if (warpAreaVolume == 0) {
					warpAreaVolume += obstacleMergeListData[i].SC.ThisBound.magnitude;
				}
				distance -= warpAreaVolume;
				if (distance < baseDistance) {
					// Obstacle centers are converted into the root's local space, so the later
					// distance tests compare them with unscaled-then-multiplied grid offsets in
					// that same space.
					warpAreaObjectCenter.Add(WarpAreaRoot.InverseTransformPoint(obstacleMergeListData [i].transform.position));
					warpAreaObjectRange.Add(warpAreaVolume);
				}
			}
			return SelectWarpPoint (emptyShip, WarpAreaRoot, largestVolume, obstacleMergeListData, warpAreaObjectCenter, warpAreaObjectRange);
		}
		
		/// <summary>
		/// Single-ship form. The caller gives the number of points and the volume directly, and the
		/// obstacle filter is the same as in the list overload.
		/// </summary>
		public List<Vector3> WarpAreaObstacleCheck(int PointSelectCount, Transform WarpAreaRoot, float LargestVolume, List<InShip_Status> obstacleMergeListData) {
			Vector3 ppPos = WarpAreaRoot.position;
			float baseDistance = ((LayerCount * 2) - 1) * LargestVolume;
			List<Vector3> warpAreaObjectCenter = new List<Vector3> ();
			List<float> warpAreaObjectRange = new List<float> ();
			for (int i = 0; i < obstacleMergeListData.Count; i++) {
				float distance = Vector3.Distance(ppPos, obstacleMergeListData[i].transform.position);
				float warpAreaVolume = obstacleMergeListData [i].max_Volume;
				if (warpAreaVolume == 0) {
					warpAreaVolume += obstacleMergeListData[i].SC.ThisBound.magnitude;
				}
				distance -= warpAreaVolume;
				if (distance < baseDistance) {
					warpAreaObjectCenter.Add(WarpAreaRoot.InverseTransformPoint(obstacleMergeListData[i].transform.position));
					warpAreaObjectRange.Add(warpAreaVolume);
				}
			}
			return SelectWarpPoint (PointSelectCount, WarpAreaRoot, LargestVolume, obstacleMergeListData, warpAreaObjectCenter, warpAreaObjectRange);
		}

		/// <summary>
		/// Grid spacing is 2·LargestVolume + VolumeCorrection, for example 50 for volume 20. A
		/// point is rejected when its world x or z magnitude exceeds 600, or when it lies closer to
		/// an obstacle than the obstacle's range plus LargestVolume plus 10.
		/// </summary>
		public List<Vector3> SelectWarpPoint(int PointSelectCount, Transform WarpAreaRoot, float LargestVolume, List<InShip_Status> obstacleMergeListData, List<Vector3> WarpAreaObjectCenter, List<float> WarpAreaObjectRange) {
			List<Vector3> WarpSelectPoint = new List<Vector3>();
			List<int> WarpSelectPointIndex = new List<int>();
			for (int i = 0; i < InstantWarpPoint.Count; i++) {
				Vector3 preV = WarpAreaRoot.TransformPoint(InstantWarpPoint[i] * ((LargestVolume * 2) + VolumeCorrection));
				if(Mathf.Abs (preV.x) > 600f || Mathf.Abs(preV.z) > 600f) {
					continue;
				}

				bool warpPointRecognize = true;
				for (int j = 0; j < WarpAreaObjectCenter.Count; j++) {
					if (Vector3.Distance (WarpAreaObjectCenter [j], InstantWarpPoint [i] * ((LargestVolume * 2) + VolumeCorrection)) < WarpAreaObjectRange [j] + (LargestVolume + VolumeCorrection)) {//여기 마지막 변수는 와프 위치 오차 범위 변수
						warpPointRecognize = false;
						break;
					}
				}
				if (warpPointRecognize) {
					WarpSelectPointIndex.Add(i);
				}
			}
			// Returns up to PointSelectCount free points, taken in grid list order and given in
			// the root's local space.
			for (int i = 0; i < PointSelectCount; i++) {
				if(WarpSelectPointIndex.Count > 0) {
					WarpSelectPoint.Add(InstantWarpPoint[WarpSelectPointIndex[0]] * ((LargestVolume * 2) + VolumeCorrection));
					WarpSelectPointIndex.RemoveAt(0);
				}
			}
			return WarpSelectPoint;
		}
	}

	[System.Serializable]
	public class Pointer {
		/// <summary>
		/// Serializable holder for a ray and the array of hits from casting it.
		/// </summary>
		public Ray ray;
		public RaycastHit[] pointerInfo;
	}

	[System.Serializable]
	public class SelectStatus {
		/// <summary>
		/// The selected ship paired with a target position; the parameterless constructor creates a
		/// fresh Ship_TargetOBJ and zeroes the position.
		/// </summary>
		public Ship_TargetOBJ selectShip_TargetOBJ;
		public Vector3 shipTargetPos;
		
		public SelectStatus() {
			selectShip_TargetOBJ = new Ship_TargetOBJ ();
			shipTargetPos = Vector3.zero;
		}
		public SelectStatus(Ship_TargetOBJ selectShip_TargetOBJ, Vector3 shipTargetPos) {
			this.selectShip_TargetOBJ = selectShip_TargetOBJ;
			this.shipTargetPos = shipTargetPos;
		}
	}
}
