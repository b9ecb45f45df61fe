/*
 * Builds a ship's stat record from XML held in Unity Resources, in one of three ways: from an
 * already chosen ship node, by looking up a ship index in the vessel status table, or from a
 * production-lounge product that also scales hit points and power and sets prices. Each
 * constructor follows the same order: default every field, parse the ship row, load the research
 * table and the ship text table, fill the localized name and description, collect the research
 * rows for this ship, build six default skills, then apply infinity-mode upgrades from
 * XmlSaveLoad.Status_Data. The text table node list is passed into every ResearchInfo and
 * ShipSkillInfo so they can localize their own text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using System.Globalization;

public struct ShipInfomation		//ShipInfomation 구조체 정의
{
	public string ShipIndex;			//함선의 고유넘버
	public string[] ProductDescription;	//함선의 짧은 문구 설명(생산에서 나오는 함선을 설명하는 문구)
	public string ShipName;				//함선의 이름(한글)
	public string ShipName_Eng;			//함선의 이름(영어)
	/// <summary>
	/// Like ShipName_Eng, the Dch, Rus and Ukr names come from the matching attribute of the
	/// text-table row whose inner XML equals the name key; they stay "0" when no row matches.
	/// </summary>
	public string ShipName_Dch;
	public string ShipName_Rus;
	public string ShipName_Ukr;
	public string ShipDescription;		//함선의 긴 문구 설명(함선을 설명하는 문구)(한글)
	public string ShipDescription_Eng;	//함선의 긴 문구 설명(함선을 설명하는 문구)(영어)
	public string ShipDescription_Dch;
	public string ShipDescription_Rus;
	public string ShipDescription_Ukr;
	public string ShipClass;			//함선의 클래스

	/// <summary>
	/// Every constructor sets the three current status values to 0; only the max values are read
	/// from XML.
	/// </summary>
	public int EngineStatus;			//함선의 엔진 상태
	public int GeneratorStatus;			//함선의 제너레이터 상태
	public int CrackStatus;				//함선의 균열 상태
	public int EngineMaxStatus;			//함선의 엔진 최대 상태
	public int GeneratorMaxStatus;		//함선의 제너레이터 최대 상태
	public int CrackMaxStatus;			//함선의 균열 최대 상태
	public float ShipBreakResist;		//함선의 고장 회피율
	public int ShipMaxHealth;			//함선의 체력 최대치
	public int ShipCurrentHealth;		//함선의 체력 최근 수치
	public float ShipHealthRecovery;	//함선의 체력 회복
	public int ShipEnergy;				//함선의 파워 수치
	public int ShipEnergyRecovery;		//함선의 파워 회복
	public float ShipDestroyEnergyResist;//함선의 파워 소모 방지율

	/// <summary>
	/// Set to false by every constructor and not changed here.
	/// </summary>
	public bool ShipInjury;				//함선의 부상 여부

	public int ShipSpeed;				//함선의 속도
	public float ShipAccel;				//함선의 속도에 가하는 영향수치
	public int ShipRotateAngle;			//함선의 현재 선회각도
	public float ShipRotateAccel;		//함선의 선회속도에 가하는 수치
	public float ShipMaxRotateAccel;	//함선의 최대 선회각도

	public List<ShipSkillInfo> ShipSkill;//함선의 스킬
	public List<ResearchInfo> ShipResearch;//함선의 연구
	/// <summary>
	/// Each constructor allocates five default slots; nothing in this struct fills them.
	/// </summary>
	public ShipItemStatus[] ShipEquip;	//함선의 장비아이템들

	public int BreakRecoveryTime;		//함선 균열 회복 시간
	public int WarpBreakRecovery;		//워프 완료후 함선의 균열 회복 시간

	/// <summary>
	/// Both prices are nonzero only through the lounge-product constructor; the other two
	/// constructors leave them at 0.
	/// </summary>
	public int GoldPrice;				//스페이스스테이션 업체에서 만드는 함선의 가격
	public int ParticlePrice;			//스페이스스테이션 업체에서 만드는 함선의 파티클 가격

	/// <summary>
	/// Reads every stat straight from the given ship node; int.Parse or float.Parse throws if a
	/// numeric element is missing or not a number, and a missing element makes the indexer return
	/// null so .InnerText throws.
	/// </summary>
	public ShipInfomation(XmlNode xn)
	{
		//함선의 상세정보를 채우는 생성자
		//초기화
		ProductDescription = new string[3];
		// As a struct constructor, every field must be assigned before it returns, so the lists,
		// array and strings get values before any parsing.
		ShipSkill = new List<ShipSkillInfo>();
		ShipResearch = new List<ResearchInfo>();
		ShipEquip = new ShipItemStatus[5];
		ShipInjury = false;
		ShipIndex = xn["Index"].InnerText;
		ShipName = xn["Namekor"].InnerText;
		ShipDescription = xn["Description"].InnerText;
		ProductDescription[0] = xn["ProductText01"].InnerText;
		ProductDescription[1] = xn["ProductText02"].InnerText;
		ProductDescription[2] = xn["ProductText03"].InnerText;
		//문자열 초기화, 널을 회피
		ShipName_Eng = ShipDescription_Eng = "0";
		ShipName_Dch = ShipDescription_Dch = "0";
		ShipName_Rus = ShipDescription_Rus = "0";
		ShipName_Ukr = ShipDescription_Ukr = "0";
		// ShipClass is never read from XML; every constructor sets this fixed text.
		ShipClass = "class";
		//숫자값 초기화, 디폴트 0
		EngineStatus = GeneratorStatus = CrackStatus = GoldPrice = ParticlePrice = 0;
		// int.Parse and float.Parse throw on a missing or non-numeric element. Decimals are read
		// with the invariant culture, so "0.5" reads the same in a comma-decimal locale.
		BreakRecoveryTime = int.Parse(xn["BreakRecoveryTime"].InnerText);							//쉽 고장 회복 시간 불러오기
		WarpBreakRecovery = int.Parse(xn["WarpBreakRecovery"].InnerText);							//쉽 워프 완료후 균열 회복 시간 불러오기
		EngineMaxStatus = int.Parse(xn["MaxBreakResistType01"].InnerText);			//쉽 엔진 상태 불러오기
		GeneratorMaxStatus = int.Parse(xn["MaxBreakResistType02"].InnerText);		//쉽 제너레이터 상태 불러오기
		CrackMaxStatus = int.Parse(xn["MaxBreakResistType03"].InnerText);				//쉽 균열 상태 불러오기

		ShipBreakResist = float.Parse(xn["BreakResist"].InnerText, CultureInfo.InvariantCulture);							//쉽 고장 회피율 불러오기
		// Max and current health start equal; infinity mode below raises both by the same amount.
		ShipMaxHealth = ShipCurrentHealth = int.Parse(xn["HP"].InnerText);														//쉽 체력 2개 생성 불러오기
		// Health recovery is not in the ship row, so it is fixed at zero.
		ShipHealthRecovery = 0f;																//쉽 체력 회복 정해주기

		ShipEnergy = int.Parse(xn["Power"].InnerText);						//쉽 파워 수치 불러오기
		ShipEnergyRecovery = int.Parse(xn["PowerRecovery"].InnerText);		//쉽 파워 회복 불러오기
		ShipDestroyEnergyResist = float.Parse(xn["DestroyPowerResist"].InnerText, CultureInfo.InvariantCulture);			//쉽 파워 소모 방지율 불러오기

		ShipSpeed = int.Parse(xn["MoveSpeed"].InnerText);							//쉽 스피드 불러오기
		ShipAccel = float.Parse(xn["MoveSpeedAccel"].InnerText, CultureInfo.InvariantCulture);					//쉽 속도 가함 불러오기
		ShipRotateAngle = int.Parse(xn["VesselRotateAngle"].InnerText);						//쉽 선회 각도 불러오기
		ShipRotateAccel = float.Parse(xn["RotateAccel"].InnerText, CultureInfo.InvariantCulture);						//쉽 선회 속도 가감 불러오기
		ShipMaxRotateAccel = float.Parse(xn["RotateAngle"].InnerText, CultureInfo.InvariantCulture);

		//연구 정보 불러오기
		TextAsset xd = Resources.Load("XML/Bridge/Bridge_User_Research") as TextAsset;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(xd.text);
		// GetElementsByTagName returns every Research element at any depth, in document order.
		XmlNodeList Research = xmlDoc.GetElementsByTagName("Research");

		//*언어  텍스트 붙이기*--------------
		TextAsset MAN = Resources.Load("XML/Text/Resource_String_Ship_Status") as TextAsset;
		// A new XmlDocument holds the text table, so the research node list taken above keeps the
		// research rows.
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(MAN.text);
		// Each child of the text document's last top-level node is one text row whose inner XML is
		// the key and whose Kor/Eng/Dch/Rus/Ukr attributes hold translations.
		XmlNodeList LangResList = xmlDoc.LastChild.ChildNodes;

		// Counts matched keys so the scan can stop once both name and description are found.
		int intLang = 0;
		for (int i = 0; i < LangResList.Count; i++)
		{
			// ShipName still holds the key read from Namekor at this point; on a match it is
			// replaced by the Kor attribute text.
			if (ShipName == LangResList[i].InnerXml) //선박 이름
			{
				ShipName = LangResList[i].Attributes["Kor"].InnerText;
				ShipName_Eng = LangResList[i].Attributes["Eng"].InnerText;
				ShipName_Dch = LangResList[i].Attributes["Dch"].InnerText;
				ShipName_Rus = LangResList[i].Attributes["Rus"].InnerText;
				ShipName_Ukr = LangResList[i].Attributes["Ukr"].InnerText;
				intLang++;
			}
			if (ShipDescription == LangResList[i].InnerXml) //간단 설명글
			{
				ShipDescription = LangResList[i].Attributes["Kor"].InnerText;
				ShipDescription_Eng = LangResList[i].Attributes["Eng"].InnerText;
				ShipDescription_Dch = LangResList[i].Attributes["Dch"].InnerText;
				ShipDescription_Rus = LangResList[i].Attributes["Rus"].InnerText;
				ShipDescription_Ukr = LangResList[i].Attributes["Ukr"].InnerText;
				intLang++;
			}
			// Stops after two matches; if a key matches nothing, the loop runs to the end and that
			// key stays as the raw text, with its other languages left at "0".
			if (intLang >= 2) break;
		}
		//-----------------------------

		foreach (XmlNode xnXnResearch in Research)
		{
			// Keeps research rows whose characters at positions 1 and 2 are "02"; ResearchIndex
			// must have at least five characters or Substring throws.
			if (xnXnResearch["ResearchIndex"].InnerText.Substring(1, 2) == "02")
			{
				// Example: research index "r0215x" gives "15" at positions 3 and 4 and matches a
				// ship index such as "abc15"; the ship index also needs at least five characters.
				if (xnXnResearch["ResearchIndex"].InnerText.Substring(3, 2) == xn["Index"].InnerText.Substring(3, 2))
				{
					// ResearchInfo receives the text rows so it can localize its own strings.
					ShipResearch.Add(new ResearchInfo(xnXnResearch, LangResList));
				}
			}
		}

		//함선 기본 스킬 셋팅
		for (int i = 0; i < 6; i++)
		{
			ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill0" + (i + 1)].InnerText, LangResList));
		}

		// Infinity-mode upgrades are added on top of the base stats parsed above, so they apply
		// once per constructed ship.
		if (XmlSaveLoad.InfinityModeCheck)
		{
			ShipMaxHealth += XmlSaveLoad.Status_Data.UpgradeShipHealth;
			ShipCurrentHealth += XmlSaveLoad.Status_Data.UpgradeShipHealth;
			ShipEnergyRecovery += XmlSaveLoad.Status_Data.UpgradeShipEnergyRecovery;
			for (int i = 0; i < ShipSkill.Count; i++)
			{
				// The skill is copied into temp, changed, and stored back at index i below; the
				// changes reach the list only through that write-back.
				ShipSkillInfo temp = ShipSkill[i];
				// Null, empty and "0" weapon indexes are skipped, so only a real index is indexed
				// at position 4.
				if(!(ShipSkill[i].SkillWeaponIndex == null))
				{
					if(!(ShipSkill[i].SkillWeaponIndex == string.Empty))
					{
						if(!(ShipSkill[i].SkillWeaponIndex == "0"))
						{
							// The fifth character of the weapon index picks the upgrade type; for
							// example "abcd3xyz" gives "3", and an index shorter than five
							// characters throws.
							var processedEditionTypeChar = ShipSkill[i].SkillWeaponIndex[4];
							var processedEditionType = processedEditionTypeChar.ToString();
							// Any character other than '1', '2' or '3' leaves the skill's damage
							// unchanged.
							switch (processedEditionType)
							{
							case "1":
								temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
								temp.SkillWeaponInfo.Weapon_Damage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
								break;
							case "2":
								temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
								temp.SkillWeaponInfo.Weapon_Damage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
								break;
							// Type "3" raises WeaponDamage by the missile upgrade and
							// Weapon_Damage by the cannon upgrade.
							case "3":
								temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipMissileDamage;
								temp.SkillWeaponInfo.Weapon_Damage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
								break;
							}
						}
					}
				}

				// Skills whose object index is one of these seven values also get the drone
				// upgrades, whether or not the weapon branch above already applied.
				if (ShipSkill[i].SkillObjectIndex == "1001" ||
					ShipSkill[i].SkillObjectIndex == "1002" ||
					ShipSkill[i].SkillObjectIndex == "1003" ||
					ShipSkill[i].SkillObjectIndex == "1004" ||
					ShipSkill[i].SkillObjectIndex == "1005" ||
					ShipSkill[i].SkillObjectIndex == "2006" ||
					ShipSkill[i].SkillObjectIndex == "1201")
				{
					temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipDroneDamage;
					// The object's UseDamage grows by the cannon upgrade and its lifetime by the
					// drone-time upgrade.
					temp.SkillObjInfo.UseDamage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
					temp.SkillObjInfo.LifeTime += XmlSaveLoad.Status_Data.UpgradeShipDroneTime;
				}
				// Stores the changed copy back into the list at the same index.
				ShipSkill[i] = temp;
			}
		}
	}

	/// <summary>
	/// Looks up the vessel status row whose Index text equals the argument and fills the ship from
	/// it; if no row matches, all fields keep the defaults set first and both lists stay empty.
	/// </summary>
	public ShipInfomation(string Index)
	{
		//ShipInfomation(Index)의 필드 초기화
		ProductDescription = new string[3];
		ShipSkill = new List<ShipSkillInfo>();
		ShipResearch = new List<ResearchInfo>();
		ShipEquip = new ShipItemStatus[5];
		ShipInjury = false;
		//문자열 초기화, 널을 회피
		ProductDescription[0] = ProductDescription[1] = ProductDescription[2] = 
		ShipDescription_Dch = ShipDescription_Rus = ShipDescription_Ukr =
		ShipName_Dch = ShipName_Rus = ShipName_Ukr = 
		ShipName_Eng = ShipDescription_Eng =
		ShipName = ShipDescription = ShipIndex
		= "0";
		//숫자값 초기화, 디폴트 0
		ParticlePrice = GoldPrice = ShipRotateAngle = ShipSpeed = ShipEnergyRecovery = ShipEnergy = ShipCurrentHealth = ShipMaxHealth = WarpBreakRecovery = BreakRecoveryTime = CrackMaxStatus = GeneratorMaxStatus = EngineMaxStatus 
        = CrackStatus = GeneratorStatus = EngineStatus = 0;
		//int가 아닌 숫자값 초기화
		ShipAccel = ShipMaxRotateAccel = ShipRotateAccel = ShipDestroyEnergyResist = ShipHealthRecovery = ShipBreakResist = 0f;
		ShipClass = "class";

        // Loads the user vessel status table; a null asset makes xd.text throw.
        TextAsset xd = Resources.Load("XML/Ship/Inship_User_Vessel_Status") as TextAsset;
		XmlDocument xmlDoc = new XmlDocument();

		xmlDoc.LoadXml(xd.text);
		XmlNodeList NodeList = xmlDoc.GetElementsByTagName("UserVesselStatus");

		// Every UserVesselStatus row is visited and rows with another index are skipped by the
		// continue below.
		foreach (XmlNode xn in NodeList)
		{
			//계속하려면 index가 Index 인자와 같아야 한다
			if (xn["Index"].InnerText != Index) continue;

			ShipIndex = xn["Index"].InnerText;
			ShipName = xn["Namekor"].InnerText;
			ShipDescription = xn["Description"].InnerText;
			ProductDescription[0] = xn["ProductText01"].InnerText;
			ProductDescription[1] = xn["ProductText02"].InnerText;
			ProductDescription[2] = xn["ProductText03"].InnerText;

			EngineMaxStatus = int.Parse(xn["MaxBreakResistType01"].InnerText);
			GeneratorMaxStatus = int.Parse(xn["MaxBreakResistType02"].InnerText);
			CrackMaxStatus = int.Parse(xn["MaxBreakResistType03"].InnerText);

			BreakRecoveryTime = int.Parse(xn["BreakRecoveryTime"].InnerText);
			WarpBreakRecovery = int.Parse(xn["WarpBreakRecovery"].InnerText);
			ShipBreakResist = float.Parse(xn["BreakResist"].InnerText, CultureInfo.InvariantCulture);

			// Parsed once into thp, then given to both current and max health.
			int thp = int.Parse(xn["HP"].InnerText);
			ShipCurrentHealth = ShipMaxHealth = thp;

			ShipEnergy = int.Parse(xn["Power"].InnerText);
			ShipEnergyRecovery = int.Parse(xn["PowerRecovery"].InnerText);
			ShipDestroyEnergyResist = float.Parse(xn["DestroyPowerResist"].InnerText, CultureInfo.InvariantCulture);

			ShipSpeed = int.Parse(xn["MoveSpeed"].InnerText);
			ShipAccel = float.Parse(xn["MoveSpeedAccel"].InnerText, CultureInfo.InvariantCulture);
			ShipRotateAngle = int.Parse(xn["VesselRotateAngle"].InnerText);
			ShipRotateAccel = float.Parse(xn["RotateAccel"].InnerText, CultureInfo.InvariantCulture);

			ShipMaxRotateAccel = float.Parse(xn["RotateAngle"].InnerText, CultureInfo.InvariantCulture);

			// The research table is loaded into a separate XmlDocument so its node list is
			// independent of xmlDoc.
			TextAsset xddd = Resources.Load("XML/Bridge/Bridge_User_Research") as TextAsset;
			XmlDocument xmlDocDDD = new XmlDocument();

			xmlDocDDD.LoadXml(xddd.text);
			XmlNodeList XmlDDDNodeList = xmlDocDDD.GetElementsByTagName("Research");

			//*언어 텍스트 붙이기*--------------
			TextAsset MAN = Resources.Load("XML/Text/Resource_String_Ship_Status") as TextAsset;
			xmlDoc.LoadXml(MAN.text);
			// Text rows come from the last top-level node of the loaded ship text table, as in the
			// node constructor.
			XmlNodeList LangResList = xmlDoc.LastChild.ChildNodes;

			int intLang = 0;
			for (int i = 0; i < LangResList.Count; i++)
			{
				if (ShipName == LangResList[i].InnerXml) //선박 이름
				{
					ShipName = LangResList[i].Attributes["Kor"].InnerText;
					ShipName_Eng = LangResList[i].Attributes["Eng"].InnerText;
					ShipName_Dch = LangResList[i].Attributes["Dch"].InnerText;
					ShipName_Rus = LangResList[i].Attributes["Rus"].InnerText;
					ShipName_Ukr = LangResList[i].Attributes["Ukr"].InnerText;
					intLang++;
				}
				if (ShipDescription == LangResList[i].InnerXml) //간단 설명글
				{
					ShipDescription = LangResList[i].Attributes["Kor"].InnerText;
					ShipDescription_Eng = LangResList[i].Attributes["Eng"].InnerText;
					ShipDescription_Dch = LangResList[i].Attributes["Dch"].InnerText;
					ShipDescription_Rus = LangResList[i].Attributes["Rus"].InnerText;
					ShipDescription_Ukr = LangResList[i].Attributes["Ukr"].InnerText;
					intLang++;
				}
				// Stops once both the name and the description have been found.
				if (intLang >= 2) break;
			}
			//-----------------------------

			foreach (XmlNode xxnn1 in XmlDDDNodeList)
			{
				// Same research filter as the node constructor: "02" at positions 1 and 2 and a
				// match of positions 3 and 4 with the ship index.
				if (xxnn1["ResearchIndex"].InnerText.Substring(1, 2) == "02" &&
				xxnn1["ResearchIndex"].InnerText.Substring(3, 2) == xn["Index"].InnerText.Substring(3, 2))
				{
					ShipResearch.Add(new ResearchInfo(xxnn1,LangResList));
				}
			}

            // The six default skills are added in fixed order from DefaultSkill01 to
            // DefaultSkill06.
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill01"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill02"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill03"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill04"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill05"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill06"].InnerText, LangResList));

			#region MOBILE
			// Adds the saved health and energy-recovery upgrades, then the per-skill weapon and
			// drone upgrades.
			if (XmlSaveLoad.InfinityModeCheck)
			{
				ShipMaxHealth += XmlSaveLoad.Status_Data.UpgradeShipHealth;
				ShipCurrentHealth += XmlSaveLoad.Status_Data.UpgradeShipHealth;
				ShipEnergyRecovery += XmlSaveLoad.Status_Data.UpgradeShipEnergyRecovery;
				for (int i = 0; i < ShipSkill.Count; i++)
				{
                    // Copy of the skill that is changed and written back at index i.
                    ShipSkillInfo temp = ShipSkill[i];

                    //시즌 2 볼륨업 옵션(무기 데미지 업, 드론 데미지 업)
					if(!(ShipSkill[i].SkillWeaponIndex == null))
                    {
                        if (!(ShipSkill[i].SkillWeaponIndex == string.Empty))
                        {
                            if (!(ShipSkill[i].SkillWeaponIndex == "0"))
                            {
								var processedEditionTypeIndex = ShipSkill[i].SkillWeaponIndex[4];
                                var processedEditionType = processedEditionTypeIndex.ToString();
                                // Only '1' and '3' are handled in this constructor; any other
                                // fifth character, including '2', leaves weapon damage unchanged.
                                switch (processedEditionType)
                                {
                                    case "1":
                                        temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
                                        temp.SkillWeaponInfo.Weapon_Damage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
                                        break;
                                    case "3":
                                        temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipMissileDamage;
                                        temp.SkillWeaponInfo.Weapon_Damage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
                                        break;
                                }
                            }
                        }
                    }

                    // Object indexes in this set receive drone damage, cannon-based use damage and
                    // extra lifetime.
                    if (ShipSkill[i].SkillObjectIndex == "1001" ||
                        ShipSkill[i].SkillObjectIndex == "1002" ||
                        ShipSkill[i].SkillObjectIndex == "1003" ||
                        ShipSkill[i].SkillObjectIndex == "1004" ||
                        ShipSkill[i].SkillObjectIndex == "1005" ||
                        ShipSkill[i].SkillObjectIndex == "2006" ||
                        ShipSkill[i].SkillObjectIndex == "1201")
                    {
                        temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipDroneDamage;
                        temp.SkillObjInfo.UseDamage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
                        temp.SkillObjInfo.LifeTime += XmlSaveLoad.Status_Data.UpgradeShipDroneTime;
                    }
                    // Puts the upgraded copy back into the list.
                    ShipSkill[i] = temp;
				}
			}
			#endregion
		}
	}

	//생산라운지 관련 생성자
	public ShipInfomation(SpaceStationLoungeProduct Temp)
	{
        //ShipInfomation(Temp)의 필드 초기화
        ProductDescription = new string[3];
        // The defaults below are what remains if no vessel row has the product's index.
        ShipSkill = new List<ShipSkillInfo>();
        ShipResearch = new List<ResearchInfo>();
        ShipEquip = new ShipItemStatus[5];
        ShipInjury = false;
        //문자열 초기화, 널을 회피
        ProductDescription[0] = ProductDescription[1] = ProductDescription[2] =
        ShipDescription_Dch = ShipDescription_Rus = ShipDescription_Ukr =
        ShipName_Dch = ShipName_Rus = ShipName_Ukr =
        ShipName_Eng = ShipDescription_Eng =
        ShipName = ShipDescription = ShipIndex
            = "0";
        //숫자값 초기화, 디폴트 0
        ParticlePrice = GoldPrice = ShipRotateAngle = ShipSpeed = ShipEnergyRecovery = ShipEnergy = ShipCurrentHealth = ShipMaxHealth = WarpBreakRecovery = BreakRecoveryTime = CrackMaxStatus = GeneratorMaxStatus = EngineMaxStatus
        = CrackStatus = GeneratorStatus = EngineStatus = 0;
        //int가 아닌 숫자값 초기화
        ShipAccel = ShipMaxRotateAccel = ShipRotateAccel = ShipDestroyEnergyResist = ShipHealthRecovery = ShipBreakResist = 0f;
        ShipClass = "class";

        // The ship row comes from the vessel status table, selected by the product's ProductIndex.
        TextAsset xd = Resources.Load("XML/Ship/Inship_User_Vessel_Status") as TextAsset;
		XmlDocument xmlDoc = new XmlDocument();

		xmlDoc.LoadXml(xd.text);
		XmlNodeList NodeList = xmlDoc.GetElementsByTagName("UserVesselStatus");

		// Rows whose Index differs from Temp.ProductIndex are skipped.
		foreach (XmlNode xn in NodeList)
		{
			//계속하려면 index가 제품 인덱스와 같아야 한다
			if (xn["Index"].InnerText != Temp.ProductIndex) continue;

			ShipIndex = xn["Index"].InnerText;
			ShipName = xn["Namekor"].InnerText;
			ShipDescription = xn["Description"].InnerText;
			ProductDescription[0] = xn["ProductText01"].InnerText;
			ProductDescription[1] = xn["ProductText02"].InnerText;
			ProductDescription[2] = xn["ProductText03"].InnerText;

			EngineMaxStatus = int.Parse(xn["MaxBreakResistType01"].InnerText);
			GeneratorMaxStatus = int.Parse(xn["MaxBreakResistType02"].InnerText);
			CrackMaxStatus = int.Parse(xn["MaxBreakResistType03"].InnerText);

			BreakRecoveryTime = int.Parse(xn["BreakRecoveryTime"].InnerText);
			WarpBreakRecovery = int.Parse(xn["WarpBreakRecovery"].InnerText);
			ShipBreakResist = float.Parse(xn["BreakResist"].InnerText, CultureInfo.InvariantCulture);

			// Base HP plus HP times the product's increase rate, rounded: HP 1000 with
			// ResultIncreaseHp 0.2 gives 1000 + 200 = 1200. Mathf.RoundToInt rounds a .5 result to
			// the even integer, so 2.5 becomes 2.
			int thp = int.Parse(xn["HP"].InnerText) + Mathf.RoundToInt(int.Parse(xn["HP"].InnerText) * Temp.ResultIncreaseHp);
			ShipCurrentHealth = ShipMaxHealth = thp;

			// Power is scaled the same way: Power 300 with ResultIncreasePower 0.1 gives 300 + 30
			// = 330.
			ShipEnergy = int.Parse(xn["Power"].InnerText) + Mathf.RoundToInt(int.Parse(xn["Power"].InnerText) * Temp.ResultIncreasePower);

			// Each increase rate times GoldPriceFactor is rounded separately and added to the
			// default: 500 + RoundToInt(0.2 × 1000) + RoundToInt(0.1 × 1000) = 800.
			GoldPrice = Temp.DefaultGoldPrice + Mathf.RoundToInt(Temp.ResultIncreaseHp * Temp.GoldPriceFactor) + Mathf.RoundToInt(Temp.ResultIncreasePower * Temp.GoldPriceFactor);
			// Particle price follows the same formula with the particle default and factor.
			ParticlePrice = Temp.DefaultParticlePrice + Mathf.RoundToInt(Temp.ResultIncreaseHp * Temp.ParticlePriceFactor) + Mathf.RoundToInt(Temp.ResultIncreasePower * Temp.ParticlePriceFactor);

			// Power recovery and the remaining stats are taken from the row unscaled.
			ShipEnergyRecovery = int.Parse(xn["PowerRecovery"].InnerText);
			ShipDestroyEnergyResist = float.Parse(xn["DestroyPowerResist"].InnerText, CultureInfo.InvariantCulture);

			ShipSpeed = int.Parse(xn["MoveSpeed"].InnerText);
			ShipAccel = float.Parse(xn["MoveSpeedAccel"].InnerText, CultureInfo.InvariantCulture);
			ShipRotateAngle = int.Parse(xn["VesselRotateAngle"].InnerText);
			ShipRotateAccel = float.Parse(xn["RotateAccel"].InnerText, CultureInfo.InvariantCulture);

			ShipMaxRotateAccel = float.Parse(xn["RotateAngle"].InnerText, CultureInfo.InvariantCulture);

			// The research table gets its own XmlDocument, separate from xmlDoc.
			TextAsset xddd = Resources.Load("XML/Bridge/Bridge_User_Research") as TextAsset;
			XmlDocument xmlDocDDD = new XmlDocument();

			xmlDocDDD.LoadXml(xddd.text);
			XmlNodeList XmlDDDNodeList = xmlDocDDD.GetElementsByTagName("Research");

			//*언어 텍스트 붙이기*--------------
			TextAsset MAN = Resources.Load("XML/Text/Resource_String_Ship_Status") as TextAsset;
			xmlDoc.LoadXml(MAN.text);
			XmlNodeList LangResList = xmlDoc.LastChild.ChildNodes;

			int intLang = 0;
			for (int i = 0; i < LangResList.Count; i++)
			{
				if (ShipName == LangResList[i].InnerXml) //선박 이름
				{
					ShipName = LangResList[i].Attributes["Kor"].InnerText;
					ShipName_Eng = LangResList[i].Attributes["Eng"].InnerText;
					ShipName_Dch = LangResList[i].Attributes["Dch"].InnerText;
					ShipName_Rus = LangResList[i].Attributes["Rus"].InnerText;
					ShipName_Ukr = LangResList[i].Attributes["Ukr"].InnerText;
					intLang++;
				}
				if (ShipDescription == LangResList[i].InnerXml) //간단 설명글
				{
					ShipDescription = LangResList[i].Attributes["Kor"].InnerText;
					ShipDescription_Eng = LangResList[i].Attributes["Eng"].InnerText;
					ShipDescription_Dch = LangResList[i].Attributes["Dch"].InnerText;
					ShipDescription_Rus = LangResList[i].Attributes["Rus"].InnerText;
					ShipDescription_Ukr = LangResList[i].Attributes["Ukr"].InnerText;
					intLang++;
				}
				if (intLang >= 2) break;
			}
			//-----------------------------

			foreach (XmlNode xxnn1 in XmlDDDNodeList)
			{
				if (xxnn1["ResearchIndex"].InnerText.Substring(1, 2) == "02" &&
				xxnn1["ResearchIndex"].InnerText.Substring(3, 2) == xn["Index"].InnerText.Substring(3, 2))
				{
					ShipResearch.Add(new ResearchInfo(xxnn1,LangResList));
				}
			}

            // Six default skills, in fixed order, localized with the same text rows.
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill01"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill02"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill03"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill04"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill05"].InnerText, LangResList));
            ShipSkill.Add(new ShipSkillInfo(xn["DefaultSkill06"].InnerText, LangResList));

			#region MOBILE
			// Infinity-mode upgrades are added after the product scaling, so the upgrade amount
			// itself is not multiplied by the increase rates.
			if (XmlSaveLoad.InfinityModeCheck)
			{
				ShipMaxHealth += XmlSaveLoad.Status_Data.UpgradeShipHealth;
				ShipCurrentHealth += XmlSaveLoad.Status_Data.UpgradeShipHealth;
				ShipEnergyRecovery += XmlSaveLoad.Status_Data.UpgradeShipEnergyRecovery;
				for (int i = 0; i < ShipSkill.Count; i++)
				{
					ShipSkillInfo temp = ShipSkill[i];

                    if(!(ShipSkill[i].SkillWeaponIndex == null))
                    {
                        if (!(ShipSkill[i].SkillWeaponIndex == string.Empty))
                        {
                            if (!(ShipSkill[i].SkillWeaponIndex == "0"))
                            {
								var processedEditionTypeIndex = ShipSkill[i].SkillWeaponIndex[4];
                                var processedEditionType = processedEditionTypeIndex.ToString();

                                // As in the index constructor, only weapon types '1' and '3'
                                // change damage here.
                                switch (processedEditionType)
                                {
                                    case "1":
                                        temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
                                        temp.SkillWeaponInfo.Weapon_Damage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
                                        break;
                                    case "3":
                                        temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipMissileDamage;
                                        temp.SkillWeaponInfo.Weapon_Damage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
                                        break;
                                }
                            }
                        }
                    }

                    if (ShipSkill[i].SkillObjectIndex == "1001" ||
                        ShipSkill[i].SkillObjectIndex == "1002" ||
                        ShipSkill[i].SkillObjectIndex == "1003" ||
                        ShipSkill[i].SkillObjectIndex == "1004" ||
                        ShipSkill[i].SkillObjectIndex == "1005" ||
                        ShipSkill[i].SkillObjectIndex == "2006" ||
                        ShipSkill[i].SkillObjectIndex == "1201")
                    {
                        temp.WeaponDamage += XmlSaveLoad.Status_Data.UpgradeShipDroneDamage;
                        temp.SkillObjInfo.UseDamage += XmlSaveLoad.Status_Data.UpgradeShipCannonDamage;
                        temp.SkillObjInfo.LifeTime += XmlSaveLoad.Status_Data.UpgradeShipDroneTime;
                    }
                    // Writes the changed skill copy back at index i.
                    ShipSkill[i] = temp;
				}
			}
			#endregion
		}
	}

}
