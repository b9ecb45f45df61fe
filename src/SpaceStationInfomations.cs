/*
 * Builds space-station data from XML nodes: station prices and NPC dialogue, lounge offers that
 * yield a ship or a unit, and item offers that yield equipment or a ship item. Each XML
 * constructor reads numbers from named child elements. It resolves text keys against the bridge
 * string table in Resources, filling one array per language. Templates are built once from XML,
 * and the copy constructors then turn a template into a sale instance, rolling random stat gains
 * or choosing the concrete product from the index. Copies allocate fresh arrays, so a sale
 * instance does not share arrays with its template.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

/// <summary>
/// Per-station settings: sell-count bounds for lounge and store, base prices with factors for ship
/// and unit services, and two lines each of start and buy dialogue for the lounge, service and
/// store NPCs.
/// </summary>
public struct SpaceStation
{
	public string Index;

	// Station Status Information
	public int LoungeMinSellCount;
	public int LoungeMaxSellCount;
	public int StoreMinSellCount;
	public int StoreMaxSellCount;

	public int DefaultShipServiceGold;
	public float DefaultShipServiceGoldFactor;
	public int DefaultShipServiceParticle;
	public float DefaultShipServiceParticleFactor;

	public int DefaultUnitServiceGold;
	public float DefaultUnitServiceGoldFactor;
	public int DefaultUnitServiceParticle;
	public float DefaultUnitServiceParticleFactor;

	// Normal Language
	public string[] LoungeStartDialogue;
	/// <summary>
	/// Each dialogue array has two slots, filled from the XML keys ending in 01 and 02. These
	/// unsuffixed arrays take the Kor attribute of the matching string entry.
	/// </summary>
	public string[] LoungeBuyDialogue;
	public string[] ServiceStartDialogue;
	public string[] ServiceBuyDialogue;
	public string[] StoreStartDialogue;
	public string[] StoreBuyDialogue;

	// Other Languages
	public string[] LoungeStartDialogue_Eng;
	/// <summary>
	/// These per-language arrays hold the same two slots, taken from the Eng, Dch, Rus and Ukr
	/// attributes in turn.
	/// </summary>
	public string[] LoungeStartDialogue_Dch;
	public string[] LoungeStartDialogue_Rus;
	public string[] LoungeStartDialogue_Ukr;
	
	public string[] LoungeBuyDialogue_Eng;
	public string[] LoungeBuyDialogue_Dch;
	public string[] LoungeBuyDialogue_Rus;
	public string[] LoungeBuyDialogue_Ukr;

	public string[] ServiceStartDialogue_Eng;
	public string[] ServiceStartDialogue_Dch;
	public string[] ServiceStartDialogue_Rus;
	public string[] ServiceStartDialogue_Ukr;
	
	public string[] ServiceBuyDialogue_Eng;
	public string[] ServiceBuyDialogue_Dch;
	public string[] ServiceBuyDialogue_Rus;
	public string[] ServiceBuyDialogue_Ukr;

	public string[] StoreStartDialogue_Eng;
	public string[] StoreStartDialogue_Dch;
	public string[] StoreStartDialogue_Rus;
	public string[] StoreStartDialogue_Ukr;
	
	public string[] StoreBuyDialogue_Eng;
	public string[] StoreBuyDialogue_Dch;
	public string[] StoreBuyDialogue_Rus;
	public string[] StoreBuyDialogue_Ukr;


	public SpaceStation(XmlNode xn)
	{
		// All arrays are allocated before the lookup so every slot exists. A slot whose key
		// matches no string entry stays null.
		LoungeStartDialogue = new string[2];
		LoungeBuyDialogue = new string[2];
		ServiceStartDialogue = new string[2];
		ServiceBuyDialogue = new string[2];
		StoreStartDialogue = new string[2];
		StoreBuyDialogue = new string[2];

		LoungeStartDialogue_Eng = new string[2];
		LoungeStartDialogue_Dch = new string[2];
		LoungeStartDialogue_Rus = new string[2];
		LoungeStartDialogue_Ukr = new string[2];

		LoungeBuyDialogue_Eng = new string[2];
		LoungeBuyDialogue_Dch = new string[2];
		LoungeBuyDialogue_Rus = new string[2];
		LoungeBuyDialogue_Ukr = new string[2];

		ServiceStartDialogue_Eng = new string[2];
		ServiceStartDialogue_Dch = new string[2];
		ServiceStartDialogue_Rus = new string[2];
		ServiceStartDialogue_Ukr = new string[2];

		ServiceBuyDialogue_Eng = new string[2];
		ServiceBuyDialogue_Dch = new string[2];
		ServiceBuyDialogue_Rus = new string[2];
		ServiceBuyDialogue_Ukr = new string[2];

		StoreStartDialogue_Eng = new string[2];
		StoreStartDialogue_Dch = new string[2];
		StoreStartDialogue_Rus = new string[2];
		StoreStartDialogue_Ukr = new string[2];

		StoreBuyDialogue_Eng = new string[2];
		StoreBuyDialogue_Dch = new string[2];
		StoreBuyDialogue_Rus = new string[2];
		StoreBuyDialogue_Ukr = new string[2];

		// Each value comes from a named child element. If an element is missing, the indexer
		// yields null and reading InnerText throws; a non-numeric value makes int.Parse throw.
		Index = xn["Index"].InnerText;
		LoungeMinSellCount = int.Parse(xn["LoungeHireMinSellCount"].InnerText);
		LoungeMaxSellCount = int.Parse(xn["LoungeHireMaxSellCount"].InnerText);
		StoreMinSellCount = int.Parse(xn["StoreBuyMinSellCount"].InnerText);
		StoreMaxSellCount = int.Parse(xn["StoreBuyMaxSellCount"].InnerText);

		DefaultShipServiceGold = int.Parse(xn["VesselServiceGoldDefaultPrice"].InnerText);
		// Factors are parsed with the invariant culture, so a value such as "1.5" reads the same
		// on devices whose locale uses a decimal comma.
		DefaultShipServiceGoldFactor = float.Parse(xn["VesselServiceGoldPriceFactor"].InnerText, CultureInfo.InvariantCulture);
		DefaultShipServiceParticle = int.Parse(xn["VesselServiceParticleDefaultPrice"].InnerText);
		DefaultShipServiceParticleFactor = float.Parse(xn["VesselServiceParticlePriceFactor"].InnerText, CultureInfo.InvariantCulture);
		DefaultUnitServiceGold = int.Parse(xn["UnitServiceGoldDefaultPrice"].InnerText);
		DefaultUnitServiceGoldFactor = float.Parse(xn["UnitServiceGoldPriceFactor"].InnerText, CultureInfo.InvariantCulture);
		DefaultUnitServiceParticle = int.Parse(xn["UnitServiceParticleDefaultPrice"].InnerText);
		DefaultUnitServiceParticleFactor = float.Parse(xn["UnitServiceParticlePriceFactor"].InnerText, CultureInfo.InvariantCulture);

		// Find Start Dialogue
		TextAsset TempTxt = Resources.Load("XML/Text/Resource_String_Bridge") as TextAsset;
		// The bridge table is loaded and parsed again on every construction.
		XmlDocument Doc = new XmlDocument();
		Doc.LoadXml(TempTxt.text);

		// The entries are the child nodes of the document's last top-level node. Each entry's
		// InnerXml, its inner markup as text, is compared with a key from this station's node, and
		// a match copies the five language attributes into one slot.
		XmlNodeList TempNodeList = Doc.LastChild.ChildNodes;
		// Counts matched slots so the scan can stop once all are found.
		int FindIndex = 0;
		for(int i = 0; i < TempNodeList.Count; ++i)
		{
			// Lounge
			if(xn["LoungeNpcDefaultText01"].InnerText == TempNodeList[i].InnerXml)
			{
				LoungeStartDialogue[0] = TempNodeList[i].Attributes["Kor"].InnerText;
				LoungeStartDialogue_Eng[0] = TempNodeList[i].Attributes["Eng"].InnerText;
				LoungeStartDialogue_Dch[0] = TempNodeList[i].Attributes["Dch"].InnerText;
				LoungeStartDialogue_Rus[0] = TempNodeList[i].Attributes["Rus"].InnerText;
				LoungeStartDialogue_Ukr[0] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}
			if(xn["LoungeNpcDefaultText02"].InnerText == TempNodeList[i].InnerXml)
			{
				LoungeStartDialogue[1] = TempNodeList[i].Attributes["Kor"].InnerText;
				LoungeStartDialogue_Eng[1] = TempNodeList[i].Attributes["Eng"].InnerText;
				LoungeStartDialogue_Dch[1] = TempNodeList[i].Attributes["Dch"].InnerText;
				LoungeStartDialogue_Rus[1] = TempNodeList[i].Attributes["Rus"].InnerText;
				LoungeStartDialogue_Ukr[1] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}

			if(xn["LoungeNpcPurchaseText01"].InnerText == TempNodeList[i].InnerXml)
			{
				LoungeBuyDialogue[0] = TempNodeList[i].Attributes["Kor"].InnerText;
				LoungeBuyDialogue_Eng[0] = TempNodeList[i].Attributes["Eng"].InnerText;
				LoungeBuyDialogue_Dch[0] = TempNodeList[i].Attributes["Dch"].InnerText;
				LoungeBuyDialogue_Rus[0] = TempNodeList[i].Attributes["Rus"].InnerText;
				LoungeBuyDialogue_Ukr[0] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}
			if(xn["LoungeNpcPurchaseText02"].InnerText == TempNodeList[i].InnerXml)
			{
				LoungeBuyDialogue[1] = TempNodeList[i].Attributes["Kor"].InnerText;
				LoungeBuyDialogue_Eng[1] = TempNodeList[i].Attributes["Eng"].InnerText;
				LoungeBuyDialogue_Dch[1] = TempNodeList[i].Attributes["Dch"].InnerText;
				LoungeBuyDialogue_Rus[1] = TempNodeList[i].Attributes["Rus"].InnerText;
				LoungeBuyDialogue_Ukr[1] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}


			// Service
			if(xn["ServiceNpcDefaultText01"].InnerText == TempNodeList[i].InnerXml)
			{
				ServiceStartDialogue[0] = TempNodeList[i].Attributes["Kor"].InnerText;
				ServiceStartDialogue_Eng[0] = TempNodeList[i].Attributes["Eng"].InnerText;
				ServiceStartDialogue_Dch[0] = TempNodeList[i].Attributes["Dch"].InnerText;
				ServiceStartDialogue_Rus[0] = TempNodeList[i].Attributes["Rus"].InnerText;
				ServiceStartDialogue_Ukr[0] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}
			if(xn["ServiceNpcDefaultText02"].InnerText == TempNodeList[i].InnerXml)
			{
				ServiceStartDialogue[1] = TempNodeList[i].Attributes["Kor"].InnerText;
				ServiceStartDialogue_Eng[1] = TempNodeList[i].Attributes["Eng"].InnerText;
				ServiceStartDialogue_Dch[1] = TempNodeList[i].Attributes["Dch"].InnerText;
				ServiceStartDialogue_Rus[1] = TempNodeList[i].Attributes["Rus"].InnerText;
				ServiceStartDialogue_Ukr[1] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}
			
			if(xn["ServiceNpcPurchaseText01"].InnerText == TempNodeList[i].InnerXml)
			{
				ServiceBuyDialogue[0] = TempNodeList[i].Attributes["Kor"].InnerText;
				ServiceBuyDialogue_Eng[0] = TempNodeList[i].Attributes["Eng"].InnerText;
				ServiceBuyDialogue_Dch[0] = TempNodeList[i].Attributes["Dch"].InnerText;
				ServiceBuyDialogue_Rus[0] = TempNodeList[i].Attributes["Rus"].InnerText;
				ServiceBuyDialogue_Ukr[0] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}
			if(xn["ServiceNpcPurchaseText02"].InnerText == TempNodeList[i].InnerXml)
			{
				ServiceBuyDialogue[1] = TempNodeList[i].Attributes["Kor"].InnerText;
				ServiceBuyDialogue_Eng[1] = TempNodeList[i].Attributes["Eng"].InnerText;
				ServiceBuyDialogue_Dch[1] = TempNodeList[i].Attributes["Dch"].InnerText;
				ServiceBuyDialogue_Rus[1] = TempNodeList[i].Attributes["Rus"].InnerText;
				ServiceBuyDialogue_Ukr[1] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}

			// Store
			if(xn["StoreNpcDefaultText01"].InnerText == TempNodeList[i].InnerXml)
			{
				StoreStartDialogue[0] = TempNodeList[i].Attributes["Kor"].InnerText;
				StoreStartDialogue_Eng[0] = TempNodeList[i].Attributes["Eng"].InnerText;
				StoreStartDialogue_Dch[0] = TempNodeList[i].Attributes["Dch"].InnerText;
				StoreStartDialogue_Rus[0] = TempNodeList[i].Attributes["Rus"].InnerText;
				StoreStartDialogue_Ukr[0] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}
			if(xn["StoreNpcDefaultText02"].InnerText == TempNodeList[i].InnerXml)
			{
				StoreStartDialogue[1] = TempNodeList[i].Attributes["Kor"].InnerText;
				StoreStartDialogue_Eng[1] = TempNodeList[i].Attributes["Eng"].InnerText;
				StoreStartDialogue_Dch[1] = TempNodeList[i].Attributes["Dch"].InnerText;
				StoreStartDialogue_Rus[1] = TempNodeList[i].Attributes["Rus"].InnerText;
				StoreStartDialogue_Ukr[1] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}

			if(xn["StoreNpcPurchaseText01"].InnerText == TempNodeList[i].InnerXml)
			{
				StoreBuyDialogue[0] = TempNodeList[i].Attributes["Kor"].InnerText;
				StoreBuyDialogue_Eng[0] = TempNodeList[i].Attributes["Eng"].InnerText;
				StoreBuyDialogue_Dch[0] = TempNodeList[i].Attributes["Dch"].InnerText;
				StoreBuyDialogue_Rus[0] = TempNodeList[i].Attributes["Rus"].InnerText;
				StoreBuyDialogue_Ukr[0] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}
			if(xn["StoreNpcPurchaseText02"].InnerText == TempNodeList[i].InnerXml)
			{
				StoreBuyDialogue[1] = TempNodeList[i].Attributes["Kor"].InnerText;
				StoreBuyDialogue_Eng[1] = TempNodeList[i].Attributes["Eng"].InnerText;
				StoreBuyDialogue_Dch[1] = TempNodeList[i].Attributes["Dch"].InnerText;
				StoreBuyDialogue_Rus[1] = TempNodeList[i].Attributes["Rus"].InnerText;
				StoreBuyDialogue_Ukr[1] = TempNodeList[i].Attributes["Ukr"].InnerText;
				++FindIndex;
			}
			// progress exit
			if(FindIndex >= (2 * 3 * 2))	break;
		}
	}
}



/// <summary>
/// A lounge offer. The XML constructor makes a template with no rolled gains, and the copy
/// constructor makes a sale instance with rolled HP and power gains and a built ship or unit.
/// </summary>
public struct SpaceStationLoungeProduct
{
	public string Index;
	public string ProductIndex;

	/// <summary>
	/// Three description slots per language, filled from the keys ProductText01 to ProductText03.
	/// </summary>
	public string[] ProductDescription;
	public string[] ProductDescription_Eng;
	public string[] ProductDescription_Dch;
	public string[] ProductDescription_Rus;
	public string[] ProductDescription_Ukr;

	public int DefaultGoldPrice;
	public int DefaultParticlePrice;
	/// <summary>
	/// The price factors here are integers, read from the GoldStatusFactor and ParticleStatusFactor
	/// elements.
	/// </summary>
	public int GoldPriceFactor;
	public int ParticlePriceFactor;

	/// <summary>
	/// Min/max bounds used by the copy constructor to roll ResultIncreaseHp and
	/// ResultIncreasePower.
	/// </summary>
	public float IncreaseMinHP;
	public float IncreaseMaxHP;
	public float IncreaseMinPower;
	public float IncreaseMaxPower;

	/// <summary>
	/// Zero on templates; a real value exists only on instances made by the copy constructor.
	/// </summary>
	public float ResultIncreaseHp;
	public float ResultIncreasePower;

	/// <summary>
	/// Only one of these is built from offer data, chosen by the length of ProductIndex; the other
	/// stays default.
	/// </summary>
	public ShipInfomation ProductShip;
	public UnitInfomation ProductUnit;

	public SpaceStationLoungeProduct(XmlNode xn)
	{
		ProductDescription = new string[3];
		ProductDescription_Eng = new string[3];
		ProductDescription_Dch = new string[3];
		ProductDescription_Rus = new string[3];
		ProductDescription_Ukr = new string[3];

		// Index is this offer's own key, taken from ProductIndex. ProductIndex holds the value of
		// the BaseProductlIndex element, and its length later decides ship or unit.
		Index = xn["ProductIndex"].InnerText;
		ProductIndex = xn["BaseProductlIndex"].InnerText;

		// Find Product Description
		TextAsset TempTxt = Resources.Load("XML/Text/Resource_String_Bridge") as TextAsset;
		XmlDocument Doc = new XmlDocument();
		Doc.LoadXml(TempTxt.text);

		XmlNodeList TempNodeList = Doc.LastChild.ChildNodes;
		int Find_Exit = 0;
		// This scan has no early exit and visits every entry. A later entry with the same key text
		// overwrites an earlier match in the same slot.
		for(int i = 0; i < TempNodeList.Count; ++i)
		{
			if(xn["ProductText01"].InnerText == TempNodeList[i].InnerXml)
			{
				ProductDescription[0] = TempNodeList[i].Attributes["Kor"].InnerText;
				ProductDescription_Eng[0] = TempNodeList[i].Attributes["Eng"].InnerText;
				ProductDescription_Dch[0] = TempNodeList[i].Attributes["Dch"].InnerText;
				ProductDescription_Rus[0] = TempNodeList[i].Attributes["Rus"].InnerText;
				ProductDescription_Ukr[0] = TempNodeList[i].Attributes["Ukr"].InnerText;

				++Find_Exit;
			}
			if(xn["ProductText02"].InnerText == TempNodeList[i].InnerXml)
			{
				ProductDescription[1] = TempNodeList[i].Attributes["Kor"].InnerText;
				ProductDescription_Eng[1] = TempNodeList[i].Attributes["Eng"].InnerText;
				ProductDescription_Dch[1] = TempNodeList[i].Attributes["Dch"].InnerText;
				ProductDescription_Rus[1] = TempNodeList[i].Attributes["Rus"].InnerText;
				ProductDescription_Ukr[1] = TempNodeList[i].Attributes["Ukr"].InnerText;
				
				++Find_Exit;
			}
			if(xn["ProductText03"].InnerText == TempNodeList[i].InnerXml)
			{
				ProductDescription[2] = TempNodeList[i].Attributes["Kor"].InnerText;
				ProductDescription_Eng[2] = TempNodeList[i].Attributes["Eng"].InnerText;
				ProductDescription_Dch[2] = TempNodeList[i].Attributes["Dch"].InnerText;
				ProductDescription_Rus[2] = TempNodeList[i].Attributes["Rus"].InnerText;
				ProductDescription_Ukr[2] = TempNodeList[i].Attributes["Ukr"].InnerText;
				
				++Find_Exit;
			}
		}


		DefaultGoldPrice = int.Parse(xn["DefaultGoldPrice"].InnerText);
		DefaultParticlePrice = int.Parse(xn["DefaultParticlePrice"].InnerText);
		GoldPriceFactor = int.Parse(xn["GoldStatusFactor"].InnerText);
		ParticlePriceFactor = int.Parse(xn["ParticleStatusFactor"].InnerText);
		// HP and power bounds are floats parsed with the invariant culture, unlike the integer
		// prices and factors above.
		IncreaseMinHP = float.Parse(xn["IncreaseMinHP"].InnerText, CultureInfo.InvariantCulture);
		IncreaseMaxHP = float.Parse(xn["IncreaseMaxHP"].InnerText, CultureInfo.InvariantCulture);
		IncreaseMinPower = float.Parse(xn["IncreaseMinPower"].InnerText, CultureInfo.InvariantCulture);
		IncreaseMaxPower = float.Parse(xn["IncreaseMaxPower"].InnerText, CultureInfo.InvariantCulture);

		// The chained assignment zeroes both gains, so the template carries no rolled values.
		ResultIncreaseHp = ResultIncreasePower = 0;

		// Both products get default values because a struct constructor must assign every field
		// before it returns.
		ProductShip = new ShipInfomation();
		ProductUnit = new UnitInfomation();
	}

	/// <summary>
	/// Builds a sale instance from a template. The description arrays are copied element by element
	/// into new arrays, then the stat gains are rolled, so two copies of one template can differ.
	/// </summary>
	public SpaceStationLoungeProduct(SpaceStationLoungeProduct Temp)
	{
		ProductDescription = new string[3];
		ProductDescription_Eng = new string[3];
		ProductDescription_Dch = new string[3];
		ProductDescription_Rus = new string[3];
		ProductDescription_Ukr = new string[3];

		Index = Temp.Index;
		ProductIndex = Temp.ProductIndex;

		ProductDescription[0] = Temp.ProductDescription[0];
		ProductDescription[1] = Temp.ProductDescription[1];
		ProductDescription[2] = Temp.ProductDescription[2];

		ProductDescription_Eng[0] = Temp.ProductDescription_Eng[0];
		ProductDescription_Dch[0] = Temp.ProductDescription_Dch[0];
		ProductDescription_Rus[0] = Temp.ProductDescription_Rus[0];
		ProductDescription_Ukr[0] = Temp.ProductDescription_Ukr[0];

		ProductDescription_Eng[1] = Temp.ProductDescription_Eng[1];
		ProductDescription_Dch[1] = Temp.ProductDescription_Dch[1];
		ProductDescription_Rus[1] = Temp.ProductDescription_Rus[1];
		ProductDescription_Ukr[1] = Temp.ProductDescription_Ukr[1];

		ProductDescription_Eng[2] = Temp.ProductDescription_Eng[2];
		ProductDescription_Dch[2] = Temp.ProductDescription_Dch[2];
		ProductDescription_Rus[2] = Temp.ProductDescription_Rus[2];
		ProductDescription_Ukr[2] = Temp.ProductDescription_Ukr[2];

		DefaultGoldPrice = Temp.DefaultGoldPrice;
		DefaultParticlePrice = Temp.DefaultParticlePrice;
		GoldPriceFactor = Temp.GoldPriceFactor;
		ParticlePriceFactor = Temp.ParticlePriceFactor;
		IncreaseMinHP = Temp.IncreaseMinHP;
		IncreaseMaxHP = Temp.IncreaseMaxHP;
		IncreaseMinPower = Temp.IncreaseMinPower;
		IncreaseMaxPower = Temp.IncreaseMaxPower;

		// Unity's float Random.Range includes both ends. IncreaseMinHP 2.0 and IncreaseMaxHP 5.0
		// give any gain from 2.0 to 5.0.
		ResultIncreaseHp = Random.Range(IncreaseMinHP, IncreaseMaxHP);
		ResultIncreasePower = Random.Range(IncreaseMinPower, IncreaseMaxPower);

		// A five-character ProductIndex selects a ship; any other length selects a unit. Both
		// products are defaulted first because a struct constructor cannot pass this onward until
		// every field is assigned. The chosen product is then rebuilt from this, which by then
		// holds the copied data and the rolled gains.
		if(ProductIndex.Length == 5)
		{
			ProductUnit = new UnitInfomation();
			ProductShip = new ShipInfomation();

			ProductShip = new ShipInfomation(this);
		}
		else
		{
			ProductShip = new ShipInfomation();
			ProductUnit = new UnitInfomation();

			ProductUnit = new UnitInfomation(this);
		}
	}
}



/// <summary>
/// An item offer. The XML constructor makes a template with prices and random-status settings, and
/// the copy constructor builds either equipment or a ship item and takes its description texts from
/// that product.
/// </summary>
public struct SpaceStationItemProduct
{
	public string Index;
	public string ProductIndex;

	public string[] ProductDescription;
	public string[] ProductDescription_Eng;
	public string[] ProductDescription_Dch;
	public string[] ProductDescription_Rus;
	public string[] ProductDescription_Ukr;

	public int DefaultGoldPrice;
	public int DefaultParticlePrice;
	public int GoldPriceFactor;
	public int ParticlePriceFactor;

	/// <summary>
	/// A random rate plus exactly five counts, read from StatusRandomCount01 to
	/// StatusRandomCount05.
	/// </summary>
	public int StatusRandom;
	public int[] StatusCount;

	public Equip Product;
	public ShipItemStatus ShipProduct;

	/// <summary>
	/// Unlike the lounge constructor, this one loads no description text. The three slots per
	/// language stay null until the copy constructor fills them from the built product.
	/// </summary>
	public SpaceStationItemProduct(XmlNode xn)
	{
		ProductDescription = new string[3];
		ProductDescription_Eng = new string[3];
		ProductDescription_Dch = new string[3];
		ProductDescription_Rus = new string[3];
		ProductDescription_Ukr = new string[3];

		StatusCount = new int[5];

		Index = xn["ProductIndex"].InnerText;
		ProductIndex = xn["BaseProductlIndex"].InnerText;

		DefaultGoldPrice = int.Parse(xn["DefaultGoldPrice"].InnerText);
		DefaultParticlePrice = int.Parse(xn["DefaultParticlePrice"].InnerText);
		// Factors are integers here, read from the DefaultGoldPriceFactor and
		// DefaultParticlePriceFactor elements.
		GoldPriceFactor = int.Parse(xn["DefaultGoldPriceFactor"].InnerText);
		ParticlePriceFactor = int.Parse(xn["DefaultParticlePriceFactor"].InnerText);

		StatusRandom = int.Parse(xn["StatusRandomRate"].InnerText);
		StatusCount[0] = int.Parse(xn["StatusRandomCount01"].InnerText);
		StatusCount[1] = int.Parse(xn["StatusRandomCount02"].InnerText);
		StatusCount[2] = int.Parse(xn["StatusRandomCount03"].InnerText);
		StatusCount[3] = int.Parse(xn["StatusRandomCount04"].InnerText);
		StatusCount[4] = int.Parse(xn["StatusRandomCount05"].InnerText);

		// Default products so every field is assigned; only the copy constructor builds a real
		// one.
		Product = new Equip();
		ShipProduct = new ShipItemStatus();
	}

	/// <summary>
	/// Copies the template's numbers into fresh arrays, then builds the concrete product and copies
	/// its descriptions.
	/// </summary>
	public SpaceStationItemProduct(SpaceStationItemProduct Temp)
	{
		// Both products start as defaults so the one not chosen below is still assigned, as a
		// struct constructor requires.
		Product = new Equip();
		ShipProduct = new ShipItemStatus();

		ProductDescription = new string[3];
		ProductDescription_Eng = new string[3];
		ProductDescription_Dch = new string[3];
		ProductDescription_Rus = new string[3];
		ProductDescription_Ukr = new string[3];

		StatusCount = new int[5];

		Index = Temp.Index;
		ProductIndex = Temp.ProductIndex;

		DefaultGoldPrice = Temp.DefaultGoldPrice;
		DefaultParticlePrice = Temp.DefaultParticlePrice;
		GoldPriceFactor = Temp.GoldPriceFactor;
		ParticlePriceFactor = Temp.ParticlePriceFactor;

		StatusRandom = Temp.StatusRandom;
		StatusCount[0] = Temp.StatusCount[0];
		StatusCount[1] = Temp.StatusCount[1];
		StatusCount[2] = Temp.StatusCount[2];
		StatusCount[3] = Temp.StatusCount[3];
		StatusCount[4] = Temp.StatusCount[4];

		// The choice uses the second character of Index, so Index needs at least two characters or
		// the indexer throws. "1" builds an Equip, "2" builds a ShipItemStatus, and any other
		// character leaves both products default and every description slot null.
		if(Temp.Index[1] == '1')
		{
			// Equip is built from the template Temp, not from this, and it exposes description
			// arrays that are copied slot by slot.
			Product = new Equip(Temp);

			ProductDescription[0] = Product.ProductDescription[0];
			ProductDescription[1] = Product.ProductDescription[1];
			ProductDescription[2] = Product.ProductDescription[2];

			ProductDescription_Eng[0] = Product.ProductDescription_Eng[0];
			ProductDescription_Dch[0] = Product.ProductDescription_Dch[0];
			ProductDescription_Rus[0] = Product.ProductDescription_Rus[0];
			ProductDescription_Ukr[0] = Product.ProductDescription_Ukr[0];
			
			ProductDescription_Eng[1] = Product.ProductDescription_Eng[1];
			ProductDescription_Dch[1] = Product.ProductDescription_Dch[1];
			ProductDescription_Rus[1] = Product.ProductDescription_Rus[1];
			ProductDescription_Ukr[1] = Product.ProductDescription_Ukr[1];
			
			ProductDescription_Eng[2] = Product.ProductDescription_Eng[2];
			ProductDescription_Dch[2] = Product.ProductDescription_Dch[2];
			ProductDescription_Rus[2] = Product.ProductDescription_Rus[2];
			ProductDescription_Ukr[2] = Product.ProductDescription_Ukr[2];
		}
		else if(Temp.Index[1] == '2')
		{
			// ShipItemStatus holds its texts as separate ProductText01 to ProductText03 fields,
			// which are mapped into array slots 0 to 2 for each language.
			ShipProduct = new ShipItemStatus(Temp);

			ProductDescription[0] = ShipProduct.ProductText01;
			ProductDescription[1] = ShipProduct.ProductText02;
			ProductDescription[2] = ShipProduct.ProductText03;

			ProductDescription_Eng[0] = ShipProduct.ProductText01_Eng;
			ProductDescription_Dch[0] = ShipProduct.ProductText01_Dch;
			ProductDescription_Rus[0] = ShipProduct.ProductText01_Rus;
			ProductDescription_Ukr[0] = ShipProduct.ProductText01_Ukr;

			ProductDescription_Eng[1] = ShipProduct.ProductText02_Eng;
			ProductDescription_Dch[1] = ShipProduct.ProductText02_Dch;
			ProductDescription_Rus[1] = ShipProduct.ProductText02_Rus;
			ProductDescription_Ukr[1] = ShipProduct.ProductText02_Ukr;

			ProductDescription_Eng[2] = ShipProduct.ProductText03_Eng;
			ProductDescription_Dch[2] = ShipProduct.ProductText03_Dch;
			ProductDescription_Rus[2] = ShipProduct.ProductText03_Rus;
			ProductDescription_Ukr[2] = ShipProduct.ProductText03_Ukr;
		}
	}
}
