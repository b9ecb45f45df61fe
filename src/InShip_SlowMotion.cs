using UnityEngine;

/// <summary>
/// 슬로우 모션
/// The slow-motion effect object of the ship battle (InShip_LevelManager.slowMotion); the battle's
/// scripts use none of its members.
/// </summary>
public class InShip_SlowMotion : MonoBehaviour
{
}
