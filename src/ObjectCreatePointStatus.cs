using UnityEngine;
using System.Xml;
using System.Globalization;

/// <summary>
/// 오브젝트 생성 위치
/// One create point: where the objects of a (MissionType, ObjectType) group come in.
/// </summary>
public class ObjectCreatePointStatus
{
    public string Index;
    public int MissionType;
    public int ObjectType;          // 1: 아군 NPC 함선 / 2: 적 이벤트 함선
    public Vector3 Position;

    public ObjectCreatePointStatus(XmlNode xn)
    {
        Index = xn["Index"].InnerText;
        MissionType = int.Parse(xn["MissionType"].InnerText);
        ObjectType = int.Parse(xn["ObjectType"].InnerText);
        Position = new Vector3(float.Parse(xn["PositionX"].InnerText, CultureInfo.InvariantCulture), 0f, float.Parse(xn["PositionZ"].InnerText, CultureInfo.InvariantCulture));
    }
}
