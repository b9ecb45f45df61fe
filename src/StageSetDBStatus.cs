using System.Xml;

/// <summary>
/// 임무 스테이지 설정
/// One StageSet row: the create points of a mission ("0" = none) and its enemy waves.
/// </summary>
public class StageSetDBStatus
{
    public string Index;                        // 임무 번호
    public string MissionCreatePointType01;     // 임무 대상 생성 위치
    public string MissionCreatePointType02;     // 임무 보조 생성 위치
    public string ObstacleCreatePointType01;    // 장애물 생성 위치
    public string ObstacleCreatePointType02;
    public int WaveDifficultyType;              // 적 웨이브 난이도 그룹
    public int MaxWaveCount;                    // 적 웨이브 수

    public StageSetDBStatus(XmlNode xn)
    {
        Index = xn["Index"].InnerText;
        MissionCreatePointType01 = xn["MissionCreatePointType01"].InnerText;
        MissionCreatePointType02 = xn["MissionCreatePointType02"].InnerText;
        ObstacleCreatePointType01 = xn["ObstacleCreatePointType01"].InnerText;
        ObstacleCreatePointType02 = xn["ObstacleCreatePointType02"].InnerText;
        WaveDifficultyType = int.Parse(xn["WaveDifficultyType"].InnerText);
        MaxWaveCount = int.Parse(xn["MaxWaveCount"].InnerText);
    }
}
