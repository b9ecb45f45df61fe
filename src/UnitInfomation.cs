/*
 * Builds a unit's stat record from XML data in Unity Resources. Each of the three constructors
 * starts by filling every field with a default. It then reads one status row, either passed in or
 * found by Index in Ingame_User_Status. If XmlSaveLoad.InfinityModeCheck is set, it adds the
 * upgrade values from XmlSaveLoad.Status_Data. After that it swaps the name and description keys
 * for their five-language texts from Resource_String_Unit_Status, collects matching Research rows
 * as skills, and fills fixed equipment slots chosen from UnitIndex. The lounge-product constructor
 * also scales HP and computes gold and particle prices from the product's factors.
 */
using System;
using UnityEngine;
using System.Timers;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;


    /// <summary>
    /// Mutable value type, so copies made by assignment carry their own numeric fields. They still
    /// share the same UnitSkillList, ProductDescription and UnitEquip array objects.
    /// </summary>
    public struct UnitInfomation
    {
        /// <summary>
        /// Seven-character code such as "2000101". The code below reads Substring(3, 4) and
        /// character [5] from it, so it must be at least seven characters long.
        /// </summary>
        public string UnitIndex;
        /// <summary>
        /// The three ProductText01..03 values, stored as read with no language lookup.
        /// </summary>
        public string[] ProductDescription;
        /// <summary>
        /// Starts as the NameKor key from the status row. It becomes the Kor attribute of the
        /// matching text entry if one is found.
        /// </summary>
        public string UnitName;
        /// <summary>
        /// Stays "0" (as do the Dch, Rus and Ukr names) when no text entry matches the name key.
        /// </summary>
        public string UnitName_Eng;
        public string UnitName_Dch;
        public string UnitName_Rus;
        public string UnitName_Ukr;
        /// <summary>
        /// Starts as the Description key and is swapped for the Kor text by the same lookup that
        /// handles the name.
        /// </summary>
        public string UnitDescription;
        public string UnitDescription_Eng;
        public string UnitDescription_Dch;
        public string UnitDescription_Rus;
        public string UnitDescription_Ukr;
        /// <summary>
        /// Every constructor sets this and UnitCurrentHealth to the same value, so a new unit
        /// starts at full health.
        /// </summary>
        public int UnitMaxHealth;
        public int UnitCurrentHealth;
        /// <summary>
        /// Every constructor sets this to 3; it is not read from XML.
        /// </summary>
        public int UnitHealthRecovery;
        /// <summary>
        /// Every constructor sets this buff field and UnitBuffHealthPercent to 0 and never changes
        /// them.
        /// </summary>
        public int UnitBuffHealth;
        public int UnitBuffHealthPercent;
        public int UnitCurrentShield;
        public float UnitMoveSpeed;             // 유닛 초당 이동 속도
        /// <summary>
        /// Read with the invariant culture, so the XML must use '.' as the decimal separator on
        /// every device locale.
        /// </summary>
        public float UnitMoveRange;
        public int DefaultDamage;
        public int DefaultDodge;
        public int DefaultCritical;
        public int DefaultItemDrop;
        /// <summary>
        /// Five slots. Slot 0 is always filled; slots 1 and 4 are filled only for specific indices,
        /// and the others keep their default value.
        /// </summary>
        public Equip[] UnitEquip;
        /// <summary>
        /// The Max fields come from MaxBreakResistType01, 02 and 03 in that order. Every
        /// constructor starts the matching current counters (PanicStatus, FractureStatus,
        /// BleedStatus) at 0.
        /// </summary>
        public int PanicMaxStatus;
        public int PanicStatus;
        public int FractureMaxStatus;
        public int FractureStatus;
        public int BleedMaxStatus;
        public int BleedStatus;
        /// <summary>
        /// Only the SpaceStationLoungeProduct constructor sets a nonzero price; the other two leave
        /// this and ParticlePrice at 0.
        /// </summary>
        public int GoldPrice;
        public int ParticlePrice;
        /// <summary>
        /// Holds one ResearchInfo per Research row whose index digits match this unit.
        /// </summary>
        public List<ResearchInfo> UnitSkillList;

        /// <summary>
        /// Stays "0" only if the lounge or index constructor finds no status row; otherwise it
        /// comes from DieSoundIndex in XML.
        /// </summary>
        public string DieSoundIndex;
        public string ReloadSoundIndex;

        /// <summary>
        /// Builds the unit from a status row the caller already has. Every child element read here
        /// must exist, or the indexer returns null and the InnerText access throws.
        /// </summary>
        public UnitInfomation(XmlNode xn)
        {
            // All fields are given defaults before any XML is read, because a struct constructor
            // must assign every field before it returns.
            UnitEquip = new Equip[5];
            ProductDescription = new string[3];
            PanicStatus = FractureStatus = BleedStatus = GoldPrice = ParticlePrice = UnitBuffHealth = UnitBuffHealthPercent = 0;
            DieSoundIndex = ReloadSoundIndex = "0";

            // int.Parse throws FormatException on non-numeric text, so a bad row stops
            // construction.
            PanicMaxStatus = int.Parse(xn["MaxBreakResistType01"].InnerText);
            FractureMaxStatus = int.Parse(xn["MaxBreakResistType02"].InnerText);
            BleedMaxStatus = int.Parse(xn["MaxBreakResistType03"].InnerText);

            UnitCurrentShield = 0;

            ProductDescription[0] = xn["ProductText01"].InnerText;
            ProductDescription[1] = xn["ProductText02"].InnerText;
            ProductDescription[2] = xn["ProductText03"].InnerText;
            // The research match and equipment choice further down depend on this being set before
            // they run.
            UnitIndex = xn["Index"].InnerText;
            UnitName = xn["NameKor"].InnerText;
            UnitDescription = xn["Description"].InnerText;
            // "0" marks a language with no translation yet; the text lookup below overwrites it.
            UnitDescription_Eng = "0";
            UnitName_Eng = "0";
            UnitDescription_Dch = "0";
            UnitName_Dch = "0";
            UnitDescription_Rus = "0";
            UnitName_Rus = "0";
            UnitDescription_Ukr = "0";
            UnitName_Ukr = "0";
            // Fixed at 3 no matter what the row contains.
            UnitHealthRecovery = 3;
            UnitMoveSpeed = float.Parse(xn["MoveSpeed"].InnerText, CultureInfo.InvariantCulture);
            // 무한 모드일 경우 강화 사항을 유닛개인 스텟에 추가함
            if (!XmlSaveLoad.InfinityModeCheck)
            {
                // Normal mode uses the XML values unchanged.
                DefaultDodge = int.Parse(xn["DefaultDodgeRate"].InnerText);
                DefaultCritical = int.Parse(xn["DefaultCriticalRate"].InnerText);
                UnitMoveRange = float.Parse(xn["MoveRange"].InnerText, CultureInfo.InvariantCulture);
                DefaultDamage = int.Parse(xn["DefaultDamage"].InnerText);
                UnitMaxHealth = UnitCurrentHealth = int.Parse(xn["HP"].InnerText);
            }
            else
            {
                // Infinity mode adds flat upgrades to each stat. For example, HP 100 with
                // UpgradeUnitHealth 20 gives max and current health 120.
                DefaultDodge = int.Parse(xn["DefaultDodgeRate"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitDodge;
                DefaultCritical = int.Parse(xn["DefaultCriticalRate"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitCritical;
                UnitMoveRange = float.Parse(xn["MoveRange"].InnerText, CultureInfo.InvariantCulture) + XmlSaveLoad.Status_Data.UpgradeUnitMoveDistance;
                DefaultDamage = int.Parse(xn["DefaultDamage"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitDamage;
                UnitMaxHealth = UnitCurrentHealth = int.Parse(xn["HP"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitHealth;
            }
            DefaultItemDrop = 0;

            DieSoundIndex = xn["DieSoundIndex"].InnerText;
            ReloadSoundIndex = xn["ReloadSoundIndex"].InnerText;

            // 스킬 불러오기
            UnitSkillList = new List<ResearchInfo>();

            #region 리서치 xml 데이터 로드
            // Reloads and parses the research XML on every construction; nothing is cached between
            // units.
            TextAsset xmlText = (TextAsset)Resources.Load("XML/Bridge/Bridge_User_Research") as TextAsset;
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(xmlText.text);
            XmlNodeList xl = xd.GetElementsByTagName("Research");
            #endregion
            #region 유닛 xml 데이터 로드
            xmlText = (TextAsset)Resources.Load("XML/Text/Resource_String_Unit_Status") as TextAsset;
            xd = new XmlDocument();
            xd.LoadXml(xmlText.text);
            // The string entries are the children of the document's last node, which is the root
            // element when the file opens with an XML declaration. Each entry's InnerXml is the
            // lookup key and its Kor/Eng/Dch/Rus/Ukr attributes hold the texts.
            XmlNodeList xl_Text = xd.LastChild.ChildNodes;
            #endregion

            // 이름 및 설명에 대한 xml 텍스트 처리
            int count = 0;
            // Stops after two matches in total, one for the name and one for the description. If
            // either key is missing, the whole list is scanned.
            for (int i = 0; i < xl_Text.Count; i++)
            {
                // 유닛 이름에 대한 처리
                if (UnitName == xl_Text[i].InnerXml)
                {
                    // Overwriting UnitName with Kor text means later entries are compared against
                    // that text rather than the original key.
                    UnitName = xl_Text[i].Attributes["Kor"].InnerText;
                    UnitName_Eng = xl_Text[i].Attributes["Eng"].InnerText;
                    UnitName_Dch = xl_Text[i].Attributes["Dch"].InnerText;
                    UnitName_Rus = xl_Text[i].Attributes["Rus"].InnerText;
                    UnitName_Ukr = xl_Text[i].Attributes["Ukr"].InnerText;
                    count++;
                }
                // 유닛 설명에 대한 처리
                if (UnitDescription == xl_Text[i].InnerXml)
                {
                    UnitDescription = xl_Text[i].Attributes["Kor"].InnerText;
                    UnitDescription_Eng = xl_Text[i].Attributes["Eng"].InnerText;
                    UnitDescription_Dch = xl_Text[i].Attributes["Dch"].InnerText;
                    UnitDescription_Rus = xl_Text[i].Attributes["Rus"].InnerText;
                    UnitDescription_Ukr = xl_Text[i].Attributes["Ukr"].InnerText;
                    count++;
                }
                // Both hits can occur on one entry when the name and description keys are the same
                // string.
                if (count >= 2) break;
            }
            // 유닛에 대한 리서치 정보 불러오기
            foreach (XmlNode ib in xl)
            {
                // Compares unit index characters 3-6 with research index characters 1-4. For unit
                // "2000101" that is "0101", so any ResearchIndex whose characters 1-4 are "0101"
                // matches. A ResearchIndex shorter than five characters throws here.
                if (xn["Index"].InnerText.Substring(3, 4) == ib["ResearchIndex"].InnerText.Substring(1, 4))
                {
                    // Each match passes the string list so that ResearchInfo can look up its own
                    // texts.
                    UnitSkillList.Add(new ResearchInfo(ib, xl_Text));
                }
            }

            // 장비 정보 불러오기
            if (UnitIndex[5] != '2')
            {
                // Character [5] selects the slot-0 equipment. In "2000101" it is '0', giving
                // "1000101"; a '2' in that place gives "1000105" instead.
                UnitEquip[0] = new Equip("1000101");
            }
            else
            {
                UnitEquip[0] = new Equip("1000105");
            }
            // Only this constructor fills slot 1, and only for these three exact indices. The
            // index and lounge constructors never set it.
            if (UnitIndex == "2000101")
            {
                UnitEquip[1] = new Equip("1000201");
            }
            if (UnitIndex == "2000102")
            {
                UnitEquip[1] = new Equip("1000202");
            }
            if (UnitIndex == "2000103")
            {
                UnitEquip[1] = new Equip("1000204");
            }
            if (UnitIndex == "2000110")
            {
                UnitEquip[4] = new Equip("1000510");
            }
        }

        /// <summary>
        /// Looks up the status row whose Index equals the argument. If none matches, UnitIndex
        /// stays "0", and "0".Substring(3, 4) in the research loop throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public UnitInfomation(string Index)
        {
            UnitSkillList = new List<ResearchInfo>();
            ProductDescription = new string[3];
            // Chained assignment gives every string field the "0" placeholder in one statement.
            ProductDescription[0] = ProductDescription[1] = ProductDescription[2] = UnitDescription = UnitName = UnitIndex = ReloadSoundIndex = DieSoundIndex = UnitDescription_Eng = UnitName_Eng = UnitDescription_Dch = UnitName_Dch = UnitDescription_Rus = UnitName_Rus = UnitDescription_Ukr = UnitName_Ukr = "0";
            UnitEquip = new Equip[5];
            BleedStatus = PanicStatus = FractureStatus = BleedMaxStatus = FractureMaxStatus = PanicMaxStatus = UnitMaxHealth = UnitCurrentHealth = DefaultDamage = DefaultDodge = DefaultCritical = GoldPrice = ParticlePrice = DefaultItemDrop = UnitBuffHealth = UnitBuffHealthPercent = 0;
            UnitCurrentShield = 0;
            UnitHealthRecovery = 3;
            UnitMoveSpeed = UnitMoveRange = 0f;

            TextAsset xmlText = (TextAsset)Resources.Load("XML/Unit/Ingame_User_Status") as TextAsset; // 유닛의 스텟 값 저장된 xml
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(xmlText.text);
            XmlNodeList xl = xd.GetElementsByTagName("Status");
            // Scans every row without breaking, so if several rows share the Index, the last one
            // wins.
            foreach (XmlNode ib in xl)
            {
                if (ib["Index"].InnerText == Index)
                {
                    PanicMaxStatus = int.Parse(ib["MaxBreakResistType01"].InnerText);
                    FractureMaxStatus = int.Parse(ib["MaxBreakResistType02"].InnerText);
                    BleedMaxStatus = int.Parse(ib["MaxBreakResistType03"].InnerText);

                    ProductDescription[0] = ib["ProductText01"].InnerText;
                    ProductDescription[1] = ib["ProductText02"].InnerText;
                    ProductDescription[2] = ib["ProductText03"].InnerText;
                    UnitIndex = ib["Index"].InnerText;
                    UnitName = ib["NameKor"].InnerText;
                    UnitDescription = ib["Description"].InnerText;
                    // Sets the recovery to 3 again, matching the default set above.
                    UnitHealthRecovery = 3;
                    UnitMoveSpeed = float.Parse(ib["MoveSpeed"].InnerText, CultureInfo.InvariantCulture);

                    DieSoundIndex = ib["DieSoundIndex"].InnerText;
                    ReloadSoundIndex = ib["ReloadSoundIndex"].InnerText;

                    DefaultItemDrop = 0;
                    // 무한 모드일 경우 강화 사항을 유닛개인 스텟에 추가함
                    if (!XmlSaveLoad.InfinityModeCheck)
                    {
                        DefaultDodge = int.Parse(ib["DefaultDodgeRate"].InnerText);
                        DefaultCritical = int.Parse(ib["DefaultCriticalRate"].InnerText);
                        UnitMoveRange = float.Parse(ib["MoveRange"].InnerText, CultureInfo.InvariantCulture);
                        DefaultDamage = int.Parse(ib["DefaultDamage"].InnerText);
                        UnitMaxHealth = UnitCurrentHealth = int.Parse(ib["HP"].InnerText);
                    }
                    else
                    {
                        // Same flat infinity-mode upgrade as in the XmlNode constructor.
                        DefaultDodge = int.Parse(ib["DefaultDodgeRate"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitDodge;
                        DefaultCritical = int.Parse(ib["DefaultCriticalRate"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitCritical;
                        UnitMoveRange = float.Parse(ib["MoveRange"].InnerText, CultureInfo.InvariantCulture) + XmlSaveLoad.Status_Data.UpgradeUnitMoveDistance;
                        DefaultDamage = int.Parse(ib["DefaultDamage"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitDamage;
                        UnitMaxHealth = UnitCurrentHealth = int.Parse(ib["HP"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitHealth;
                    }
                }
            }

            #region 스킬 불러오기
            // 리서치 xml 데이터 로드
            xmlText = (TextAsset)Resources.Load("XML/Bridge/Bridge_User_Research") as TextAsset;
            // The research and text files are parsed only after the status row is found, because
            // the lookups below need UnitIndex, UnitName and UnitDescription from that row.
            xd = new XmlDocument();
            xd.LoadXml(xmlText.text);
            xl = xd.GetElementsByTagName("Research");

            // 유닛 xml 데이터 로드
            xmlText = (TextAsset)Resources.Load("XML/Text/Resource_String_Unit_Status") as TextAsset;
            xd = new XmlDocument();
            xd.LoadXml(xmlText.text);
            // Same string list as in the XmlNode constructor: the key is in InnerXml and the texts
            // are in language attributes.
            XmlNodeList xl_Text = xd.LastChild.ChildNodes;
            #endregion

            // 이름 및 설명에 대한 xml 텍스트 처리
            int count = 0;
            // Same two-match name and description lookup as in the XmlNode constructor.
            for (int i = 0; i < xl_Text.Count; i++)
            {
                // 유닛 이름에 대한 처리
                if (UnitName == xl_Text[i].InnerXml)
                {
                    UnitName = xl_Text[i].Attributes["Kor"].InnerText;
                    UnitName_Eng = xl_Text[i].Attributes["Eng"].InnerText;
                    UnitName_Dch = xl_Text[i].Attributes["Dch"].InnerText;
                    UnitName_Rus = xl_Text[i].Attributes["Rus"].InnerText;
                    UnitName_Ukr = xl_Text[i].Attributes["Ukr"].InnerText;
                    count++;
                }
                // 유닛 설명에 대한 처리
                if (UnitDescription == xl_Text[i].InnerXml)
                {
                    UnitDescription = xl_Text[i].Attributes["Kor"].InnerText;
                    UnitDescription_Eng = xl_Text[i].Attributes["Eng"].InnerText;
                    UnitDescription_Dch = xl_Text[i].Attributes["Dch"].InnerText;
                    UnitDescription_Rus = xl_Text[i].Attributes["Rus"].InnerText;
                    UnitDescription_Ukr = xl_Text[i].Attributes["Ukr"].InnerText;
                    count++;
                }
                if (count >= 2) break;
            }
            // 유닛에 대한 리서치 정보 불러오기
            foreach (XmlNode ib in xl)
            {
                // Uses the UnitIndex field copied from the matched row, so both constructors apply
                // the same digit match.
                if (UnitIndex.Substring(3, 4) == ib["ResearchIndex"].InnerText.Substring(1, 4))
                {
                    UnitSkillList.Add(new ResearchInfo(ib, xl_Text));
                }
            }

            // 장비 정보 불러오기
            if (UnitIndex[5] != '2')
            {
                // Same slot-0 choice by character [5]; no slot-1 equipment is given on this path.
                UnitEquip[0] = new Equip("1000101");
            }
            else
            {
                UnitEquip[0] = new Equip("1000105");
            }
            // Slot 4 is filled only for this one index.
            if (UnitIndex == "2000110")
            {
                UnitEquip[4] = new Equip("1000510");
            }
        }

        /// <summary>
        /// Builds the unit offered by a lounge product. It finds the row by Temp.ProductIndex and
        /// applies the product's HP increase and price factors on top of the base stats.
        /// </summary>
        public UnitInfomation(SpaceStationLoungeProduct Temp)
        {
            UnitSkillList = new List<ResearchInfo>();
            ProductDescription = new string[3];
            ProductDescription[0] = ProductDescription[1] = ProductDescription[2] = UnitDescription = UnitName = UnitIndex = ReloadSoundIndex = DieSoundIndex = UnitDescription_Eng = UnitName_Eng = UnitDescription_Dch = UnitName_Dch = UnitDescription_Rus = UnitName_Rus = UnitDescription_Ukr = UnitName_Ukr = "0";
            UnitEquip = new Equip[5];
            BleedStatus = PanicStatus = FractureStatus = BleedMaxStatus = FractureMaxStatus = PanicMaxStatus = UnitMaxHealth = UnitCurrentHealth = DefaultDamage = DefaultDodge = DefaultCritical = GoldPrice = ParticlePrice = DefaultItemDrop = UnitBuffHealth = UnitBuffHealthPercent = 0;
            UnitCurrentShield = 0;
            UnitHealthRecovery = 3;
            UnitMoveSpeed = UnitMoveRange = 0f;

            TextAsset xmlText = (TextAsset)Resources.Load("XML/Unit/Ingame_User_Status") as TextAsset; // 유닛의 스텟 값 저장된 xml
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(xmlText.text);
            XmlNodeList xl = xd.GetElementsByTagName("Status");
            foreach (XmlNode ib in xl)
            {
                // As in the index constructor, the last matching row wins, and no match leaves
                // UnitIndex "0" for the Substring call below.
                if (ib["Index"].InnerText == Temp.ProductIndex)
                {
                    PanicMaxStatus = int.Parse(ib["MaxBreakResistType01"].InnerText);
                    FractureMaxStatus = int.Parse(ib["MaxBreakResistType02"].InnerText);
                    BleedMaxStatus = int.Parse(ib["MaxBreakResistType03"].InnerText);

                    ProductDescription[0] = ib["ProductText01"].InnerText;
                    ProductDescription[1] = ib["ProductText02"].InnerText;
                    ProductDescription[2] = ib["ProductText03"].InnerText;
                    UnitIndex = ib["Index"].InnerText;
                    UnitName = ib["NameKor"].InnerText;
                    UnitDescription = ib["Description"].InnerText;
                    // Price = base + RoundToInt(ResultIncreaseHp × factor). For example,
                    // DefaultGoldPrice 500, ResultIncreaseHp 0.25 and GoldPriceFactor 400 give 500
                    // + 100 = 600. Mathf.RoundToInt rounds a .5 result to the nearest even
                    // integer.
                    GoldPrice = Temp.DefaultGoldPrice + Mathf.RoundToInt(Temp.ResultIncreaseHp * Temp.GoldPriceFactor);
                    // The particle price is worked out the same way as the gold price, using its
                    // own base and factor.
                    ParticlePrice = Temp.DefaultParticlePrice + Mathf.RoundToInt(Temp.ResultIncreaseHp * Temp.ParticlePriceFactor);
                    UnitHealthRecovery = 3;
                    UnitMoveSpeed = float.Parse(ib["MoveSpeed"].InnerText, CultureInfo.InvariantCulture);

                    DieSoundIndex = ib["DieSoundIndex"].InnerText;
                    ReloadSoundIndex = ib["ReloadSoundIndex"].InnerText;

                    DefaultItemDrop = 0;
                    // 무한 모드일 경우 강화 사항을 유닛개인 스텟에 추가함
                    if (!XmlSaveLoad.InfinityModeCheck)
                    {
                        DefaultDodge = int.Parse(ib["DefaultDodgeRate"].InnerText);
                        DefaultCritical = int.Parse(ib["DefaultCriticalRate"].InnerText);
                        UnitMoveRange = float.Parse(ib["MoveRange"].InnerText, CultureInfo.InvariantCulture);
                        DefaultDamage = int.Parse(ib["DefaultDamage"].InnerText);
                        // ResultIncreaseHp is a fraction of base HP. Base 100 with 0.25 gives 100
                        // + 25 = 125 for both max and current health.
                        UnitMaxHealth = UnitCurrentHealth = int.Parse(ib["HP"].InnerText) + Mathf.RoundToInt(int.Parse(ib["HP"].InnerText) * Temp.ResultIncreaseHp);
                    }
                    else
                    {
                        DefaultDodge = int.Parse(ib["DefaultDodgeRate"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitDodge;
                        DefaultCritical = int.Parse(ib["DefaultCriticalRate"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitCritical;
                        UnitMoveRange = float.Parse(ib["MoveRange"].InnerText, CultureInfo.InvariantCulture) + XmlSaveLoad.Status_Data.UpgradeUnitMoveDistance;
                        DefaultDamage = int.Parse(ib["DefaultDamage"].InnerText) + XmlSaveLoad.Status_Data.UpgradeUnitDamage;
                        // The infinity upgrade is added after the percentage increase, so it is
                        // not scaled. Base 100, increase 0.25 and upgrade 20 give 145.
                        UnitMaxHealth = UnitCurrentHealth = int.Parse(ib["HP"].InnerText) + Mathf.RoundToInt(int.Parse(ib["HP"].InnerText) * Temp.ResultIncreaseHp) + XmlSaveLoad.Status_Data.UpgradeUnitHealth;
                    }
                }
            }

            #region 스킬 불러오기
            // 리서치 xml 데이터 로드
            xmlText = (TextAsset)Resources.Load("XML/Bridge/Bridge_User_Research") as TextAsset;
            // Loads the same research and text files as the other constructors, after the row has
            // set UnitIndex and the name and description keys.
            xd = new XmlDocument();
            xd.LoadXml(xmlText.text);
            xl = xd.GetElementsByTagName("Research");

            // 유닛 xml 데이터 로드
            xmlText = (TextAsset)Resources.Load("XML/Text/Resource_String_Unit_Status") as TextAsset;
            xd = new XmlDocument();
            xd.LoadXml(xmlText.text);
            XmlNodeList xl_Text = xd.LastChild.ChildNodes;
            #endregion

            // 이름 및 설명에 대한 xml 텍스트 처리
            int count = 0;
            // Same lookup that replaces the name and description keys with their five-language
            // texts.
            for (int i = 0; i < xl_Text.Count; i++)
            {
                // 유닛 이름에 대한 처리
                if (UnitName == xl_Text[i].InnerXml)
                {
                    UnitName = xl_Text[i].Attributes["Kor"].InnerText;
                    UnitName_Eng = xl_Text[i].Attributes["Eng"].InnerText;
                    UnitName_Dch = xl_Text[i].Attributes["Dch"].InnerText;
                    UnitName_Rus = xl_Text[i].Attributes["Rus"].InnerText;
                    UnitName_Ukr = xl_Text[i].Attributes["Ukr"].InnerText;
                    count++;
                }
                // 유닛 설명에 대한 처리
                if (UnitDescription == xl_Text[i].InnerXml)
                {
                    UnitDescription = xl_Text[i].Attributes["Kor"].InnerText;
                    UnitDescription_Eng = xl_Text[i].Attributes["Eng"].InnerText;
                    UnitDescription_Dch = xl_Text[i].Attributes["Dch"].InnerText;
                    UnitDescription_Rus = xl_Text[i].Attributes["Rus"].InnerText;
                    UnitDescription_Ukr = xl_Text[i].Attributes["Ukr"].InnerText;
                    count++;
                }
                if (count >= 2) break;
            }
            // 유닛에 대한 리서치 정보 불러오기
            foreach (XmlNode ib in xl)
            {
                // Same digit match between UnitIndex characters 3-6 and ResearchIndex characters
                // 1-4.
                if (UnitIndex.Substring(3, 4) == ib["ResearchIndex"].InnerText.Substring(1, 4))
                {
                    UnitSkillList.Add(new ResearchInfo(ib, xl_Text));
                }
            }

            // 장비 정보 불러오기
            if (UnitIndex[5] != '2')
            {
                // Same slot-0 rule as the other constructors, based on UnitIndex[5].
                UnitEquip[0] = new Equip("1000101");
            }
            else
            {
                UnitEquip[0] = new Equip("1000105");
            }

            // As with the index constructor, only this exact index gets slot-4 equipment, and slot
            // 1 stays at its default.
            if (UnitIndex == "2000110")
            {
                UnitEquip[4] = new Equip("1000510");
            }
        }
    }
