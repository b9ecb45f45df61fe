using System.Collections.Generic;

/// <summary>
/// 출격 함선 데이터
/// The data of the current sortie that the mission rules and the result screen read: the deployed
/// ships' states, the items the fleet picked up and how the battle ended.
/// </summary>
public class InShip_ComboMissionData
{
    public static InShip_ComboMissionData CMD = new InShip_ComboMissionData();

    public ComboData LoadData = new ComboData();

    public class ComboData
    {
        /// <summary>
        /// One entry per sortie slot (Game_Data.FinalShip); null for an empty slot.
        /// </summary>
        public List<InShip_Status> RefISList = new List<InShip_Status>();
        public List<ShipItemStatus> RewardShipItemList = new List<ShipItemStatus>();
        public int EndType;                 // 0 전투 중, 1 승리, 2 실패, 3 패배

        public void ResetData()
        {
            RefISList.Clear();
            RewardShipItemList.Clear();
            EndType = 0;
        }
    }
}
