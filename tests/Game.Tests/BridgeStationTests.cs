/*
 * Drives the Bridge's space station, the sorties into battle and the endless-mode setup through
 * Play sessions. The helpers start a new game from the main menu, can edit the written save file,
 * restart into 04_Bridge with a seed and script the warp to the first route event. The tests then
 * click through the lounge, service centre, store, sortie choice and endless screens, and check
 * the labels, the active flags and the static XmlSaveLoad data. One test builds a SpaceStation
 * straight from its XML table under a decimal-comma culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

// On the Bridge: the space station, the sortie to battle, the endless-mode setup.
public class BridgeStationTests
{
	/// <summary>
	/// Each path starts with an opening quote but has no closing one; Click, or the "\"" added
	/// after a label path, closes it.
	/// </summary>
	const string Lounge = "\"UI Root/Root UI 11 LoungeUI";
	const string Service = "\"UI Root/Root UI 12 ServiceCenterUI";
	const string Store = "\"UI Root/Root UI 13 StoreUI";
	const string Event = "\"UI Root/Root UI 03 EventDialogueUI";
	const string Research = "\"UI Root/Root UI 80 InfinityResearchUI";
	const string Units = "\"UI Root/Root UI 80 InfinityUnitSelectUI";
	const string Ships = "\"UI Root/Root UI 80 InfinityShipSelectUI";

	/// <summary>
	/// Adds the opening quote only when the button text lacks one, so the constants above and plain
	/// "UI Root/..." paths both work.
	/// </summary>
	static string Click(string function, string button) { return "click \"UI Root\" " + function + " " + (button[0] == '"' ? "" : "\"") + button + "\""; }
	static string Get(string member) { return "get XmlSaveLoad XmlSaveLoad " + member; }
	static string Active(string path) { return "get \"UI Root/" + path + "\" Transform gameObject.activeSelf"; }
	static GameSaveData Save { get { return XmlSaveLoad.Game_Data; } }

	// A new story game (Easy) on the Bridge; with fifthWarp its first route starts at the station.
	static Play NewGame(int seed, bool fifthWarp)
	{
		Play game = new Play("01_Main");
		// Makes an Easy story game and then quits; the save file it leaves is what gets edited and
		// reloaded.
		game.Run(Click("GameStart", "UI Root/Bottom/ModeTray/NormalTray/NewGame"), Click("DifficultSetting", "UI Root/ConfirmPanel/Confirm"),
			Click("NewGameData", "UI Root/DifficultPanel/Easy"), "quit");
		string save = Path.Combine(game.SaveDir, "GameSaveData.xml");
		// Changes only an exact CurrentWarpCount of 0 into 4; any other count is left alone.
		if (fifthWarp) File.WriteAllText(save, File.ReadAllText(save).Replace("<CurrentWarpCount>0<", "<CurrentWarpCount>4<"));
		// The Bridge restarts from the edited save with the given seed.
		game.Restart("04_Bridge", seed);
		return game;
	}

	// Warps to the first route event, tapping through its warp lines.
	static string[] Warp()
	{
		string line = Click("DialogueClick", "UI Root/Root UI 02 WarpDialogueUI/DialogueClick");
		// Picks the first route event and warps, then taps the warp dialogue three times with
		// waits between, and waits long enough to arrive.
		return new[] { Click("SelectEventUI", "UI Root/Root UI 01 WarpListUI/Scroll View/01_WarpEvent"), Click("WarpClick", "UI Root/Root UI 01 WarpListUI/Scroll View/WarpButton"),
			"wait 8", line, "wait 2", line, "wait 2", line, "wait 2", "wait 12" };
	}

	// Docked at the level-1 station (seed 3 stocks a ship, then a unit, in the lounge).
	static Play Docked()
	{
		// Seed 3 with the warp count raised to 4 puts the first route at the station.
		Play game = NewGame(3, true);
		game.Run(Warp());
		Assert.True(Save.StationCheck);
		return game;
	}

	[Fact]
	public void TheLoungeHiresAUnitAndAShipForTheirPriceAndAShortageShowsTheEmptyWindow()
	{
		using (Play game = Docked())
		{
			// The stock is drawn for level 1 within the station's bounds, and saved.
			Assert.Equal(new[] { "10102", "2000106" }, Save.SpaceLoungeProduct.Select(p => p.ProductIndex));
			// Every item offered has an index that starts with '1', the station level.
			Assert.All(Save.SpaceUnitItemProductList.Concat(Save.SpaceShipItemProductList), p => Assert.Equal('1', p.Index[0]));
			Assert.InRange(Save.SpaceShipItemProductList.Count, 2, 3);
			string[] hire = { Click("SpaceStationLoungeSlotClick", Lounge + "/Scroll View/1"), Click("SpaceStationLoungeButtonClick", Lounge + "/StatFrame/HireButton") };
			// Slot 1 is Juno at 300 gold. With too little money the hire opens the ResourceEmpty
			// window, and the unit count stays at 3.
			Assert.Equal("Juno\n300\nTrue", game.Run("click \"UI Root\" LoungeSetting", hire[0], "label " + Lounge + "/StatFrame/NameFrame/DisLabel\"",
				"label " + Lounge + "/StatFrame/GoldFrame/DLabel\"", hire[1], Active("Root UI 99 ResourceEmpty")));
			Assert.Equal(3, Save.UnitInfo.Count);
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.Gold 1000", "set XmlSaveLoad XmlSaveLoad Game_Data.Particles 300", hire[0], hire[1]);
			Assert.Equal("2000106", Save.UnitInfo[3].UnitIndex);
			// The unit costs 1000 - 700 = 300 gold and 300 - 250 = 50 particles.
			Assert.Equal(new[] { 700, 250 }, new[] { Save.Gold, Save.Particles });
			game.Run(Click("SpaceStationLoungeSlotClick", Lounge + "/Scroll View/0"), hire[1]);
			Assert.Equal("10102", Save.ShipInfo[2].ShipIndex);
			// The ship costs 700 - 100 = 600 gold and 250 - 150 = 100 particles.
			Assert.Equal(new[] { 100, 150 }, new[] { Save.Gold, Save.Particles });
			// A hired ship's slot is hidden from the lounge list.
			Assert.Equal("False", game.Run(Active("Root UI 11 LoungeUI/Scroll View/0")));
		}
	}

	[Fact]
	public void TheServiceCentreHealsInTenPercentStepsOrFullyForTheBaseFeePlusTheHealedHull()
	{
		using (Play game = Docked())
		{
			ShipInfomation ship = Save.ShipInfo[0];
			// 1050 of 1500, so 450 of the hull is missing.
			ship.ShipCurrentHealth = 1050;
			Save.ShipInfo[0] = ship;
			string plus = Click("ServicePercentClick", Service + "/Plus"), perfect = Click("SpaceStationServiceButtonClick", Service + "/PerfectButton");
			game.Run("click \"UI Root\" ServiceCenterSetting", Click("SpaceStationServiceSlotClick", Service + "/Scroll View/S0"));
			// Full repair costs 40 + 450 * 0.5 = 265 gold and 10 + 45 particles: more than in hand, so the button is grey and refuses.
			Assert.Equal("1050", game.Run(perfect, Get("Game_Data.ShipInfo[0].ShipCurrentHealth")));
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.Gold 1000", "set XmlSaveLoad XmlSaveLoad Game_Data.Particles 300");
			// Steps of 150 stop at the missing 450; one step back leaves 300.
			Assert.Equal("1500 / 1500\n1350 / 1500\n150", game.Run(plus, plus, plus, plus, "label " + Service + "/Health/HealthLabel\"",
				Click("ServicePercentClick", Service + "/Minus"), "label " + Service + "/Health/HealthLabel\"", "label " + Service + "/GoldFrame/DisLabel\""));
			game.Run(Click("SpaceStationServiceButtonClick", Service + "/Button"));
			// The label showed 150 for 300 healed at 0.5; the charge adds the 40 base, so 190
			// gold. Particles are 10 + 300 x 0.1 = 40, and RecoveryGold records the 190 gold paid.
			Assert.Equal(new[] { 1350, 1000 - 190, 300 - 40, 190 }, new[] { Save.ShipInfo[0].ShipCurrentHealth, Save.Gold, Save.Particles, Save.RecoveryGold });
			game.Run(Click("SpaceStationServiceSlotClick", Service + "/Scroll View/S0"), perfect);
			// The last 150 of hull costs 40 + 150 x 0.5 = 115 gold.
			Assert.Equal(new[] { 1500, 810 - 115 }, new[] { Save.ShipInfo[0].ShipCurrentHealth, Save.Gold });
			// A fully healed ship leaves the service list.
			Assert.Equal("False", game.Run(Active("Root UI 12 ServiceCenterUI/Scroll View/S0")));
		}
	}

	[Fact]
	public void TheStationsServicePriceFactorsReadAlikeUnderADecimalCommaCulture()
	{
		XmlDocument table = new XmlDocument();
		table.LoadXml((UnityEngine.Resources.Load("XML/Bridge/Bridge_SpaceStation") as UnityEngine.TextAsset).text);
		CultureInfo before = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// The comma culture is set for the whole thread; the finally block puts the old one back
		// so other tests are not affected.
		CultureInfo.CurrentCulture = comma;
		try
		{
			SpaceStation station = new SpaceStation(table.GetElementsByTagName("SpaceStation")[0]);
			// The factors read the same as under the invariant culture, so the table's decimal
			// points are not parsed with the current culture.
			Assert.Equal(new[] { 0.5f, 0.1f, 0.4f, 0.1f }, new[] { station.DefaultShipServiceGoldFactor, station.DefaultShipServiceParticleFactor,
				station.DefaultUnitServiceGoldFactor, station.DefaultUnitServiceParticleFactor });
		}
		finally { CultureInfo.CurrentCulture = before; }
	}

	[Fact]
	public void TheStoreSellsStockForItsPriceAndBuysOwnedItemsAtTheirSellPrice()
	{
		using (Play game = Docked())
		{
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.Gold 1000", "set XmlSaveLoad XmlSaveLoad Game_Data.Particles 300", "click \"UI Root\" StoreSetting");
			Equip item = Save.SpaceUnitItemProductList[0].Product;
			int count = Save.SpaceUnitItemProductList.Count;
			string buy = Click("SpaceStationStoreButtonClick", Store + "/Button"), first = Click("SpaceStationStoreSlotClick", Store + "/Scroll View/0");
			// The price label is formatted as "n0", with the current culture's grouping.
			Assert.Equal(item.GoldPrice.ToString("n0"), game.Run(first, "label " + Store + "/GoldFrame/Label\""));
			game.Run(buy);
			Assert.Equal(item.EquipIndex, Save.Inventory.Single().EquipIndex);
			Assert.Equal(1000 - item.GoldPrice, Save.Gold);
			// A bought item leaves the station's stock.
			Assert.Equal(count - 1, Save.SpaceUnitItemProductList.Count);
			ShipItemStatus part = Save.SpaceShipItemProductList[0].ShipProduct;
			game.Run(Click("TrayClick", Store + "/ShipBuyTray"), first, buy);
			Assert.Equal(part.Index, Save.ShipItemInventory.Single().Index);
			int gold = 1000 - item.GoldPrice - part.BuyGoldPrice;
			Assert.Equal(gold, Save.Gold);
			// Selling: the unit item bought, then the ship part.
			Assert.Equal("Sell", game.Run(Click("TrayClick", Store + "/UnitSellTray"), "label " + Store + "/Button/DLabel\""));
			game.Run(first, buy, Click("TrayClick", Store + "/ShipSellTray"), first, buy);
			// Each sale pays the item's SellGoldPrice and takes it out of the inventory.
			Assert.Equal(gold + item.SellGoldPrice + part.SellGoldPrice, Save.Gold);
			Assert.Empty(Save.Inventory);
			Assert.Empty(Save.ShipItemInventory);
		}
	}

	[Fact]
	public void TheShipSortieMarksTheChosenShipsAndLoadsTheShipBattleThroughTheLoadingScene()
	{
		using (Play game = NewGame(5, false))
		{
			const string choice = "\"UI Root/Root UI 14 ShipChoiceUI/Scroll View/Grid/";
			game.Run(Warp());
			// Choice 01 of the first event starts a ship mission and opens the ship choice list.
			game.Run(Click("DialogueClick", Event + "/DialogueFrame"), Click("EventDialogueClick", Event + "/Select_01"));
			Assert.Equal("2010110101", Save.InShipMissionNumber);
			// Both ships start out selected.
			Assert.Equal("Selected\nSelected", game.Run("label " + choice + "0/DSelectLabel\"", "label " + choice + "1/DSelectLabel\""));
			// Tapping a selected ship takes it off the sortie.
			Assert.Equal("Select", game.Run(Click("FinalShipChoice", choice + "1/SeleteButton"), "label " + choice + "1/DSelectLabel\""));
			// The last chosen ship cannot be taken off.
			game.Run(Click("FinalShipChoice", choice + "0/SeleteButton"));
			// Only ship 0 is left in the sortie, in slot 0.
			Assert.Equal(new[] { 0, -1, -1 }, Save.FinalShip);
			// The loading scene runs first; three waits later the battle scene is current.
			game.Run("click \"UI Root\" InShipLoad", "wait 3");
			Assert.Equal("02_InShip", game.Scene);
		}
	}

	[Fact]
	public void TheSquadSortieLoadsTheSceneNamedByTheMissionNumber()
	{
		using (Play game = NewGame(2, false))
		{
			const string choice = "\"UI Root/Root UI 14 UnitChoiceUI/Scroll View/Grid/";
			game.Run(Warp());
			game.Run(Click("DialogueClick", Event + "/DialogueFrame"), Click("EventDialogueClick", Event + "/Select_01"));
			// The unit choice list opens with its scroll bar showing.
			Assert.Equal("True", game.Run(Active("Root UI 14 UnitChoiceUI/ScrollBar")));
			game.Run(Click("FinalUnitChoice", choice + "1/SelectButton"));
			// Taking unit 1 off leaves -1 in its slot; unit 2 stays in slot 2.
			Assert.Equal(new[] { 0, -1, 2 }, Save.FinalUnit);
			game.Run("click \"UI Root\" InGameLoad", "wait 3");
			Assert.Equal("11005112", Save.InShipMissionNumber);
			// The scene loaded has the same name as the mission number.
			Assert.Equal("11005112", game.Scene);
		}
	}

	// A new endless run started from the main menu lands on the research screen.
	static Play NewEndlessRun()
	{
		Play game = new Play("01_Main");
		// Chooses endless mode, starts a new run and confirms the difficulty; one wait lets the
		// research screen open.
		game.Run(Click("InfinityMode", "UI Root/Bottom/ModeTray/NormalTray/InfinityMode"), Click("GameStart", "UI Root/Bottom/ModeTray/InfinityTray/InfinityNewGame"),
			Click("DifficultSetting", "UI Root/ConfirmPanel/Confirm"), "wait 1");
		Assert.Equal("True", game.Run(Active("Root UI 80 InfinityResearchUI")));
		return game;
	}

	[Fact]
	public void TheEndlessSetupBuysResearchUnlocksAndPicksTheCrewAndFleetThenOpensTheBridge()
	{
		using (Play game = NewEndlessRun())
		{
			string research = Click("InfinityResearchButtonClick", Research + "/ResearchButton");
			// The first route pays 10 points on top of the 10 every account starts with.
			Assert.Equal(20, XmlSaveLoad.Status_Data.InfinityCost);
			// The labels are read after buying research 00 once; the cost label then reads 4.
			Assert.Equal("Start a new run with 400 gold.\n(Now: +300)\n4", game.Run(Click("InfinityResearchSlotClick", Research + "/Scroll View/00_Slot"), research,
				"label " + Research + "/Scroll View/00_Slot/DescriptionLabel\"", "label " + Research + "/Scroll View/00_Slot/CostFrame/DLabel\""));
			// 20 - 18 = 2 points spent, and research 0 is now level 2.
			Assert.Equal(new[] { 300, 18, 2 }, new[] { Save.Gold, XmlSaveLoad.Status_Data.InfinityCost, XmlSaveLoad.Status_Data.InfinityResearchLevel[0] });
			game.Run(Click("InfinityResearchSlotClick", Research + "/Scroll View/07_Slot"), research);
			// Research 07 sets the ship health upgrade to 100 and costs 3 points, leaving 15.
			Assert.Equal(new[] { 100, 15 }, new[] { XmlSaveLoad.Status_Data.UpgradeShipHealth, XmlSaveLoad.Status_Data.InfinityCost });
			// Too dear: the button greys and nothing is spent.
			game.Run("set XmlSaveLoad XmlSaveLoad Status_Data.InfinityCost 3", Click("InfinityResearchSlotClick", Research + "/Scroll View/07_Slot"), research);
			// With only 3 points, neither the points nor research 07's level changes.
			Assert.Equal(new[] { 3, 2 }, new[] { XmlSaveLoad.Status_Data.InfinityCost, XmlSaveLoad.Status_Data.InfinityResearchLevel[7] });
			game.Run("set XmlSaveLoad XmlSaveLoad Status_Data.InfinityCost 15", "click \"UI Root\" InfinityResearchEnd");

			// Units 0 and 1 are open; unit 2 is bought (4 points) by one tap and picked by the next.
			string pick = Click("InfinityUnitSelect", Units + "/Scroll View/01_Slot/Button");
			Assert.Equal(6, Save.UnitInfo.Count);
			// Tapping locked unit 2 buys it (15 - 4 = 11 points) but does not pick it.
			game.Run(Click("InfinityUnitSelect", Units + "/Scroll View/00_Slot/Button"), pick, Click("InfinityUnitSelect", Units + "/Scroll View/02_Slot/Button"));
			Assert.Equal(new[] { 0, 1, -1 }, Save.FinalUnit);
			Assert.Equal(11, XmlSaveLoad.Status_Data.InfinityCost);
			// The second tap on unit 2 picks it, and tapping unit 1 again drops it.
			game.Run(Click("InfinityUnitSelect", Units + "/Scroll View/02_Slot/Button"), pick, Click("InfinityUnitSelectEnd", Units + "/Button"));
			Assert.Equal(new[] { 0, -1, 2 }, Save.FinalUnit);
			Assert.Equal("True", game.Run(Active("Root UI 80 InfinityShipSelectUI")));

			game.Run(Click("InfinityShipSelect", Ships + "/Scroll View/00_Slot/Button"), Click("InfinityShipSelectEnd", Ships + "/Button"));
			// Closing the ship choice keeps only the picked units, so unit 2 (2000103) moves to
			// index 1 and the sortie becomes {0, 1, -1}.
			Assert.Equal(new[] { "2000101", "2000103" }, Save.UnitInfo.Select(u => u.UnitIndex));
			Assert.Equal(new[] { 0, 1, -1 }, Save.FinalUnit);
			Assert.Equal(new[] { 0, -1, -1 }, Save.FinalShip);
			Assert.Equal(1600, Save.ShipInfo.Single().ShipMaxHealth);
			Assert.Equal(300, Save.Gold);
			// The setup flag is cleared and the warp list opens in place of the ship choice.
			Assert.False(XmlSaveLoad.InfiSettingCheck);
			Assert.Equal("True\nFalse", game.Run(Active("Root UI 01 WarpListUI"), Active("Root UI 80 InfinityShipSelectUI")));
			// Every event script has at least one choice that needs no resources.
			Assert.All(XmlSaveLoad.XmlScript.EventScriptList, script => Assert.Contains(script.SelectScriptNum, choice => choice.RequireResource.Count == 0));
		}
	}

	[Fact]
	public void TheEndlessSetupsNextStillMovesOnAfterABackStep()
	{
		using (Play game = NewEndlessRun())
		{
			// Goes forward to the ship choice, steps back to the units and moves on again; the
			// ship choice must open a second time.
			game.Run("click \"UI Root\" InfinityResearchEnd", Click("InfinityUnitSelect", Units + "/Scroll View/00_Slot/Button"), Click("InfinityUnitSelectEnd", Units + "/Button"),
				Click("InfinityShipSelect", Ships + "/Scroll View/00_Slot/Button"), Click("InfinityBackButton", Ships + "/BackButton"), "wait 2", Click("InfinityUnitSelectEnd", Units + "/Button"));
			Assert.Equal("True", game.Run(Active("Root UI 80 InfinityShipSelectUI")));
			// Opening a ship's details and coming back must not stop the final step to the warp
			// list.
			game.Run(Click("DetailButtonClick", Ships + "/Scroll View/00_Slot/ShipDetail"), Click("InfinityInfoBack", "UI Root/Root UI 05 ShipInfoUI/InfoBack"), "wait 2",
				Click("InfinityShipSelectEnd", Ships + "/Button"));
			Assert.Equal("True", game.Run(Active("Root UI 01 WarpListUI")));
		}
	}

	[Fact]
	public void TheEndlessSetupStepsBackAndLeavesForTheMenuFromResearch()
	{
		using (Play game = NewEndlessRun())
		{
			// A unit's details hide the unit list's scroll view and show the unit info screen;
			// InfoBack swaps them back.
			game.Run("click \"UI Root\" InfinityResearchEnd", Click("DetailButtonClick", Units + "/Scroll View/02_Slot/UnitDetail"));
			Assert.Equal("False\nTrue", game.Run(Active("Root UI 80 InfinityUnitSelectUI/Scroll View"), Active("Root UI 08 UnitInfoUI")));
			Assert.Equal("True\nFalse", game.Run(Click("InfinityInfoBack", "UI Root/Root UI 08 UnitInfoUI/InfoBack"),
				Active("Root UI 80 InfinityUnitSelectUI/Scroll View"), Active("Root UI 08 UnitInfoUI")));
			Assert.Equal("True\nFalse", game.Run(Click("InfinityBackButton", Units + "/BackButton"),
				Active("Root UI 80 InfinityResearchUI"), Active("Root UI 80 InfinityUnitSelectUI")));
			// Backing out of research leaves for the main menu and clears the endless-mode flag.
			game.Run(Click("InfinityBackButton", Research + "/BackButton"), "wait 2");
			Assert.Equal("01_Main", game.Scene);
			Assert.False(XmlSaveLoad.InfinityModeCheck);
		}
	}
}
