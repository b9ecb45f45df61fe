using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 적 웨이브 정보
/// One EnemyWave row: the enemy ships of a wave and when the wave comes.
/// </summary>
public class WaveDBStatus
{
    public int DifficultyType;          // 웨이브 난이도 그룹
    public int WaveType;                // 1: 적 체력 파괴 비율 / 2: 전투 시간
    public int WaveRequirements;        // 파괴 비율(%) 또는 시간(초)
    public List<int> EnemyIndex;        // 적 함선 번호
    public List<int> EnemyCount;        // 함선 수

    /// <summary>
    /// The ships are the pairs EnemyIndex01/EnemyCount01, EnemyIndex02/EnemyCount02 ... as many as
    /// the row holds.
    /// </summary>
    public WaveDBStatus(XmlNode xn)
    {
        DifficultyType = int.Parse(xn["DifficultyType"].InnerText);
        WaveType = int.Parse(xn["WaveType"].InnerText);
        WaveRequirements = int.Parse(xn["WaveRequirements"].InnerText);
        EnemyIndex = new List<int>();
        EnemyCount = new List<int>();
        for (int i = 1; xn["EnemyIndex" + i.ToString("00")] != null; i++)
        {
            EnemyIndex.Add(int.Parse(xn["EnemyIndex" + i.ToString("00")].InnerText));
            EnemyCount.Add(int.Parse(xn["EnemyCount" + i.ToString("00")].InnerText));
        }
    }
}
