/*
 * Builds the list of achievement definitions from an XML text asset loaded from Resources when the
 * object is constructed. Each Achievement element becomes one Achievements entry, whose
 * constructor reads Index, Namekor, Score and AchieveValue from its child elements.
 * AttainmentCheck and AttainmentCount are never read from the XML and start as false and zero. The
 * asset is unloaded once every element has been parsed.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine; 

public class AchievementsStatus 
{
    public List<Achievements> AchievementsList;          //업적

    public AchievementsStatus()
    {
        this.AchievementsList = new List<Achievements>(); 

        //Realese XML
        TextAsset xmlAchievement = Resources.Load("XML/Bridge/Game_Achievement_DB") as TextAsset;

        XmlDocument doc = new XmlDocument();
        // If the resource is missing or is not a TextAsset, the as cast yields null and reading
        // text throws before any entry is added.
        doc.LoadXml(xmlAchievement.text);

        //Achievement
        XmlNodeList xnlAchievement = doc.GetElementsByTagName("Achievement");
        for (int i = 0; i < xnlAchievement.Count; i++)
        {
            // Entries are added in document order, so a position in the list follows the XML
            // order, not the Index value.
            this.AchievementsList.Add(new Achievements(xnlAchievement[i]));
        }

        Resources.UnloadAsset(xmlAchievement);
    }

    public class Achievements
    {
        public int Index;
        public string Namekor;
        public bool AttainmentCheck;
        public float AttainmentCount;
        public int Score;
        public int AchieveValue;

        public Achievements()
        {
            this.Index = 0;
            this.Namekor = null;
            this.AttainmentCheck = false;
            this.AttainmentCount = 0.0f; 
            this.Score = 0;
            this.AchieveValue = 0;
        }

        public Achievements(XmlNode xn)
        {
            // Defaults are set first so that a missing child element leaves its field at zero or
            // null.
            this.Index = 0;
            this.Namekor = null;
            this.AttainmentCheck = false;
            this.AttainmentCount = 0.0f;
            this.Score = 0;
            this.AchieveValue = 0;

            //Index,Namekor,Score,AchieveValue
            for (int i = 0; i < xn.ChildNodes.Count; i++)
            {
                // Unknown child names are ignored, and a repeated child overwrites the earlier
                // value. int.Parse throws a FormatException on text such as "12a" or an empty
                // element.
                switch (xn.ChildNodes[i].Name)
                {
                    case "Index":
                        this.Index = int.Parse(xn.ChildNodes[i].InnerText);
                        break;
                    case "Namekor":
                        this.Namekor = xn.ChildNodes[i].InnerText;
                        break;
                    case "Score":
                        this.Score = int.Parse(xn.ChildNodes[i].InnerText);
                        break;
                    case "AchieveValue":
                        this.AchieveValue = int.Parse(xn.ChildNodes[i].InnerText);
                        break;
                }
            }
        }
    }
}
