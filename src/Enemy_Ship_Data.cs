using System.Xml;
using System.Globalization;

/// <summary>
/// 적 함선 정보
/// One EnemyVesselStatus row (also the NPC ships of a mission), or one RandomVessel parts row.
/// Elements a row does not hold keep their defaults; the parts types stay null.
/// </summary>
public class Enemy_Ship_Data
{
    public string Index;
    public string NameKor;                      // 이름 (번역된 문자열)
    public int HP;
    public int MoveSpeed;
    public float[] MaxBreakResist = new float[3];   // 엔진, 제너레이터, 균열
    public string FrontPartsType;
    public string MiddlePartsType;

    public Enemy_Ship_Data(XmlNode xn)
    {
        Index = xn["Index"].InnerText;
        if (xn["NameKor"] != null) NameKor = xn["NameKor"].InnerText;
        if (xn["HP"] != null) HP = int.Parse(xn["HP"].InnerText);
        if (xn["MoveSpeed"] != null) MoveSpeed = int.Parse(xn["MoveSpeed"].InnerText);
        for (int i = 0; i < 3; i++)
        {
            if (xn["MaxBreakResistType0" + (i + 1)] != null) MaxBreakResist[i] = float.Parse(xn["MaxBreakResistType0" + (i + 1)].InnerText, CultureInfo.InvariantCulture);
        }
        if (xn["FrontPartsType"] != null) FrontPartsType = xn["FrontPartsType"].InnerText;
        if (xn["MiddlePartsType"] != null) MiddlePartsType = xn["MiddlePartsType"].InnerText;
    }
}
