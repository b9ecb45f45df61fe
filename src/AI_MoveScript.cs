using System.Xml;

/// <summary>
/// AI 이동 정보
/// One Status row of a vessel AI table. No ship in this battle is moved by AI, so no value of the
/// row is kept.
/// </summary>
public class AI_MoveScript
{
    public AI_MoveScript(XmlNode xn)
    {
    }
}
