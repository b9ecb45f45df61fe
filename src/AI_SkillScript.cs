using System.Xml;

/// <summary>
/// AI 스킬 정보
/// One Status row of a vessel AI skill table. No ship in this battle casts skills by AI, so no
/// value of the row is kept.
/// </summary>
public class AI_SkillScript
{
    public AI_SkillScript(XmlNode xn)
    {
    }
}
