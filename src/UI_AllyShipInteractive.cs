using UnityEngine;

/// <summary>
/// 아군 함선 상태 버튼
/// One ally status button of the battle UI; button i stands for deployed ship i.
/// </summary>
[System.Serializable]
public class UI_AllyShipInteractive
{
    public GameObject thisOBJ;              // AllyUnitButtonClick 등을 보내는 버튼
}
