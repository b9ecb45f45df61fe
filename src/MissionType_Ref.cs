/// <summary>
/// 임무 타입: the digit at index 2 of a mission's success or fail condition code.
/// </summary>
public enum MissionType_Ref
{
    ALLKILL = 0,            // 전멸전: 모든 적 파괴
    TIMER_SURVIVAL = 1,     // 순찰: 제한 시간 안에 적 파괴
    TIMER_WAVE = 2,         // 포위 / 이탈
    NPC_GUARD = 3,          // 호위전
    ENEMY_ARREST = 4,       // 검거전
    BOSS_ONLY = 5,          // 보스전
}
