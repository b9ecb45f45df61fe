using UnityEngine;
using System.Xml;

/// <summary>
/// The squad battle's sounds by index: a row of the sound table (XML/Sound/Ingame_Sound) names the
/// clips and whether they loop. An index with no row plays nothing.
/// </summary>
public static class Ingame_Sound_Manager
{
	public static SoundStatus AudioInjection(string Index)
	{
		TextAsset TempTxt = Resources.Load("XML/Sound/Ingame_Sound") as TextAsset;
		XmlDocument Doc = new XmlDocument();
		Doc.LoadXml(TempTxt.text);
		foreach(XmlNode xn in Doc.GetElementsByTagName("Sound"))
		{
			if(xn["Index"].InnerText == Index)
			{
				return new SoundStatus(xn);
			}
		}
		return new SoundStatus();
	}

	/// <summary>Plays one of the sound's clips, picked at random, on the source.</summary>
	public static void Audio_Play(AudioSource Source, SoundStatus Sound)
	{
		if(Sound.SoundResources == null)
		{
			return;
		}
		Source.clip = Sound.SoundResources[Random.Range(0, Sound.SoundResources.Count)];
		Source.loop = Sound.LoopType;
		Source.Play();
	}

	public static void Audio_Play(AudioSource Source, string Index, float Volume)
	{
		Source.volume = Volume;
		Audio_Play(Source, AudioInjection(Index));
	}

	/// <summary>Stops the sound the object's source plays (a looping one).</summary>
	public static void Audio_Off(GameObject Obj)
	{
		Obj.GetComponent<AudioSource>().Stop();
	}
}
