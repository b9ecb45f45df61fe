/// <summary>
/// 스킬 슬롯 설정
/// One skill slot of a ship as the battle uses it: the skill object it launches (null = none),
/// how many, over which fan angle and how far, and how long it cools down after a cast.
/// </summary>
public class SkillFunction
{
    public SkillOBJ ObjectStatus;
    public float ObjectMaxCount;
    public float useAngle;
    public float useRange;
    public float coolTime;

    public SkillFunction(SkillMainInfo skill, SkillOBJ objectStatus)
    {
        ObjectStatus = objectStatus;
        ObjectMaxCount = skill.ObjectMaxCount;
        useAngle = skill.useAngle;
        useRange = skill.useRange;
        coolTime = skill.coolTimeInterval;
    }
}
