using System.Xml;
using System.Globalization;

/// <summary>
/// AI 이동 정보
/// One Status row of a vessel AI table: a ship of this vessel code that the player does not
/// command heads for the nearest ship of the other side and holds at this distance from it.
/// </summary>
public class AI_MoveScript
{
    public string Index;                // 함선 번호
    public float TargetRange;           // 목표와 유지하는 거리

    public AI_MoveScript(XmlNode xn)
    {
        Index = xn["Index"].InnerText;
        TargetRange = float.Parse(xn["TargetRange"].InnerText, CultureInfo.InvariantCulture);
    }
}
