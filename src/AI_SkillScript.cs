using System.Xml;

/// <summary>
/// AI 스킬 정보
/// One Status row of a vessel AI skill table: a ship of this vessel code that the player does not
/// command has this skill and casts it at its target whenever the target is in the skill's range
/// and the skill has cooled down.
/// </summary>
public class AI_SkillScript
{
    public string Index;                // 함선 번호
    public string SkillIndex;           // 사용하는 스킬

    public AI_SkillScript(XmlNode xn)
    {
        Index = xn["Index"].InnerText;
        SkillIndex = xn["SkillIndex"].InnerText;
    }
}
