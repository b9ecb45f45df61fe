/*
 * Defines two records: a sound entry that loads its clips from Resources using a name and count
 * read from XML, and a record entry that copies a space event's result and finds that event's slot
 * among the current events.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

public struct SoundStatus
{
	public string Index;

	public List<AudioClip> SoundResources;
	public bool LoopType;

	public SoundStatus(XmlNode xn)
	{
		SoundResources = new List<AudioClip>();
		// A count of "01" loads one clip, Name+"01". Any other count N loads Name+"0"+k for k =
		// 1..N, so "03" gives Name01, Name02 and Name03.
		if(xn["ResourceMaxCount"].InnerText != "01")
		{

			for(int i = 0; i < int.Parse(xn["ResourceMaxCount"].InnerText); ++i)
			{
				SoundResources.Add(Resources.Load("Sound/InGame/" + xn["ResourceName"].InnerText + "0" + (i + 1).ToString()) as AudioClip);
			}
		}
		else
		{
			SoundResources.Add(Resources.Load("Sound/InGame/" + xn["ResourceName"].InnerText + xn["ResourceMaxCount"].InnerText) as AudioClip);
		}

		Index = xn["Index"].InnerText;
		LoopType = bool.Parse(xn["LoopType"].InnerText);
	}
}


public struct RecordStatus
{
	public int Parsec;
	public string IconIndex;
	
	public int YaxisPosition;
	public int Slot;
	
	public RecordStatus(SpaceEvent SE, int Yaxis)
	{
		Parsec = SE.ParsecResult;
		IconIndex = SE.IconResourceName;

		YaxisPosition = Yaxis;


		// -1 means no current event has this index; the first match wins.
		Slot = -1;
		for(int i = 0; i < XmlSaveLoad.Game_Data.CurrentEvent.Length; ++i)
		{
			if(XmlSaveLoad.Game_Data.CurrentEvent[i].Index == SE.Index)
			{
				Slot = i;
				break;
			}
		}
	}
};
