/*
 * Builds ship item records and research records from XML text assets and a string table. Each
 * ShipItemStatus constructor first loads the item table and the ship item string table from
 * Resources. It then picks one UserItem row, either by exact Index or at random from rows sharing
 * a three-character prefix. Next it rolls a random number of bonus options that raise the three
 * effect values. Finally it swaps each string key for the texts held in the Kor, Eng, Dch, Rus and
 * Ukr attributes of the matching string entry. ResearchInfo does the same key-to-text swap using a
 * node and entry list passed in by the caller, and Researching only stores the values it is given.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Holds one ship item: its table index, texts in five language variants, prices, up to three
/// effects with their values, and the number of bonus options rolled when it was built.
/// </summary>
public struct ShipItemStatus
{
	/// <summary>
	/// The unsuffixed fields first hold string keys from the item row and are then overwritten with
	/// the Kor attribute text; the suffixed ones stay null unless a string entry matched.
	/// </summary>
	public string
		Index,
		ItemName,
		ItemName_Eng,
		ItemName_Dch,
		ItemName_Rus,
		ItemName_Ukr,
		ItemDescription,
		ItemDescription_Eng,
		ItemDescription_Dch,
		ItemDescription_Rus,
		ItemDescription_Ukr,
		ItemInfoDescription,
		ItemInfoDescription_Eng,
		ItemInfoDescription_Dch,
		ItemInfoDescription_Rus,
		ItemInfoDescription_Ukr;

	/// <summary>
	/// Only the SpaceStationItemProduct constructor sets the buy prices; the index constructor
	/// leaves them at 0. Sell prices come straight from the item row.
	/// </summary>
	public int
		BuyGoldPrice,
		BuyParticlePrice,
		SellGoldPrice,
		SellParticlePrice;

	public string
		ProductText01,
		ProductText02,
		ProductText03,
		ProductText01_Eng,
		ProductText02_Eng,
		ProductText03_Eng,
		ProductText01_Dch,
		ProductText02_Dch,
		ProductText03_Dch,
		ProductText01_Rus,
		ProductText02_Rus,
		ProductText03_Rus,
		ProductText01_Ukr,
		ProductText02_Ukr,
		ProductText03_Ukr;

	/// <summary>
	/// Three slots, one per effect; "0" marks an unused slot, which the bonus pass skips.
	/// Characters 1 and 2 of a condition are compared with a rolled option's StatusIndex.
	/// </summary>
	public string[]
		ItemEffectCondition;

	public string[]
		ItemEffectDescription,
		ItemEffectDescription_Eng,
		ItemEffectDescription_Dch,
		ItemEffectDescription_Rus,
		ItemEffectDescription_Ukr;

	/// <summary>
	/// Effect amounts per slot, parsed with the invariant culture; for used slots they are raised
	/// by matching bonus options and rounded to two decimals.
	/// </summary>
	public float[]
		Value;

	/// <summary>
	/// Number of bonus options actually applied. It is reset to the size of the rolled option list,
	/// so it is 0 when the row lists no option indexes.
	/// </summary>
	public int OptionStackCount;

	/// <summary>
	/// A three-character index picks a random row whose Index begins with it; any other length
	/// needs an exact match. If no row matches, every field keeps its default and only the text
	/// pass runs.
	/// </summary>
	public ShipItemStatus(string Index)
	{
		// A struct constructor must assign every field before it returns, so all strings start
		// null and all prices start at 0.
		ItemInfoDescription_Ukr = ItemInfoDescription_Rus = ItemInfoDescription_Dch = ItemInfoDescription_Eng = ItemInfoDescription = ItemDescription_Ukr = ItemDescription_Rus = ItemDescription_Dch = ItemDescription_Eng = ItemDescription = ItemName_Ukr = ItemName_Rus = ItemName_Dch = ItemName_Eng = ItemName = this.Index = null;
		SellParticlePrice = SellGoldPrice = BuyParticlePrice = BuyGoldPrice = 0;
		ProductText03_Ukr = ProductText02_Ukr = ProductText01_Ukr = ProductText03_Rus = ProductText02_Rus = ProductText01_Rus = ProductText03_Dch = ProductText02_Dch = ProductText01_Dch = ProductText03_Eng = ProductText02_Eng = ProductText01_Eng = ProductText03 = ProductText02 = ProductText01 = null;
		// Every effect array has exactly three entries, and the loops below take their bounds from
		// these lengths.
		ItemEffectCondition = new string[3];
		ItemEffectDescription = new string[3];
		ItemEffectDescription_Eng = new string[3];
		ItemEffectDescription_Dch = new string[3];
		ItemEffectDescription_Rus = new string[3];
		ItemEffectDescription_Ukr = new string[3];
		Value = new float[3];
		OptionStackCount = 0;


		// The asset must exist at this path, because its text is read directly. Both assets are
		// loaded and parsed again on every construction.
		TextAsset textAsset = (TextAsset)Resources.Load("XML/Ship/Inship_User_Vessel_Item");

		XmlDocument xmlDoc = new XmlDocument();

		xmlDoc.LoadXml(textAsset.text);

		// GetElementsByTagName returns UserItem elements at any depth, in document order.
		XmlNodeList nodes = xmlDoc.GetElementsByTagName("UserItem");

		textAsset = (TextAsset)Resources.Load("XML/Text/Resource_String_Ship_Item");
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(textAsset.text);
		// The string entries are the children of the text document's last top-level node. Each
		// entry's inner XML is the key and its attributes carry the texts.
		XmlNodeList nodeText = xmlDoc.LastChild.ChildNodes;
		
		XmlNode node = null;
		// The exact lookup takes the first row whose Index equals the argument.
		if (Index.Length != 3)
		{
			foreach (XmlNode n in nodes)
			{
				if (n["Index"].InnerText == Index)
				{
					node = n;
					break;
				}
			}
		}
		else
		{
			List<XmlNode> SelectNode = new List<XmlNode>();
			foreach (XmlNode n in nodes)
			{
				string temp = n["Index"].InnerText;
				// Takes the first three characters of each row's Index, so every row Index must be
				// at least three characters long. For example, argument "123" matches rows "12301"
				// and "12302", and either can be chosen.
				string temp2 = temp[0].ToString() + temp[1].ToString() + temp[2].ToString();
				if (temp2 == Index)
				{
				SelectNode.Add(n);
				}
			}
			
			// With int bounds, Random.Range excludes the maximum, so each collected row has an
			// equal chance.
			if (SelectNode.Count > 0)
				node = SelectNode[Random.Range(0, SelectNode.Count)];
		}

		if (node != null)
		{
			this.Index = node["Index"].InnerText;
			this.ItemName = node["ItemName"].InnerText;
			this.ItemDescription = node["ItemDescription"].InnerText;
			this.ItemInfoDescription = node["InfoDescription"].InnerText;
			// The row must carry every column read here: a missing child makes the indexer return
			// null, and int.Parse throws on empty or non-numeric text.
			this.SellGoldPrice = int.Parse(node["SellGoldPrice"].InnerText);
			this.SellParticlePrice = int.Parse(node["SellParticlePrice"].InnerText);
			this.ProductText01 = node["ProductText01"].InnerText;
			this.ProductText02 = node["ProductText02"].InnerText;
			this.ProductText03 = node["ProductText03"].InnerText;

			// Column names are built from the slot number, so slot 0 reads ItemEffectCondition01,
			// UIText01 and Value01.
			for (int i = 0; i < ItemEffectCondition.Length; i++)
			{
				ItemEffectCondition[i] = node["ItemEffectCondition0" + (i + 1).ToString()].InnerText;
				ItemEffectDescription[i] = node["UIText0" + (i + 1).ToString()].InnerText;
				Value[i] = float.Parse(node["Value0" + (i + 1).ToString()].InnerText, CultureInfo.InvariantCulture);
			}

			// randomPer runs from 0 to 99, and options are rolled only when it exceeds
			// StatusRandomRate. The loop then walks a chain of thresholds. It adds one option per
			// threshold not above randomPer and stops at the first threshold above it, at a 0
			// threshold, or after five steps. Example: rate 30, randomPer 70, StatusRandomCount01
			// 50 and StatusRandomCount02 80 pass 30 and 50, giving two options, then stop at 80.
			int basePer = int.Parse(node["StatusRandomRate"].InnerText);
			int randomPer = Random.Range(0, 100);
			if (basePer < randomPer)
			{
				int tempPer = basePer;
				for (int i = 0; i < 5; i++)
				{
					if (tempPer == 0)break;
					if (tempPer <= randomPer)
						OptionStackCount++;
					else break;
					// The next threshold is read after the check, so StatusRandomCount01 is only
					// tested on the second step.
					tempPer = int.Parse(node["StatusRandomCount0"+(i+1).ToString()].InnerText);
				}
			}


			// Candidate option indexes come from StatusRandomIndex01 to 05 and stop at the first
			// "0", so columns after a "0" are ignored.
			List<string> RandomTable = new List<string>();

			for (int i = 0; i < 5; i++)
			{
				string SelectIndex = node["StatusRandomIndex0" + (i + 1).ToString()].InnerText;
				if (SelectIndex == "0")
					break;
				else
					RandomTable.Add(SelectIndex); 
			}

			// Each option draws a candidate at random with repetition, so one status can apply
			// more than once; with no candidates, no option is added.
			List<RandomShipItemStatusDB> OptionStackTable = new List<RandomShipItemStatusDB>();
			for (int i = 0; i < OptionStackCount; i++)
			{
				if (RandomTable.Count > 0)
				{
					int Temp = Random.Range(0, RandomTable.Count);
					OptionStackTable.Add(new RandomShipItemStatusDB(RandomTable[Temp]));
				}
				else
					break;
			}

			// Keeps the stored count equal to the options actually created, which is the count the
			// product constructor uses for buy prices.
			OptionStackCount = OptionStackTable.Count;

			// Copies the base values before any bonus is added, so every bonus is a percentage of
			// the base and bonuses add up instead of compounding.
			float[] TempValue = new float[3];

			for (int i = 0; i < Value.Length; i++)
			{
				TempValue[i] = Value[i];
			}


			for (int i = 0; i < ItemEffectCondition.Length; i++)
			{
				if (ItemEffectCondition[i] == "0") continue;
				for (int j = 0; j < OptionStackTable.Count; j++)
				{
					bool Temp = true;
					// Only characters 1 and 2 are compared, so both the condition and the option
					// StatusIndex must be at least three characters long; character 0 is not
					// checked.
					for (int k = 1; k < 3; k++)
					{
						if (ItemEffectCondition[i][k] != OptionStackTable[j].StatusIndex[k])
						{
							Temp = false;
							break;
						}
					}
					if (Temp)
					{
						// StatusValue is a percentage of the base. Example: base 10 with matching
						// options of 20 and 5 gives 10 + 2 + 0.5 = 12.5.
						Value[i] += TempValue[i] * OptionStackTable[j].StatusValue * 0.01f;
					}
				}
				// Rounds to two decimals: 12.3456 becomes 1235 and then about 12.35, since the
				// float product is not exact. Slots marked "0" skip this and keep their parsed
				// value.
				int trans = Mathf.RoundToInt(Value[i] * 100f);
				Value[i] = ((float)trans) * 0.01f;
			}
			
			
		}

		// Each field that still holds a key is replaced by the entry whose inner XML equals it.
		// The counter gains one per match of the name, description, info description and each
		// effect text; product text matches add nothing. The scan stops once the counter reaches
		// 9.
		int count = 0;
		for (int i = 0; i < nodeText.Count; i++)
		{
			// Comparing a null field with InnerXml gives false, so text fields left null because
			// no row was found are never filled.
			if (ItemName == nodeText[i].InnerXml)
			{
				ItemName = nodeText[i].Attributes["Kor"].InnerText;
				ItemName_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ItemName_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ItemName_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ItemName_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
				count++;
			}
			if (ItemDescription == nodeText[i].InnerXml)
			{
				ItemDescription = nodeText[i].Attributes["Kor"].InnerText;
				ItemDescription_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ItemDescription_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ItemDescription_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ItemDescription_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
				count++;
			}
			if (ProductText01 == nodeText[i].InnerXml)
			{
				ProductText01 = nodeText[i].Attributes["Kor"].InnerText;
				ProductText01_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ProductText01_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ProductText01_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ProductText01_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
			}
			if (ProductText02 == nodeText[i].InnerXml)
			{
				ProductText02 = nodeText[i].Attributes["Kor"].InnerText;
				ProductText02_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ProductText02_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ProductText02_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ProductText02_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
			}
			if (ProductText03 == nodeText[i].InnerXml)
			{
				ProductText03 = nodeText[i].Attributes["Kor"].InnerText;
				ProductText03_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ProductText03_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ProductText03_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ProductText03_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
			}
			if (ItemInfoDescription == nodeText[i].InnerXml)
			{
				ItemInfoDescription = nodeText[i].Attributes["Kor"].InnerText;
				ItemInfoDescription_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ItemInfoDescription_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ItemInfoDescription_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ItemInfoDescription_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
				count++;
			}
			// An effect slot that is still null adds one to the counter on every entry without
			// being filled. With no row found, the three null slots therefore end the scan after
			// three entries.
			if (ItemEffectDescription[0] == nodeText[i].InnerXml || ItemEffectDescription[0] == null)
			{
				if (ItemEffectDescription[0] != null)
				{
					ItemEffectDescription[0] = nodeText[i].Attributes["Kor"].InnerText;
					ItemEffectDescription_Eng[0] = nodeText[i].Attributes["Eng"].InnerText;
					ItemEffectDescription_Dch[0] = nodeText[i].Attributes["Dch"].InnerText;
					ItemEffectDescription_Rus[0] = nodeText[i].Attributes["Rus"].InnerText;
					ItemEffectDescription_Ukr[0] = nodeText[i].Attributes["Ukr"].InnerText;
				}
				count++;
			}
			if (ItemEffectDescription[1] == nodeText[i].InnerXml || ItemEffectDescription[1] == null)
			{
				if (ItemEffectDescription[1] != null)
				{
					ItemEffectDescription[1] = nodeText[i].Attributes["Kor"].InnerText;
					ItemEffectDescription_Eng[1] = nodeText[i].Attributes["Eng"].InnerText;
					ItemEffectDescription_Dch[1] = nodeText[i].Attributes["Dch"].InnerText;
					ItemEffectDescription_Rus[1] = nodeText[i].Attributes["Rus"].InnerText;
					ItemEffectDescription_Ukr[1] = nodeText[i].Attributes["Ukr"].InnerText;
				}
				
				count++;
			}
			if (ItemEffectDescription[2] == nodeText[i].InnerXml || ItemEffectDescription[2] == null)
			{
				if (ItemEffectDescription[2] != null)
				{
					ItemEffectDescription[2] = nodeText[i].Attributes["Kor"].InnerText;
					ItemEffectDescription_Eng[2] = nodeText[i].Attributes["Eng"].InnerText;
					ItemEffectDescription_Dch[2] = nodeText[i].Attributes["Dch"].InnerText;
					ItemEffectDescription_Rus[2] = nodeText[i].Attributes["Rus"].InnerText;
					ItemEffectDescription_Ukr[2] = nodeText[i].Attributes["Ukr"].InnerText;
				}
				count++;
			}
			if (count >= 9)
				break;
		}
	}

	/// <summary>
	/// Runs the same lookup, roll and text pass as the index constructor, driven by ProductIndex,
	/// then sets buy prices that grow with the number of applied options.
	/// </summary>
	public ShipItemStatus(SpaceStationItemProduct Temp)
	{
		ItemInfoDescription_Ukr = ItemInfoDescription_Rus = ItemInfoDescription_Dch = ItemInfoDescription_Eng = ItemInfoDescription = ItemDescription_Ukr = ItemDescription_Rus = ItemDescription_Dch = ItemDescription_Eng = ItemDescription = ItemName_Ukr = ItemName_Rus = ItemName_Dch = ItemName_Eng = ItemName = Index = null;
		SellParticlePrice = SellGoldPrice = BuyParticlePrice = BuyGoldPrice = 0;
		ProductText03_Ukr = ProductText02_Ukr = ProductText01_Ukr = ProductText03_Rus = ProductText02_Rus = ProductText01_Rus = ProductText03_Dch = ProductText02_Dch = ProductText01_Dch = ProductText03_Eng = ProductText02_Eng = ProductText01_Eng = ProductText03 = ProductText02 = ProductText01 = null;
		ItemEffectCondition = new string[3];
		ItemEffectDescription = new string[3];
		ItemEffectDescription_Eng = new string[3];
		ItemEffectDescription_Dch = new string[3];
		ItemEffectDescription_Rus = new string[3];
		ItemEffectDescription_Ukr = new string[3];
		Value = new float[3];
		OptionStackCount = 0;


		TextAsset textAsset = (TextAsset)Resources.Load("XML/Ship/Inship_User_Vessel_Item");

		XmlDocument xmlDoc = new XmlDocument();

		xmlDoc.LoadXml(textAsset.text);

		XmlNodeList nodes = xmlDoc.GetElementsByTagName("UserItem");

		textAsset = (TextAsset)Resources.Load("XML/Text/Resource_String_Ship_Item");
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(textAsset.text);
		XmlNodeList nodeText = xmlDoc.LastChild.ChildNodes;
		
		XmlNode node = null;
		if (Temp.ProductIndex.Length != 3)
		{
			foreach (XmlNode n in nodes)
			{
				if (n["Index"].InnerText == Temp.ProductIndex)
				{
					node = n;
					break;
				}
			}
		}
		else
		{
			List<XmlNode> SelectNode = new List<XmlNode>();
			foreach (XmlNode n in nodes)
			{
				string temp = n["Index"].InnerText;
				string temp2 = temp[0].ToString() + temp[1].ToString() + temp[2].ToString();
				if (temp2 == Temp.ProductIndex)
				{
				SelectNode.Add(n);
				}
			}
			
			if (SelectNode.Count > 0)
				node = SelectNode[Random.Range(0, SelectNode.Count)];
		}

		if (node != null)
		{
			this.Index = node["Index"].InnerText;
			this.ItemName = node["ItemName"].InnerText;
			this.ItemDescription = node["ItemDescription"].InnerText;
			this.ItemInfoDescription = node["InfoDescription"].InnerText;
			this.SellGoldPrice = int.Parse(node["SellGoldPrice"].InnerText);
			this.SellParticlePrice = int.Parse(node["SellParticlePrice"].InnerText);
			this.ProductText01 = node["ProductText01"].InnerText;
			this.ProductText02 = node["ProductText02"].InnerText;
			this.ProductText03 = node["ProductText03"].InnerText;

			for (int i = 0; i < ItemEffectCondition.Length; i++)
			{
				ItemEffectCondition[i] = node["ItemEffectCondition0" + (i + 1).ToString()].InnerText;
				ItemEffectDescription[i] = node["UIText0" + (i + 1).ToString()].InnerText;
				Value[i] = float.Parse(node["Value0" + (i + 1).ToString()].InnerText, CultureInfo.InvariantCulture);
			}

			int basePer = int.Parse(node["StatusRandomRate"].InnerText);
			int randomPer = Random.Range(0, 100);
			if (basePer < randomPer)
			{
				int tempPer = basePer;
				for (int i = 0; i < 5; i++)
				{
					if (tempPer == 0)break;
					if (tempPer <= randomPer)
						OptionStackCount++;
					else break;
					tempPer = int.Parse(node["StatusRandomCount0"+(i+1).ToString()].InnerText);
				}
			}


			List<string> RandomTable = new List<string>();

			for (int i = 0; i < 5; i++)
			{
				string SelectIndex = node["StatusRandomIndex0" + (i + 1).ToString()].InnerText;
				if (SelectIndex == "0")
					break;
				else
					RandomTable.Add(SelectIndex); 
			}

			List<RandomShipItemStatusDB> OptionStackTable = new List<RandomShipItemStatusDB>();
			for (int i = 0; i < OptionStackCount; i++)
			{
				if (RandomTable.Count > 0)
				{
					int Temp2 = Random.Range(0, RandomTable.Count);
					OptionStackTable.Add(new RandomShipItemStatusDB(RandomTable[Temp2]));
				}
				else
					break;
			}

			OptionStackCount = OptionStackTable.Count;

			float[] TempValue = new float[3];

			for (int i = 0; i < Value.Length; i++)
			{
				TempValue[i] = Value[i];
			}


			for (int i = 0; i < ItemEffectCondition.Length; i++)
			{
				if (ItemEffectCondition[i] == "0") continue;
				for (int j = 0; j < OptionStackTable.Count; j++)
				{
					bool Temp3 = true;
					for (int k = 1; k < 3; k++)
					{
						if (ItemEffectCondition[i][k] != OptionStackTable[j].StatusIndex[k])
						{
							Temp3 = false;
							break;
						}
					}
					if (Temp3)
					{
						Value[i] += TempValue[i] * OptionStackTable[j].StatusValue * 0.01f;
					}
				}
				int trans = Mathf.RoundToInt(Value[i] * 100f);
				Value[i] = ((float)trans) * 0.01f;
			}
			
			
		}

		int count = 0;
		for (int i = 0; i < nodeText.Count; i++)
		{
			if (ItemName == nodeText[i].InnerXml)
			{
				ItemName = nodeText[i].Attributes["Kor"].InnerText;
				ItemName_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ItemName_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ItemName_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ItemName_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
				count++;
			}
			if (ItemDescription == nodeText[i].InnerXml)
			{
				ItemDescription = nodeText[i].Attributes["Kor"].InnerText;
				ItemDescription_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ItemDescription_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ItemDescription_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ItemDescription_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
				count++;
			}
			if (ProductText01 == nodeText[i].InnerXml)
			{
				ProductText01 = nodeText[i].Attributes["Kor"].InnerText;
				ProductText01_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ProductText01_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ProductText01_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ProductText01_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
			}
			if (ProductText02 == nodeText[i].InnerXml)
			{
				ProductText02 = nodeText[i].Attributes["Kor"].InnerText;
				ProductText02_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ProductText02_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ProductText02_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ProductText02_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
			}
			if (ProductText03 == nodeText[i].InnerXml)
			{
				ProductText03 = nodeText[i].Attributes["Kor"].InnerText;
				ProductText03_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ProductText03_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ProductText03_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ProductText03_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
			}
			if (ItemInfoDescription == nodeText[i].InnerXml)
			{
				ItemInfoDescription = nodeText[i].Attributes["Kor"].InnerText;
				ItemInfoDescription_Eng = nodeText[i].Attributes["Eng"].InnerText;
				ItemInfoDescription_Dch = nodeText[i].Attributes["Dch"].InnerText;
				ItemInfoDescription_Rus = nodeText[i].Attributes["Rus"].InnerText;
				ItemInfoDescription_Ukr = nodeText[i].Attributes["Ukr"].InnerText;
				count++;
			}
			if (ItemEffectDescription[0] == nodeText[i].InnerXml || ItemEffectDescription[0] == null)
			{
				if (ItemEffectDescription[0] != null)
				{
					ItemEffectDescription[0] = nodeText[i].Attributes["Kor"].InnerText;
					ItemEffectDescription_Eng[0] = nodeText[i].Attributes["Eng"].InnerText;
					ItemEffectDescription_Dch[0] = nodeText[i].Attributes["Dch"].InnerText;
					ItemEffectDescription_Rus[0] = nodeText[i].Attributes["Rus"].InnerText;
					ItemEffectDescription_Ukr[0] = nodeText[i].Attributes["Ukr"].InnerText;
				}
				count++;
			}
			if (ItemEffectDescription[1] == nodeText[i].InnerXml || ItemEffectDescription[1] == null)
			{
				if (ItemEffectDescription[1] != null)
				{
					ItemEffectDescription[1] = nodeText[i].Attributes["Kor"].InnerText;
					ItemEffectDescription_Eng[1] = nodeText[i].Attributes["Eng"].InnerText;
					ItemEffectDescription_Dch[1] = nodeText[i].Attributes["Dch"].InnerText;
					ItemEffectDescription_Rus[1] = nodeText[i].Attributes["Rus"].InnerText;
					ItemEffectDescription_Ukr[1] = nodeText[i].Attributes["Ukr"].InnerText;
				}
				
				count++;
			}
			if (ItemEffectDescription[2] == nodeText[i].InnerXml || ItemEffectDescription[2] == null)
			{
				if (ItemEffectDescription[2] != null)
				{
					ItemEffectDescription[2] = nodeText[i].Attributes["Kor"].InnerText;
					ItemEffectDescription_Eng[2] = nodeText[i].Attributes["Eng"].InnerText;
					ItemEffectDescription_Dch[2] = nodeText[i].Attributes["Dch"].InnerText;
					ItemEffectDescription_Rus[2] = nodeText[i].Attributes["Rus"].InnerText;
					ItemEffectDescription_Ukr[2] = nodeText[i].Attributes["Ukr"].InnerText;
				}
				count++;
			}
			if (count >= 9)
				break;
		}
		// Buy price is the default plus one factor per applied option. Example: default gold 100
		// with factor 20 and two options gives 140; with no row found, OptionStackCount stays 0
		// and the default price is kept.
		BuyGoldPrice = Temp.DefaultGoldPrice + (Temp.GoldPriceFactor * OptionStackCount);
		BuyParticlePrice = Temp.DefaultParticlePrice + (Temp.ParticlePriceFactor * OptionStackCount);
	}
}


/// <summary> 연구 db </summary>
public struct ResearchInfo
{
	/// <summary>
	/// Names and descriptions start as string keys from the node and become the Kor text once
	/// matched; the other language fields stay "0" when no entry matches.
	/// </summary>
	public string
		ResearchIndex,
		ResearchName,
		ResearchName_Eng,
		ResearchName_Dch,
		ResearchName_Rus,
		ResearchName_Ukr,
		ResearchDescription,
		ResearchDescription_Eng,
		ResearchDescription_Dch,
		ResearchDescription_Rus,
		ResearchDescription_Ukr;
	public bool
		ResearchCompleteCheck;
	/// <summary>
	/// Costs come from CostWarp, CostParticle and CostGold; the constructor always sets SlotNum to
	/// 0.
	/// </summary>
	public int
		RequireWarpCount,
		RequireParticle,
		RequireGold,
		SlotNum;
	public bool
		ResearchCheck;

	/// <summary>
	/// Holds the nonzero effect values in slot order; zero slots are dropped, so a list index does
	/// not always equal the slot number.
	/// </summary>
	public List<int> Effect;

	/// <summary>
	/// elem is the list of string entries to search; any entry whose inner XML matches a key must
	/// carry the Kor, Eng, Dch, Rus and Ukr attributes.
	/// </summary>
	public ResearchInfo(XmlNode xn, XmlNodeList elem)
	{
		Effect = new List<int>();
		this.SlotNum = 0;
		ResearchIndex = xn["ResearchIndex"].InnerText;
		ResearchName = xn["ResearchNameIndex"].InnerText;
		ResearchDescription = xn["ResearchDescriptionIndex"].InnerText;
		ResearchName_Eng = ResearchDescription_Eng = "0";
		ResearchName_Dch = ResearchDescription_Dch = "0";
		ResearchName_Rus = ResearchDescription_Rus = "0";
		ResearchName_Ukr = ResearchDescription_Ukr = "0";
		ResearchCheck = ResearchCompleteCheck = false;

		RequireWarpCount = int.Parse(xn["CostWarp"].InnerText);
		RequireParticle = int.Parse(xn["CostParticle"].InnerText);
		RequireGold = int.Parse(xn["CostGold"].InnerText);
		int count = 0;
		for (int i = 0; i < elem.Count; i++)
		{
			if (ResearchName == elem[i].InnerXml)
			{
				ResearchName = elem[i].Attributes["Kor"].InnerText;
				ResearchName_Eng = elem[i].Attributes["Eng"].InnerText;
				ResearchName_Dch = elem[i].Attributes["Dch"].InnerText;
				ResearchName_Rus = elem[i].Attributes["Rus"].InnerText;
				ResearchName_Ukr = elem[i].Attributes["Ukr"].InnerText;
				count++;
			}
			if (ResearchDescription == elem[i].InnerXml)
			{
				ResearchDescription = elem[i].Attributes["Kor"].InnerText;
				ResearchDescription_Eng = elem[i].Attributes["Eng"].InnerText;
				ResearchDescription_Dch = elem[i].Attributes["Dch"].InnerText;
				ResearchDescription_Rus = elem[i].Attributes["Rus"].InnerText;
				ResearchDescription_Ukr = elem[i].Attributes["Ukr"].InnerText;
				count++;
			}
			// Stops after two matches. If the name and description share one key, a single entry
			// counts for both.
			if (count >= 2)
				break;
		}

		// Example: Value01 5, Value02 0 and Value03 3 give Effect [5, 3].
		for (int i = 0; i < 3; i++)
		{
			if (xn["Value0" + (i + 1).ToString()].InnerText != "0")
			{
				Effect.Add(int.Parse(xn["Value0" + (i + 1).ToString()].InnerText));
			}
		}
	}
}

/// <summary> 현재 연구중인것 </summary>
public struct Researching
{
	public string
		ResearchIndex,
		ResearchName;
	public int
		RequireWarpCount,
		UnitNum,
		ListSlotNumber;

	/// <summary>
	/// Copies the five arguments into the fields without any checks.
	/// </summary>
	public Researching(string Index, string Name, int WarpCount, int unitnum, int SlotNum)
	{
		this.ResearchIndex = Index;
		this.ResearchName = Name;
		this.RequireWarpCount = WarpCount;
		this.UnitNum = unitnum;
		this.ListSlotNumber = SlotNum;
	}
}
