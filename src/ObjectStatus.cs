using System.Xml;

/// <summary>
/// 임무 오브젝트 정보
/// One mission object of a (MissionType, ObjectType) group: the vessel it is.
/// </summary>
public class ObjectStatus
{
    public int MissionType;
    public int ObjectType;
    public string Index;            // 함선 번호 (Inship_Enemy_Vessel_Status)

    public ObjectStatus(XmlNode xn)
    {
        MissionType = int.Parse(xn["MissionType"].InnerText);
        ObjectType = int.Parse(xn["ObjectType"].InnerText);
        Index = xn["Index"].InnerText;
    }
}
