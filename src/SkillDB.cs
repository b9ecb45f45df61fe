using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 스킬 오브젝트 정보 파싱
/// The skill-object rows (drones, mines, torpedoes) that ship skills launch.
/// </summary>
public class SkillDB
{
    public List<SkillOBJ> SkillOBJList;

    public SkillDB()
    {
        TextAsset textAsset = Resources.Load("XML/Ship/Inship_Vessel_SkillObject") as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        SkillOBJList = new List<SkillOBJ>();
        foreach (XmlNode node in doc.GetElementsByTagName("SkilllObject"))
        {
            SkillOBJList.Add(new SkillOBJ(node));
        }
    }

    /// <summary>
    /// Returns the skill object with this index, or null when none has it ("0" = the skill launches
    /// no object).
    /// </summary>
    public SkillOBJ SelectSkillOBJ(string Index)
    {
        foreach (SkillOBJ skillOBJ in SkillOBJList)
        {
            if (skillOBJ.Index == Index)
            {
                return skillOBJ;
            }
        }
        return null;
    }
}
