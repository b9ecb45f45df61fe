/*
 * Builds weapon records from two XML text assets loaded through Resources. The weapon table's
 * Weapon rows hold stats, prices, effect indices and sound keys. The string table's entries map a
 * text key to Korean, English, Dch, Russian and Ukrainian text. Each of the three constructors
 * first gives every field a default, then finds the weapon row whose Index matches, copies its
 * values, and swaps each text key for the translated strings. Two constructors then roll random
 * weapon effects, one with chances from the weapon row and one with chances carried by a
 * SpaceStationItemProduct, and the rolled effects scale the copied stats in place before
 * construction returns.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Value type, so assigning an Equip copies its fields, but the ProductDescription arrays,
/// EquipBasicEffect and the Effect list are references that such copies share.
/// </summary>
public struct Equip
{
    /// <summary>
    /// Index of the weapon row this record was built from; it stays "0" when no row has the
    /// requested Index.
    /// </summary>
    public string EquipIndex;
    /// <summary>
    /// Three product text keys from ProductText01 to ProductText03. After lookup, each slot holds
    /// the Korean text, and the same slot of the _Eng, _Dch, _Rus and _Ukr arrays holds the other
    /// languages.
    /// </summary>
    public string[] ProductDescription;
    public string[] ProductDescription_Eng;
    public string[] ProductDescription_Dch;
    public string[] ProductDescription_Rus;
    public string[] ProductDescription_Ukr;
    /// <summary>
    /// Starts as the row's WeaponKor key. When the key is found in the string table, it becomes the
    /// Korean name and the four suffixed fields get the other languages; otherwise it keeps the raw
    /// key and they stay "0".
    /// </summary>
    public string EquipName;
    public string EquipName_Eng;
    public string EquipName_Dch;
    public string EquipName_Rus;
    public string EquipName_Ukr;
    /// <summary>
    /// Taken from the row's Description key and resolved the same way as EquipName.
    /// </summary>
    public string EquipDescription;
    public string EquipDescription_Eng;
    public string EquipDescription_Dch;
    public string EquipDescription_Rus;
    public string EquipDescription_Ukr;
    /// <summary>
    /// Taken from the row's InfoDescription key and resolved the same way as EquipName.
    /// </summary>
    public string EquipInfoDescription;
    public string EquipInfoDescription_Eng;
    public string EquipInfoDescription_Dch;
    public string EquipInfoDescription_Rus;
    public string EquipInfoDescription_Ukr;

    /// <summary>
    /// Read from the row's RemainAmmo element; effect 2 in the rolling constructors raises it by a
    /// percentage.
    /// </summary>
    public int EquipMaxMagazine;
    /// <summary>
    /// Read from the row's Ammo element; effect 1 raises it by a percentage.
    /// </summary>
    public int EquipMagazine;
    /// <summary>
    /// Read from the row's BunchCount element; no effect changes it.
    /// </summary>
    public int EquipUseCount;
    /// <summary>
    /// Read from the row's ExplodeRange element; no effect changes it.
    /// </summary>
    public int EquipExplosionDistance;
    public float EquipShield;
    /// <summary>
    /// Read from MinAimTime. No effect lowers it or EquipMaxAimtime; effects lower only
    /// EquipCurrentAimtime.
    /// </summary>
    public float EquipMinAimtime;
    /// <summary>
    /// Starts equal to EquipMaxAimtime, since both come from AimTime, and it is the only aim time
    /// that effect 3 reduces.
    /// </summary>
    public float EquipCurrentAimtime;
    public float EquipMaxAimtime;
    public float EquipReloadTime;
    public float EquipBulletSpeed;
    /// <summary>
    /// Read from MinAngle. EquipMaxAngle and EquipCurrentAngle both come from MaxAngle, and no
    /// effect changes any of the three angles.
    /// </summary>
    public float EquipMinAngle;
    public float EquipCurrentAngle;
    public float EquipMaxAngle;
    /// <summary>
    /// Read from the row's Distance element; effect 7 raises it by a percentage.
    /// </summary>
    public int EquipDistance;
    /// <summary>
    /// Read from the row's Damage element; effect 6 raises it by a percentage.
    /// </summary>
    public int EquipDamage;

    /// <summary>
    /// Buy prices. Only the SpaceStationItemProduct constructor sets them; the other two
    /// constructors leave both at 0.
    /// </summary>
    public int GoldPrice;
    public int ParticlePrice;
    /// <summary>
    /// Sell prices read straight from the weapon row; rolled effects never change them.
    /// </summary>
    public int SellGoldPrice;
    public int SellParticlePrice;
    /// <summary>
    /// Two entries built from the matched row's EffectIndex01 and EffectIndex02. When no row
    /// matches, both keep the array's default value.
    /// </summary>
    public BasicEffect[] EquipBasicEffect;
    /// <summary>
    /// Holds one WeaponEffect per roll. The same effect index can appear more than once because
    /// picks are made with replacement. It stays empty in the Index-only constructor.
    /// </summary>
    public List<WeaponEffect> Effect;
    /// <summary>
    /// Every constructor shown leaves this at 0.
    /// </summary>
    public int Passive;
    /// <summary>
    /// Sound keys copied as text from FireOnSoundIndex, FireStartSoundIndex and FireOffSoundIndex.
    /// They stay an empty string when no row matches.
    /// </summary>
    public string FireOnSound;
    public string FireStartSound;
    public string FireEndSound;

    /// <summary>
    /// Ingame_User_Weapon.xml의 Index를 받아서 해당 아이템의 정보들을 생성한다.
    /// </summary>
    public Equip(string Index)
    {
        // Index-only constructor: copies the matched row and its translations with no random
        // effects, so Effect stays empty and GoldPrice and ParticlePrice stay 0. Every field is
        // assigned before the lookup, so the struct is fully set even when no row has this Index.
        // In that case the caller gets the defaults below.
        EquipBasicEffect = new BasicEffect[2];
        ProductDescription = new string[3];
        ProductDescription_Eng = new string[3];
        ProductDescription_Dch = new string[3];
        ProductDescription_Rus = new string[3];
        ProductDescription_Ukr = new string[3];

        TextAsset textAsset;
        XmlDocument xmlDoc;
        XmlNodeList nodelist_item, nodelist_string;

        // Text fields default to "0". The language fields keep this value whenever their key is
        // missing from the string table.
        ProductDescription[0] = ProductDescription[1] = ProductDescription[2] = EquipInfoDescription = EquipDescription = EquipName = EquipIndex = "0";
        EquipInfoDescription_Eng = EquipDescription_Eng = EquipName_Eng = "0";
        EquipInfoDescription_Dch = EquipDescription_Dch = EquipName_Dch = "0";
        EquipInfoDescription_Rus = EquipDescription_Rus = EquipName_Rus = "0";
        EquipInfoDescription_Ukr = EquipDescription_Ukr = EquipName_Ukr = "0";

        ProductDescription_Eng[0] = ProductDescription_Eng[1] = ProductDescription_Eng[2] = "0";
        ProductDescription_Dch[0] = ProductDescription_Dch[1] = ProductDescription_Dch[2] = "0";
        ProductDescription_Rus[0] = ProductDescription_Rus[1] = ProductDescription_Rus[2] = "0";
        ProductDescription_Ukr[0] = ProductDescription_Ukr[1] = ProductDescription_Ukr[2] = "0";

        // Numeric stats start at zero, so a failed lookup yields a weapon with zero damage, range
        // and prices.
        SellParticlePrice = SellGoldPrice = ParticlePrice = GoldPrice = Passive = EquipDamage = EquipDistance = EquipExplosionDistance = EquipUseCount = EquipMagazine = EquipMaxMagazine = 0;
        EquipShield = EquipBulletSpeed = EquipReloadTime = EquipMaxAimtime = EquipCurrentAimtime = EquipMinAimtime = EquipMaxAngle = EquipCurrentAngle = EquipMinAngle = 0f;
        FireEndSound = FireStartSound = FireOnSound = string.Empty;
        Effect = new List<WeaponEffect>();

        // The weapon rows are read first. A new XmlDocument then holds the string table.
        textAsset = Resources.Load("XML/Unit/Ingame_User_Weapon") as TextAsset;
        // Both assets must exist under Resources. A failed load leaves textAsset null through the
        // as cast, and the following .text access throws.
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);
        // Collects every Weapon element anywhere in the document, whatever its nesting depth, in
        // document order.
        nodelist_item = xmlDoc.GetElementsByTagName("Weapon");

        textAsset = Resources.Load("XML/Text/Resource_String_Unit_Item") as TextAsset;
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);
        // String entries are the child nodes of the document's last top-level node. Each entry's
        // inner markup is the key, and its Kor, Eng, Dch, Rus and Ukr attributes hold the
        // translations.
        nodelist_string = xmlDoc.LastChild.ChildNodes;

        // Scans the weapon rows in document order until the requested Index is found.
        foreach (XmlNode node in nodelist_item)
        {
            // Every row visited must have an Index child element. For a missing child,
            // node["Index"] returns null and the InnerText access throws.
            if (node["Index"].InnerText == Index)
            {

                // Every element read below must exist on the matched row, and each numeric one
                // must parse, or construction throws part way through.
                ProductDescription[0] = node["ProductText01"].InnerText;
                ProductDescription[1] = node["ProductText02"].InnerText;
                ProductDescription[2] = node["ProductText03"].InnerText;
                // Copied from the row, so it equals the Index argument when a match is found.
                EquipIndex = node["Index"].InnerText;
                EquipName = node["WeaponKor"].InnerText;
                EquipDescription = node["Description"].InnerText;
                EquipInfoDescription = node["InfoDescription"].InnerText;
                // The element names differ from the field names: RemainAmmo feeds the max
                // magazine, and Ammo feeds the current magazine.
                EquipMaxMagazine = int.Parse(node["RemainAmmo"].InnerText);
                EquipMagazine = int.Parse(node["Ammo"].InnerText);
                EquipUseCount = int.Parse(node["BunchCount"].InnerText);
                EquipExplosionDistance = int.Parse(node["ExplodeRange"].InnerText);
                // Floats are parsed with the invariant culture, so a value such as 1.5 reads the
                // same whatever the device locale is.
                EquipShield = float.Parse(node["Shield"].InnerText, CultureInfo.InvariantCulture);
                EquipMinAimtime = float.Parse(node["MinAimTime"].InnerText, CultureInfo.InvariantCulture);
                // Maximum and current aim time start equal; the rolling constructors later lower
                // only the current one.
                EquipMaxAimtime = EquipCurrentAimtime = float.Parse(node["AimTime"].InnerText, CultureInfo.InvariantCulture);
                EquipReloadTime = float.Parse(node["ReloadTime"].InnerText, CultureInfo.InvariantCulture);
                EquipBulletSpeed = float.Parse(node["WeaponBulletSpeed"].InnerText, CultureInfo.InvariantCulture);
                EquipMinAngle = float.Parse(node["MinAngle"].InnerText, CultureInfo.InvariantCulture);
                // Maximum and current angle both start at the row's MaxAngle, while the minimum
                // comes from its own element.
                EquipMaxAngle = EquipCurrentAngle = float.Parse(node["MaxAngle"].InnerText, CultureInfo.InvariantCulture);
                EquipDistance = int.Parse(node["Distance"].InnerText);
                EquipDamage = int.Parse(node["Damage"].InnerText);
                // Each BasicEffect slot is built from the raw index text of its element on the
                // row.
                EquipBasicEffect[0] = new BasicEffect(node["EffectIndex01"].InnerText);
                EquipBasicEffect[1] = new BasicEffect(node["EffectIndex02"].InnerText);
                // Sell prices are copied as whole numbers, and buy prices are not read from the
                // row at all.
                SellGoldPrice = int.Parse(node["SellGoldPrice"].InnerText);
                SellParticlePrice = int.Parse(node["SellParticlePrice"].InnerText);
                // The sound fields keep the raw key text and are not looked up in the string
                // table.
                FireOnSound = node["FireOnSoundIndex"].InnerText;
                FireStartSound = node["FireStartSoundIndex"].InnerText;
                FireEndSound = node["FireOffSoundIndex"].InnerText;

                // Counts resolved keys. Six keys are looked up: three product lines, the name, the
                // description and the info description.
                int matchCount = 0;
                /// Ingame_User_Weapon.xml의 텍스트들과 XML의 Resource_String_Unit_Item.xml 텍스트를 대체
                for (int i = 0; i < nodelist_string.Count; i++)
                {
                    // Keys are compared with each entry's InnerXml, so only an entry whose content
                    // is exactly the key text matches. On a match, the Korean field is overwritten
                    // with the Kor attribute.
                    if (ProductDescription[0] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[0] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[0] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[0] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[0] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[0] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    // The six checks run independently, so one entry can satisfy several of them
                    // when two keys share the same text, and each such check adds to matchCount.
                    if (ProductDescription[1] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[1] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[1] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[1] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[1] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[1] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (ProductDescription[2] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[2] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[2] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[2] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[2] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[2] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    // The name key came from WeaponKor. Until it matches, EquipName still holds
                    // that key rather than readable text.
                    if (EquipName == nodelist_string[i].InnerXml)
                    {
                        EquipName = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipName_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipName_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipName_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipName_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (EquipDescription == nodelist_string[i].InnerXml)
                    {
                        EquipDescription = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipDescription_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipDescription_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipDescription_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipDescription_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (EquipInfoDescription == nodelist_string[i].InnerXml)
                    {
                        EquipInfoDescription = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipInfoDescription_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipInfoDescription_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipInfoDescription_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipInfoDescription_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    // Scanning stops once six matches are counted. If any key is missing from the
                    // table, the scan runs to the end of the list.
                    if (matchCount >= 6) break;
                }
                // Leaves the row loop, so only the first row with this Index is used.
                break;

            }

        }
    }

    /// <summary>
    /// Ingame_User_Weapon.xml의 Index를 받아서 해당 아이템의 정보들을 생성한다. 
    /// 기본무기에 랜덤값으로 효과를 부여한 정보를 생성한다.
    /// </summary>
    public Equip(string Index,bool DropItem)
    {
        // Drop constructor: repeats the Index-only lookup and translation. It then uses chances
        // stored on the same weapon row to decide whether to roll one to five random effects that
        // scale the copied stats. GoldPrice and ParticlePrice stay 0.
        EquipBasicEffect = new BasicEffect[2];
        ProductDescription = new string[3];
        ProductDescription_Eng = new string[3];
        ProductDescription_Dch = new string[3];
        ProductDescription_Rus = new string[3];
        ProductDescription_Ukr = new string[3];

        TextAsset textAsset;
        XmlDocument xmlDoc;
        XmlNodeList nodelist_item, nodelist_string;

        ProductDescription[0] = ProductDescription[1] = ProductDescription[2] = EquipInfoDescription = EquipDescription = EquipName = EquipIndex = "0";
        EquipInfoDescription_Eng = EquipDescription_Eng = EquipName_Eng = "0";
        EquipInfoDescription_Dch = EquipDescription_Dch = EquipName_Dch = "0";
        EquipInfoDescription_Rus = EquipDescription_Rus = EquipName_Rus = "0";
        EquipInfoDescription_Ukr = EquipDescription_Ukr = EquipName_Ukr = "0";

        ProductDescription_Eng[0] = ProductDescription_Eng[1] = ProductDescription_Eng[2] = "0";
        ProductDescription_Dch[0] = ProductDescription_Dch[1] = ProductDescription_Dch[2] = "0";
        ProductDescription_Rus[0] = ProductDescription_Rus[1] = ProductDescription_Rus[2] = "0";
        ProductDescription_Ukr[0] = ProductDescription_Ukr[1] = ProductDescription_Ukr[2] = "0";

        SellParticlePrice = SellGoldPrice = ParticlePrice = GoldPrice = Passive = EquipDamage = EquipDistance = EquipExplosionDistance = EquipUseCount = EquipMagazine = EquipMaxMagazine = 0;
        EquipShield = EquipBulletSpeed = EquipReloadTime = EquipMaxAimtime = EquipCurrentAimtime = EquipMinAimtime = EquipMaxAngle = EquipCurrentAngle = EquipMinAngle = 0f;
        FireEndSound = FireStartSound = FireOnSound = string.Empty;
        Effect = new List<WeaponEffect>();

        textAsset = Resources.Load("XML/Unit/Ingame_User_Weapon") as TextAsset;
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);
        nodelist_item = xmlDoc.GetElementsByTagName("Weapon");

        textAsset = Resources.Load("XML/Text/Resource_String_Unit_Item") as TextAsset;
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);
        // The string table replaces the weapon document in xmlDoc, but nodelist_item was taken
        // before that, from the first document.
        nodelist_string = xmlDoc.LastChild.ChildNodes;

        /// Ingame_User_Weapon.xml에서 Index에 맞는 무기를 찾아서 셋팅한다.
        foreach (XmlNode node in nodelist_item)
        {
            // Same row match as the Index-only constructor; the block below copies the same
            // elements before any roll.
            if (node["Index"].InnerText == Index)
            {
                ProductDescription[0] = node["ProductText01"].InnerText;
                ProductDescription[1] = node["ProductText02"].InnerText;
                ProductDescription[2] = node["ProductText03"].InnerText;
                EquipIndex = node["Index"].InnerText;
                EquipName = node["WeaponKor"].InnerText;
                EquipDescription = node["Description"].InnerText;
                EquipInfoDescription = node["InfoDescription"].InnerText;
                EquipMaxMagazine = int.Parse(node["RemainAmmo"].InnerText);
                EquipMagazine = int.Parse(node["Ammo"].InnerText);
                EquipUseCount = int.Parse(node["BunchCount"].InnerText);
                EquipExplosionDistance = int.Parse(node["ExplodeRange"].InnerText);
                EquipShield = float.Parse(node["Shield"].InnerText, CultureInfo.InvariantCulture);
                EquipMinAimtime = float.Parse(node["MinAimTime"].InnerText, CultureInfo.InvariantCulture);
                EquipMaxAimtime = EquipCurrentAimtime = float.Parse(node["AimTime"].InnerText, CultureInfo.InvariantCulture);
                EquipReloadTime = float.Parse(node["ReloadTime"].InnerText, CultureInfo.InvariantCulture);
                EquipBulletSpeed = float.Parse(node["WeaponBulletSpeed"].InnerText, CultureInfo.InvariantCulture);
                EquipMinAngle = float.Parse(node["MinAngle"].InnerText, CultureInfo.InvariantCulture);
                EquipMaxAngle = EquipCurrentAngle = float.Parse(node["MaxAngle"].InnerText, CultureInfo.InvariantCulture);
                EquipDistance = int.Parse(node["Distance"].InnerText);
                EquipDamage = int.Parse(node["Damage"].InnerText);
                EquipBasicEffect[0] = new BasicEffect(node["EffectIndex01"].InnerText);
                EquipBasicEffect[1] = new BasicEffect(node["EffectIndex02"].InnerText);
                SellGoldPrice = int.Parse(node["SellGoldPrice"].InnerText);
                SellParticlePrice = int.Parse(node["SellParticlePrice"].InnerText);
                FireOnSound = node["FireOnSoundIndex"].InnerText;
                FireStartSound = node["FireStartSoundIndex"].InnerText;
                FireEndSound = node["FireOffSoundIndex"].InnerText;

                // Key resolution matches the Index-only constructor and finishes before the effect
                // roll, which changes only numeric fields.
                int matchCount = 0;
                /// Ingame_User_Weapon.xml의 텍스트들과 XML의 Resource_String_Unit_Item.xml 텍스트를 대체
                for (int i = 0; i < nodelist_string.Count; i++)
                {
                    if (ProductDescription[0] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[0] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[0] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[0] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[0] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[0] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (ProductDescription[1] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[1] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[1] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[1] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[1] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[1] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (ProductDescription[2] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[2] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[2] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[2] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[2] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[2] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (EquipName == nodelist_string[i].InnerXml)
                    {
                        EquipName = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipName_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipName_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipName_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipName_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (EquipDescription == nodelist_string[i].InnerXml)
                    {
                        EquipDescription = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipDescription_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipDescription_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipDescription_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipDescription_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (EquipInfoDescription == nodelist_string[i].InnerXml)
                    {
                        EquipInfoDescription = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipInfoDescription_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipInfoDescription_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipInfoDescription_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipInfoDescription_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (matchCount >= 6) break;
                }


                // StatusRandomRate is a percentage, rolled over 0..99 as the space station's
                // products are.
                int randomValue = UnityEngine.Random.Range(0, 100);

                /// 랜덤으로 무기에 장착된 효과를 생성한다.
                /// 계산 방식
                /// 1. Ingame_User_Weapon.xml의 StatusRandomRate(효과가 부여되는 확률)을 체크
                /// 2. StatusRandomCount01 ~ StatusRandomCount04(하나의 효과가 부여되는 확률, 두개가 부여되는 확률, 세개가 부여되는 확률, 네개가 부여되는 확률)의 확률을 체크후 효과를 부여함
                if (randomValue < int.Parse(node["StatusRandomRate"].InnerText))
                {
                    // effectCount starts at 5, which is also the count for any second roll at or
                    // above the sum of the four count chances.
                    int effectCount = 5;
                    // A fresh 0 to 99 roll picks how many effects are given, independent of the
                    // roll that decided whether any are given.
                    randomValue = UnityEngine.Random.Range(0, 100);

                    // The four StatusRandomCount values form consecutive bands. With 40, 30, 20
                    // and 10, rolls 0-39 give one effect, 40-69 two, 70-89 three and 90-99 four.
                    // If the four values sum to less than 100, rolls past the sum give five.
                    if (randomValue < int.Parse(node["StatusRandomCount01"].InnerText)) effectCount = 1;
                    else if (randomValue >= int.Parse(node["StatusRandomCount01"].InnerText) && randomValue < int.Parse(node["StatusRandomCount01"].InnerText) + int.Parse(node["StatusRandomCount02"].InnerText)) effectCount = 2;
                    else if (randomValue >= int.Parse(node["StatusRandomCount01"].InnerText) + int.Parse(node["StatusRandomCount02"].InnerText) && randomValue < int.Parse(node["StatusRandomCount01"].InnerText) + int.Parse(node["StatusRandomCount02"].InnerText) + int.Parse(node["StatusRandomCount03"].InnerText)) effectCount = 3;
                    else if (randomValue >= int.Parse(node["StatusRandomCount01"].InnerText) + int.Parse(node["StatusRandomCount02"].InnerText) + int.Parse(node["StatusRandomCount03"].InnerText) && randomValue < int.Parse(node["StatusRandomCount01"].InnerText) + int.Parse(node["StatusRandomCount02"].InnerText) + int.Parse(node["StatusRandomCount03"].InnerText) + int.Parse(node["StatusRandomCount04"].InnerText)) effectCount = 4;
                    else if (randomValue >= int.Parse(node["StatusRandomCount01"].InnerText) + int.Parse(node["StatusRandomCount02"].InnerText) + int.Parse(node["StatusRandomCount03"].InnerText) + int.Parse(node["StatusRandomCount04"].InnerText)) effectCount = 5;

                    // Candidate effect indices taken from this weapon row.
                    List<int> TempRandomIndex = new List<int>();

                    // Reads StatusRandomIndex01 through StatusRandomIndex08 in order and stops at
                    // the first whose text is "0", so any candidate after such a slot is ignored.
                    // Every slot read before stopping must exist on the row.
                    for (int j = 1; j < 9; j++)
                    {
                        // The test compares text, so only a slot reading exactly "0" ends the
                        // list. Text such as "00" would be parsed and added as 0.
                        if (node["StatusRandomIndex0" + j.ToString()].InnerText != "0")
                        {
                            TempRandomIndex.Add(int.Parse(node["StatusRandomIndex0" + j.ToString()].InnerText));
                        }
                        else break;
                    }




                    // Each pass adds one effect, so Effect ends up with effectCount entries.
                    for (int i = 0; i < effectCount; i++)
                    {
                        // Random.Range with integer arguments excludes the upper bound, so the
                        // pick is a position from 0 to Count-1. Picks are made with replacement,
                        // so one index can be applied several times and its percentage compounds.
                        int TempInt = TempRandomIndex[UnityEngine.Random.Range(0, TempRandomIndex.Count)];
                        string TempString = TempInt.ToString();
                        // Effect was created empty in this constructor, so Effect[i] below is
                        // always the WeaponEffect just added.
                        Effect.Add(new WeaponEffect(TempString));

                        // Effects 1, 2, 6 and 7 add EffectValue percent of the current integer
                        // stat, rounded by Mathf.RoundToInt. Effects 3, 4 and 5 subtract
                        // EffectValue percent of a float stat. Any other index stays in Effect but
                        // changes no stat.
                        switch (Effect[i].EffectIndex)
                        {
                            case "1":
                                EquipMagazine += Mathf.RoundToInt(EquipMagazine * Effect[i].EffectValue * 0.01f);
                                break;
                            case "2":
                                EquipMaxMagazine += Mathf.RoundToInt(EquipMaxMagazine * Effect[i].EffectValue * 0.01f);
                                break;
                            case "3":
                                // Worked example: EquipCurrentAimtime 2 with EffectValue 25
                                // becomes 2 - 2 * 25 * 0.01 = 1.5, while EquipMaxAimtime keeps the
                                // table value.
                                EquipCurrentAimtime -= EquipCurrentAimtime * Effect[i].EffectValue * 0.01f;
                                break;
                            case "4":
                                // Works like aim time: an EffectValue of 20 on a reload time of 3
                                // leaves 2.4.
                                EquipReloadTime -= EquipReloadTime * Effect[i].EffectValue * 0.01f;
                                break;
                            case "5":
                                // Bullet speed is reduced by the percentage in the same way; an
                                // EffectValue of 100 or more brings it to zero or below.
                                EquipBulletSpeed -= EquipBulletSpeed * Effect[i].EffectValue * 0.01f;
                                break;
                            case "6":
                                // Each pick uses the already modified value. With EquipDamage 50
                                // and EffectValue 20, the first pick adds 10 for 60, and a second
                                // such pick adds 12 for 72.
                                EquipDamage += Mathf.RoundToInt(EquipDamage * Effect[i].EffectValue * 0.01f);
                                break;
                            case "7":
                                // Distance grows like damage: 40 with EffectValue 25 becomes 40 +
                                // 10 = 50.
                                EquipDistance += Mathf.RoundToInt(EquipDistance * Effect[i].EffectValue * 0.01f);
                                break;
                        }
                    }
                }

            }

        }
    }

    /// <summary>
    /// Product constructor: finds the weapon row by Temp.ProductIndex and resolves its text. It
    /// rolls effects with Temp's chance values instead of the row's, then sets the buy prices from
    /// Temp's base prices plus a charge per effect. The effect candidates and the stat arithmetic
    /// still come from the weapon row.
    /// </summary>
    public Equip (SpaceStationItemProduct Temp)
    {
        EquipBasicEffect = new BasicEffect[2];
        ProductDescription = new string[3];
        ProductDescription_Eng = new string[3];
        ProductDescription_Dch = new string[3];
        ProductDescription_Rus = new string[3];
        ProductDescription_Ukr = new string[3];

        TextAsset textAsset;
        XmlDocument xmlDoc;
        XmlNodeList nodelist_item, nodelist_string;

        ProductDescription[0] = ProductDescription[1] = ProductDescription[2] = EquipInfoDescription = EquipDescription = EquipName = EquipIndex = "0";
        EquipInfoDescription_Eng = EquipDescription_Eng = EquipName_Eng = "0";
        EquipInfoDescription_Dch = EquipDescription_Dch = EquipName_Dch = "0";
        EquipInfoDescription_Rus = EquipDescription_Rus = EquipName_Rus = "0";
        EquipInfoDescription_Ukr = EquipDescription_Ukr = EquipName_Ukr = "0";

        ProductDescription_Eng[0] = ProductDescription_Eng[1] = ProductDescription_Eng[2] = "0";
        ProductDescription_Dch[0] = ProductDescription_Dch[1] = ProductDescription_Dch[2] = "0";
        ProductDescription_Rus[0] = ProductDescription_Rus[1] = ProductDescription_Rus[2] = "0";
        ProductDescription_Ukr[0] = ProductDescription_Ukr[1] = ProductDescription_Ukr[2] = "0";

        SellParticlePrice = SellGoldPrice = ParticlePrice = GoldPrice = Passive = EquipDamage = EquipDistance = EquipExplosionDistance = EquipUseCount = EquipMagazine = EquipMaxMagazine = 0;
        EquipShield = EquipBulletSpeed = EquipReloadTime = EquipMaxAimtime = EquipCurrentAimtime = EquipMinAimtime = EquipMaxAngle = EquipCurrentAngle = EquipMinAngle = 0f;
        FireEndSound = FireStartSound = FireOnSound = string.Empty;
        Effect = new List<WeaponEffect>();

        // Only the weapon table is loaded here; the string table is loaded later, after a row
        // matches.
        textAsset = Resources.Load("XML/Unit/Ingame_User_Weapon") as TextAsset;
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);
        nodelist_item = xmlDoc.GetElementsByTagName("Weapon");


        foreach (XmlNode node in nodelist_item)
        {
            // Temp.ProductIndex is compared as text with each row's Index element.
            if (node["Index"].InnerText == Temp.ProductIndex)
            {
                ProductDescription[0] = node["ProductText01"].InnerText;
                ProductDescription[1] = node["ProductText02"].InnerText;
                ProductDescription[2] = node["ProductText03"].InnerText;
                EquipIndex = node["Index"].InnerText;
                EquipName = node["WeaponKor"].InnerText;
                EquipDescription = node["Description"].InnerText;
                EquipInfoDescription = node["InfoDescription"].InnerText;
                EquipMaxMagazine = int.Parse(node["RemainAmmo"].InnerText);
                EquipMagazine = int.Parse(node["Ammo"].InnerText);
                EquipUseCount = int.Parse(node["BunchCount"].InnerText);
                EquipExplosionDistance = int.Parse(node["ExplodeRange"].InnerText);
                EquipShield = float.Parse(node["Shield"].InnerText, CultureInfo.InvariantCulture);
                EquipMinAimtime = float.Parse(node["MinAimTime"].InnerText, CultureInfo.InvariantCulture);
                EquipMaxAimtime = EquipCurrentAimtime = float.Parse(node["AimTime"].InnerText, CultureInfo.InvariantCulture);
                EquipReloadTime = float.Parse(node["ReloadTime"].InnerText, CultureInfo.InvariantCulture);
                EquipBulletSpeed = float.Parse(node["WeaponBulletSpeed"].InnerText, CultureInfo.InvariantCulture);
                EquipMinAngle = float.Parse(node["MinAngle"].InnerText, CultureInfo.InvariantCulture);
                EquipMaxAngle = EquipCurrentAngle = float.Parse(node["MaxAngle"].InnerText, CultureInfo.InvariantCulture);
                EquipDistance = int.Parse(node["Distance"].InnerText);
                EquipDamage = int.Parse(node["Damage"].InnerText);
                EquipBasicEffect[0] = new BasicEffect(node["EffectIndex01"].InnerText);
                EquipBasicEffect[1] = new BasicEffect(node["EffectIndex02"].InnerText);
                SellGoldPrice = int.Parse(node["SellGoldPrice"].InnerText);
                SellParticlePrice = int.Parse(node["SellParticlePrice"].InnerText);
                FireOnSound = node["FireOnSoundIndex"].InnerText;
                FireStartSound = node["FireStartSoundIndex"].InnerText;
                FireEndSound = node["FireOffSoundIndex"].InnerText;

                // LoadXml replaces the whole content of xmlDoc, the same document the weapon rows
                // came from, with the string table.
                textAsset = Resources.Load("XML/Text/Resource_String_Unit_Item") as TextAsset;
                xmlDoc.LoadXml(textAsset.text);
                nodelist_string = xmlDoc.LastChild.ChildNodes;

                // Same six-key resolution as in the other constructors, running against the
                // freshly loaded string entries.
                int matchCount = 0;
                /// Ingame_User_Weapon.xml의 텍스트들과 XML의 Resource_String_Unit_Item.xml 텍스트를 대체
                for (int i = 0; i < nodelist_string.Count; i++)
                {
                    if (ProductDescription[0] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[0] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[0] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[0] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[0] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[0] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (ProductDescription[1] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[1] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[1] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[1] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[1] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[1] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (ProductDescription[2] == nodelist_string[i].InnerXml)
                    {
                        ProductDescription[2] = nodelist_string[i].Attributes["Kor"].InnerText;
                        ProductDescription_Eng[2] = nodelist_string[i].Attributes["Eng"].InnerText;
                        ProductDescription_Dch[2] = nodelist_string[i].Attributes["Dch"].InnerText;
                        ProductDescription_Rus[2] = nodelist_string[i].Attributes["Rus"].InnerText;
                        ProductDescription_Ukr[2] = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (EquipName == nodelist_string[i].InnerXml)
                    {
                        EquipName = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipName_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipName_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipName_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipName_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (EquipDescription == nodelist_string[i].InnerXml)
                    {
                        EquipDescription = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipDescription_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipDescription_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipDescription_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipDescription_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (EquipInfoDescription == nodelist_string[i].InnerXml)
                    {
                        EquipInfoDescription = nodelist_string[i].Attributes["Kor"].InnerText;
                        EquipInfoDescription_Eng = nodelist_string[i].Attributes["Eng"].InnerText;
                        EquipInfoDescription_Dch = nodelist_string[i].Attributes["Dch"].InnerText;
                        EquipInfoDescription_Rus = nodelist_string[i].Attributes["Rus"].InnerText;
                        EquipInfoDescription_Ukr = nodelist_string[i].Attributes["Ukr"].InnerText;
                        matchCount++;
                    }

                    if (matchCount >= 6) break;
                }

                // This first roll decides whether any effect is given. With Temp.StatusRandom 30,
                // rolls 0-29 lead to effects and 30-99 leave Effect empty.
                int randomValue = UnityEngine.Random.Range(0, 100);

                /// 랜덤으로 무기에 장착된 효과를 생성한다.
                /// 계산 방식
                /// 1. 제작 상품의 StatusRandom(효과가 부여되는 확률)을 체크
                /// 2. StatusCount[0] ~ StatusCount[3](하나의 효과가 부여되는 확률, 두개가 부여되는 확률, 세개가 부여되는 확률, 네개가 부여되는 확률)의 확률을 체크후 효과를 부여함
                if (randomValue < Temp.StatusRandom)
                {
                    // effectCount starts at 0 here. With non-negative counts, every roll still
                    // lands in one of the branches below, so effectCount ends between 1 and 5.
                    int effectCount = 0;
                    randomValue = UnityEngine.Random.Range(0, 100);

                    // Temp.StatusCount[0] to [3] form the same cumulative bands as the row's
                    // StatusRandomCount values in the drop constructor, so Temp.StatusCount must
                    // hold at least four entries.
                    if (randomValue < Temp.StatusCount[0]) effectCount = 1;
                    else if (randomValue >= Temp.StatusCount[0] && randomValue < Temp.StatusCount[0] + Temp.StatusCount[1]) effectCount = 2;
                    else if (randomValue >= Temp.StatusCount[0] + Temp.StatusCount[1] && randomValue < Temp.StatusCount[0] + Temp.StatusCount[1] + Temp.StatusCount[2]) effectCount = 3;
                    else if (randomValue >= Temp.StatusCount[0] + Temp.StatusCount[1] + Temp.StatusCount[2] && randomValue < Temp.StatusCount[0] + Temp.StatusCount[1] + Temp.StatusCount[2] + Temp.StatusCount[3]) effectCount = 4;
                    else if (randomValue >= Temp.StatusCount[0] + Temp.StatusCount[1] + Temp.StatusCount[2] + Temp.StatusCount[3]) effectCount = 5;

                    List<int> TempRandomIndex = new List<int>();

                    // Candidates still come from the weapon row's StatusRandomIndex01 to
                    // StatusRandomIndex08, read up to the first slot whose text is "0".
                    for (int j = 1; j < 9; j++)
                    {
                        if (node["StatusRandomIndex0" + j.ToString()].InnerText != "0")
                        {
                            TempRandomIndex.Add(int.Parse(node["StatusRandomIndex0" + j.ToString()].InnerText));
                        }
                        else break;
                    }




                    // Picks and applies effects exactly as the drop constructor does, including
                    // picks with replacement.
                    for (int i = 0; i < effectCount; i++)
                    {
                        int TempInt = TempRandomIndex[UnityEngine.Random.Range(0, TempRandomIndex.Count)];
                        string TempString = TempInt.ToString();
                        Effect.Add(new WeaponEffect(TempString));

                        // Same stat changes as in the drop constructor. Indices outside 1 to 7 are
                        // kept in Effect, and they still count toward the price below.
                        switch (Effect[i].EffectIndex)
                        {
                            case "1":
                                EquipMagazine += Mathf.RoundToInt(EquipMagazine * Effect[i].EffectValue * 0.01f);
                                break;
                            case "2":
                                EquipMaxMagazine += Mathf.RoundToInt(EquipMaxMagazine * Effect[i].EffectValue * 0.01f);
                                break;
                            case "3":
                                EquipCurrentAimtime -= EquipCurrentAimtime * Effect[i].EffectValue * 0.01f;
                                break;
                            case "4":
                                EquipReloadTime -= EquipReloadTime * Effect[i].EffectValue * 0.01f;
                                break;
                            case "5":
                                EquipBulletSpeed -= EquipBulletSpeed * Effect[i].EffectValue * 0.01f;
                                break;
                            case "6":
                                EquipDamage += Mathf.RoundToInt(EquipDamage * Effect[i].EffectValue * 0.01f);
                                break;
                            case "7":
                                EquipDistance += Mathf.RoundToInt(EquipDistance * Effect[i].EffectValue * 0.01f);
                                break;
                        }
                    }
                }

                // Each rolled effect adds one GoldPriceFactor. DefaultGoldPrice 100, factor 20 and
                // three effects give 100 + 20 * 3 = 160; with no effects, the price is the
                // default.
                GoldPrice = Temp.DefaultGoldPrice + (Temp.GoldPriceFactor * Effect.Count);
                // Repeated picks of one index count separately, so an effect picked twice adds
                // ParticlePriceFactor twice to the particle base price.
                ParticlePrice = Temp.DefaultParticlePrice + (Temp.ParticlePriceFactor * Effect.Count);
            }

        }
    }
}
