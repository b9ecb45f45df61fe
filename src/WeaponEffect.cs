/*
 * Fills two effect records by scanning an XML table in Resources for the entry whose index equals
 * the argument. If no entry matches, the defaults set before the scan remain.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

/// <summary>
/// BasicEffect Constructor
/// </summary>
public struct BasicEffect
{
	public string Index;				// 인덱스

	public float TurnTiming;			// 턴 수
	public int Distance;				// 범위
	public int Value;					// 상승, 감소 수치

	/// <summary>
	/// BasicEffect Constructor
	/// </summary>
	public BasicEffect(string Index)
	{
		// The parameter shadows the field, hence this.Index. It stays "0" unless a StatusIndex
		// matches, and since the loop never breaks, the last match wins.
		this.Index = "0";

		TurnTiming = 0;
		Distance = 0;
		Value = 0;

		TextAsset TempTxt = Resources.Load("XML/Unit/Ingame_User_Weapon_Effect") as TextAsset;

		XmlDocument Doc = new XmlDocument();

		Doc.LoadXml(TempTxt.text);

		XmlNodeList TempNodeList = Doc.GetElementsByTagName("WeaponEffect");

		foreach(XmlNode xn in TempNodeList)
		{
			if(xn["StatusIndex"].InnerText == Index)
			{
				this.Index = xn["StatusIndex"].InnerText;

				TurnTiming = float.Parse(xn["TurnTiming"].InnerText, CultureInfo.InvariantCulture);
				Distance = int.Parse(xn["Distance"].InnerText);
				Value = int.Parse(xn["Value"].InnerText);
			}
		}
	}
};

/// <summary>
/// WeaponEffect Constructor
/// </summary>
public struct WeaponEffect
{
	public string EffectIndex;		// 인덱스
	public string EffectName;		// 이름
	public int EffectValue;			// 상승, 감소 수치

	/// <summary>
	/// WeaponEffect Constructor
	/// </summary>
	public WeaponEffect(string Index)
	{
		EffectName = EffectIndex = "0";
		EffectValue = 0;

		TextAsset TempTxt = Resources.Load("XML/Unit/Ingame_ItemRandomStatus") as TextAsset;

		XmlDocument Doc = new XmlDocument();

		Doc.LoadXml(TempTxt.text);

		XmlNodeList TempNodeList = Doc.GetElementsByTagName("WeaponStatus");

		foreach(XmlNode xn in TempNodeList)
		{
			if(xn["Index"].InnerText == Index)
			{
				EffectIndex = xn["Index"].InnerText;
				EffectName = xn["Namekor"].InnerText;
				// Unity's integer Random.Range excludes its maximum, so the +1 makes MaxStatus
				// reachable. MinStatus 3 and MaxStatus 5 yield 3, 4 or 5.
				EffectValue = Random.Range(int.Parse(xn["MinStatus"].InnerText), (int.Parse(xn["MaxStatus"].InnerText) + 1));
			}
		}
	}
};
