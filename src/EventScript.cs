/*
 * Builds event and choice records for game events from XML data, with separate title and text
 * fields per language. EventScript either copies one parsed event node, or finds an index in a
 * Resources-loaded bridge event list and then swaps its title and description keys for strings
 * from two text tables. SelectScript reads a choice node's stage slots, requirements and rewards,
 * then resolves its text key against a string list the caller passes in. Slot columns holding "0"
 * count as empty and are skipped throughout.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
public struct EventScript
{
    public string Index;
    public string Description, Description_Eng, Description_Dch, Description_Rus, Description_Ukr;
    public string ImageName;
    public string Title, Title_Eng, Title_Dch, Title_Rus, Title_Ukr;
    /// <summary>
    /// Holds up to three follow-up script indexes. Neither constructor fills SelectScriptNum; both
    /// only create it empty.
    /// </summary>
    public List<string> SelectScriptIndex;
    public List<SelectScript> SelectScriptNum;

    /// <summary>
    /// Copies the raw fields of a node that is already loaded, with no localization, so the
    /// other-language fields stay empty. Each named child must exist, because the indexer returns
    /// null for a missing one.
    /// </summary>
    public EventScript(XmlNode xn)
    {
        SelectScriptNum = new List<SelectScript>();
        SelectScriptIndex = new List<string>();

        Index = xn["ScriptIndex"].InnerText;
        Description = xn["ScriptText"].InnerText;
        ImageName = xn["EventImageResource"].InnerText;
        Title = xn["EventTitle"].InnerText;
        Title_Eng = Description_Eng = string.Empty;
        Title_Dch = Description_Dch = string.Empty;
        Title_Rus = Description_Rus = string.Empty;
        Title_Ukr = Description_Ukr = string.Empty;
        // Reads ScriptIndex01, ScriptIndex02 and ScriptIndex03, so the list ends up with zero to
        // three entries.
        for (int i = 0; i < 3; i++)
        {
            if (xn["ScriptIndex0" + (i + 1)].InnerText != "0")
                SelectScriptIndex.Add(xn["ScriptIndex0" + (i + 1)].InnerText);
        }
    }

    /// <summary>
    /// Index needs at least two characters, because its second character picks the list file. For
    /// example, "E5xx" loads XML/Bridge/Bridge_Event_List_05.
    /// </summary>
    public EventScript(string Index)
    {
        SelectScriptNum = new List<SelectScript>();
        SelectScriptIndex = new List<string>();

        this.Index = Description = ImageName = Title = string.Empty;
        Title_Eng = Description_Eng = string.Empty;
        Title_Dch = Description_Dch = string.Empty;
        Title_Rus = Description_Rus = string.Empty;
        Title_Ukr = Description_Ukr = string.Empty;

        TextAsset TA = (TextAsset)Resources.Load("XML/Bridge/Bridge_Event_List_0" + Index[1]);
        XmlDocument xd = new XmlDocument();
        xd.LoadXml(TA.text);
        XmlNodeList xnl = xd.GetElementsByTagName("EventList");

        // Stops at the first entry whose ScriptIndex equals Index. If nothing matches, every field
        // stays empty.
        for (int i = 0; i < xnl.Count; i++)
        {
            if (xnl[i]["ScriptIndex"].InnerText == Index)
            {
                this.Index = xnl[i]["ScriptIndex"].InnerText;
                Description = xnl[i]["ScriptText"].InnerText;
                ImageName = xnl[i]["EventImageResource"].InnerText;
                Title = xnl[i]["EventTitle"].InnerText;

                for (int j = 0; j < 3; j++)
                {
                    if (xnl[i]["ScriptIndex0" + (j + 1)].InnerText != "0")
                        SelectScriptIndex.Add(xnl[i]["ScriptIndex0" + (j + 1)].InnerText);
                }

                break;
            }
        }

        TA = (TextAsset)Resources.Load("XML/Text/Resource_String_Event_Title");
        xd.LoadXml(TA.text);
        // Each child of the document's last top-level node is one string entry. Its inner XML is
        // the key and its attributes hold the translations.
        XmlNodeList XNL = xd.LastChild.ChildNodes;
        Resources.UnloadAsset(TA);
        for (int i = 0; i < XNL.Count; i++)
        {
            // Title still holds the key from the event list at this point. A match overwrites it
            // with the Kor text. Without a match the key is kept and the other titles stay empty.
            if (Title == XNL[i].InnerXml)
            {
                Title = XNL[i].Attributes["Kor"].InnerText;
                Title_Eng = XNL[i].Attributes["Eng"].InnerText;
                Title_Dch = XNL[i].Attributes["Dch"].InnerText;
                Title_Rus = XNL[i].Attributes["Rus"].InnerText;
                Title_Ukr = XNL[i].Attributes["Ukr"].InnerText;
                break;
            }
        }

        // The first character of the description key picks the string file, so a key starting with
        // 2 loads Resource_String_Event_List_02. If no event matched earlier, Description is empty
        // and indexing it throws.
        TA = (TextAsset)Resources.Load("XML/Text/Resource_String_Event_List_0" + Description[0].ToString());
        xd.LoadXml(TA.text);
        XNL = xd.LastChild.ChildNodes;
        for (int i = 0; i < XNL.Count; i++)
        {
            if (Description == XNL[i].InnerXml)
            {
                Description = XNL[i].Attributes["Kor"].InnerText;
                Description_Eng = XNL[i].Attributes["Eng"].InnerText;
                Description_Dch = XNL[i].Attributes["Dch"].InnerText;
                Description_Rus = XNL[i].Attributes["Rus"].InnerText;
                Description_Ukr = XNL[i].Attributes["Ukr"].InnerText;
                break;
            }
        }
    }
}

public struct SelectScript
{
    public string Index;
    public string ScriptText, ScriptText_Eng, ScriptText_Dch, ScriptText_Rus, ScriptText_Ukr;
    public string WinDialogue, LoseDialogue;
    public List<List<string>> LevelRandomSlotIndex;
    public List<string> RequireResource;
    public List<int> RequireValue;
    public List<string> RewardResource;
    public List<int> RewardValue;
    /// <summary>
    /// ElemList is the caller's string list and is used only to localize ScriptText. This
    /// constructor loads no resources itself.
    /// </summary>
    public SelectScript(XmlNode xn, XmlNodeList ElemList)
    {
        LevelRandomSlotIndex = new List<List<string>>();
        Index = xn["ScriptIndex"].InnerText;
        ScriptText = xn["ScriptTxet"].InnerText;

        WinDialogue = xn["ResultWinText"].InnerText;
        LoseDialogue = xn["ResultLoseText"].InnerText;

        RequireResource = new List<string>();
        RequireValue = new List<int>();
        RewardResource = new List<string>();
        RewardValue = new List<int>();
        ScriptText_Eng = string.Empty;
        ScriptText_Dch = string.Empty;
        ScriptText_Rus = string.Empty;
        ScriptText_Ukr = string.Empty;
        // Reads five levels with up to three slots each from StageIndex_0L_0S, so
        // LevelRandomSlotIndex always holds five lists, and any of them may be empty.
        for (int i = 0; i < 5; i++)
        {
            LevelRandomSlotIndex.Add(new List<string>());
            LevelRandomSlotIndex[i] = new List<string>();
            for (int j = 0; j < 3; j++)
            {
                if (xn["StageIndex_0" + (i + 1) + "_0" + (j + 1)].InnerText != "0")
                    LevelRandomSlotIndex[i].Add(xn["StageIndex_0" + (i + 1) + "_0" + (j + 1)].InnerText);
            }
            // Only the first two passes read the reward and select condition pairs. Each resource
            // is added together with its value so the parallel lists stay aligned. A value that is
            // not a number makes int.Parse throw.
            if (i < 2)
            {
                if (xn["RewardCondition0" + (i + 1)].InnerText != "0")
                {

                    RewardResource.Add(xn["RewardCondition0" + (i + 1)].InnerText);
                    RewardValue.Add(int.Parse(xn["RewardValue0" + (i + 1)].InnerText));
                }

                if (xn["SelectCondition0" + (i + 1)].InnerText != "0")
                {
                    RequireResource.Add(xn["SelectCondition0" + (i + 1)].InnerText);
                    RequireValue.Add(int.Parse(xn["SelectValue0" + (i + 1)].InnerText));
                }
            }
        }
        // On the first entry whose inner XML equals the key, ScriptText is replaced with the Kor
        // text and the other languages are filled in. Keys with no match are left as they are.
        for (int i = 0; i < ElemList.Count; i++)
        {
            if (ScriptText == ElemList[i].InnerXml)
            {
                ScriptText = ElemList[i].Attributes["Kor"].InnerText;
                ScriptText_Eng = ElemList[i].Attributes["Eng"].InnerText;
                ScriptText_Dch = ElemList[i].Attributes["Dch"].InnerText;
                ScriptText_Rus = ElemList[i].Attributes["Rus"].InnerText;
                ScriptText_Ukr = ElemList[i].Attributes["Ukr"].InnerText;
                break;
            }
        }
    }
}

public struct EventScriptDB
{
    public string Index;
    public string Kor;
    /// <summary>
    /// Reads only the ScriptIndex and Kor child elements, and both must be present.
    /// </summary>
    public EventScriptDB(XmlNode xn)
    {
        Index = xn["ScriptIndex"].InnerText;
        Kor = xn["Kor"].InnerText;
    }
}
