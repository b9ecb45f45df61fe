/*
 * Drives the Bridge scene through a scripted Play session. The helpers build click, label and get
 * command strings, game.Run executes them in order, and the test compares the joined output or
 * reads the static save data in XmlSaveLoad.Game_Data. The expected strings show how output is
 * joined: clicks add no line, while each label or get adds one line, which can be empty. Some
 * tests skip the UI: they edit the save data in place and then call Bridge_Manager methods
 * directly. Later steps in a test rely on the state that earlier steps leave.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// On the Bridge: fleet and company info, equipment, dismiss and scrap, repair and cure,
// research and training; then the rules they rest on.
public class BridgeEquipmentTests
{
	/// <summary>
	/// With no path the command names only the handler, so Click("DeleteCancel") gives click "UI
	/// Root" DeleteCancel, and a path is always put under "UI Root/" inside quotes.
	/// </summary>
	static string Click(string handler, string path = null) { return "click \"UI Root\" " + handler + (path == null ? "" : " \"UI Root/" + path + "\""); }
	static string Label(string path) { return "label \"UI Root/" + path + "\""; }
	/// <summary>
	/// Every bottom-line tab goes through the same UIButtonClick handler; the clicked button's path
	/// tells it which tab is meant.
	/// </summary>
	static string Tab(string button) { return Click("UIButtonClick", "Root UI 00 BridgeUI/BottomLine/" + button); }
	/// <summary>
	/// The slot is the grid row of the ship, or of the unit below, so Ship(0) clicks
	/// ".../Grid/0/DetailButton".
	/// </summary>
	static string Ship(int slot) { return Click("DetailButtonClick", "Root UI 04 FleetInfoUI/Scroll View/Grid/" + slot + "/DetailButton"); }
	static string Unit(int slot) { return Click("DetailButtonClick", "Root UI 07 CompanyInfoUI/Scroll View/Grid/" + slot + "/DetailButton"); }
	const string ShipUI = "Root UI 05 ShipInfoUI/", UnitUI = "Root UI 08 UnitInfoUI/", ShipItems = "Root UI 99 ShipItemUI/", UnitItems = "Root UI 99 UnitItemUI/";
	const string Gold = "Root UI 00 BridgeUI/TopLine/GoldIcon/DGoldLabel", Particles = "Root UI 00 BridgeUI/TopLine/ParticleIcon/DParticleLabel";
	/// <summary>
	/// Bridge_Manager on the UI Root object, so tests can call its methods without going through
	/// clicks.
	/// </summary>
	static Bridge_Manager Manager { get { return GameHost.Find("UI Root").GetComponent<Bridge_Manager>(); } }
	static GameSaveData Data { get { return XmlSaveLoad.Game_Data; } }

	/// <summary>
	/// Writes the changed element back into the list, so the edit sticks even when T is a value
	/// type and change works on a copy.
	/// </summary>
	static void Edit<T>(System.Collections.Generic.List<T> list, int i, Func<T, T> change) { list[i] = change(list[i]); }

	[Fact]
	public void InfoScreensShowTheShipOrUnitItsSkillAndStepToTheNext()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// Opens the fleet tab, then ship 0's details, then the skill tab, and picks the skill
			// in frame 02.
			game.Run(Tab("FleetButton"), Ship(0), Click("ShipInfobuttonClick", ShipUI + "ShipInfoFrame/SkillButton"),
				Click("ShipSkillClick", ShipUI + "ShipInfoFrame/SkillButton/Skill/02_SkillFrame"));
			const string skill = ShipUI + "ShipInfoFrame/SkillButton/Skill/DescriptionFrame/";
			// The slot label is the 1-based position over the count, and the hull label is current
			// over max; the last two lines come from the skill picked in frame 02.
			Assert.Equal("Chindy\n1 / 2\n1500 / 1500\nLight Lance\nA laser beam deals 15 damage per hit.", game.Run(Label(ShipUI + "DShipNameLabel"), Label(ShipUI + "DSlotLabel"),
				Label(ShipUI + "ShipInfoFrame/StatButton/StatFrame/BRIDGE_SHIP_INFO_STATUS_TEXT_HULL/DLabel"), Label(skill + "DSkillNameLabel"), Label(skill + "DSkillDescriptionLabel")));
			Assert.Contains("02_SkillFrame [10203]", game.Run("show \"UI Root/" + ShipUI + "ShipInfoFrame/SkillButton/Skill\""));
			// Right past the last ship stays on it; the skill text of the previous ship is cleared.
			Assert.Equal("Tumbler\n\n2 / 2", game.Run(Click("SlotChangeClick", ShipUI + "SlotRight"), Click("SlotChangeClick", ShipUI + "SlotRight"),
				Label(ShipUI + "DShipNameLabel"), Label(skill + "DSkillNameLabel"), Label(ShipUI + "DSlotLabel")));
			// Switching back to the stat tab hides the skill panel.
			Assert.Equal("False", game.Run(Click("ShipInfobuttonClick", ShipUI + "ShipInfoFrame/StatButton"), "get \"UI Root/" + ShipUI + "ShipInfoFrame/SkillButton/Skill\" Transform gameObject.activeSelf"));

			// A unit's model holds its main weapon (ModelWeapon on the model's first child).
			game.Run(Tab("SoldierButton"), Unit(1));
			// The model object under UnitInfoUI is named 2000102, and its child 0 carries
			// ModelWeapon; the weapon object's name is the equip index of the main weapon.
			Assert.Equal("Vale\n2 / 3\n110 / 110\n1000202", game.Run(Label(UnitUI + "DUnitNameLabel"), Label(UnitUI + "DSlotLabel"),
				Label(UnitUI + "StatFrame/BRIDGE_UNIT_INFO_STATUS_TEXT_HP/DLabel"), "get \"UI Root/" + UnitUI + "2000102/0\" ModelWeapon WeaponObject.name"));
			// SlotLeft steps back from unit 2 to unit 1.
			Assert.Equal("Rook\n1 / 3", game.Run(Click("SlotChangeClick", UnitUI + "SlotLeft"), Label(UnitUI + "DUnitNameLabel"), Label(UnitUI + "DSlotLabel")));
		}
	}

	[Fact]
	public void UnitItemsSwapBetweenSlotAndInventoryChangeTheStatsAndTheWeaponInHand()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// Rook puts his shotgun away; the pistol is in his hands.
			game.Run(Tab("SoldierButton"), Unit(0), Click("UnitInventorySetting", UnitUI + "MainWeaponSlot"), Click("ItemRevertButtonClick"), Click("ItemEnd", UnitItems + "Backbutton"));
			Assert.Equal(new[] { "1000201" }, Data.Inventory.Select(e => e.EquipIndex));
			// With the slot empty, the model holds 1000101.
			Assert.Equal("1000101", game.Run("get \"UI Root/" + UnitUI + "2000101/0\" ModelWeapon WeaponObject.name"));
			// Vale takes it: her rifle goes into its inventory place.
			game.Run(Click("SlotChangeClick", UnitUI + "SlotRight"), Click("UnitInventorySetting", UnitUI + "MainWeaponSlot"));
			// Clicking inventory row 0 swaps it: the shotgun goes into Vale's slot and her rifle
			// takes row 0.
			Assert.Equal("Shotgun\nRifle", game.Run(Label(UnitItems + "Scroll View/0/DItemNameLabel"), Click("ItemSlotClick", UnitItems + "Scroll View/0"),
				Label(UnitItems + "Scroll View/0/DItemNameLabel")));
			// UnitEquip[1] is the main weapon slot.
			Assert.Equal("1000201", Data.UnitInfo[1].UnitEquip[1].EquipIndex);
			Assert.Equal(new[] { "1000202" }, Data.Inventory.Select(e => e.EquipIndex));
			Assert.Equal("1000201", game.Run(Click("ItemEnd", UnitItems + "Backbutton"), "get \"UI Root/" + UnitUI + "2000102/0\" ModelWeapon WeaponObject.name"));

			// A light vest (max health +20) on and off again.
			Data.Inventory.Add(new Equip("1000401"));
			const string hp = UnitUI + "StatFrame/BRIDGE_UNIT_INFO_STATUS_TEXT_HP/DLabel";
			// The vest raises only the max health, from 110 to 130; the current health stays at
			// 110.
			Assert.Equal("110 / 130", game.Run(Click("UnitInventorySetting", UnitUI + "ArmorSlot"), Click("ItemSlotClick", UnitItems + "Scroll View/1"), Label(hp)));
			Assert.Equal("110 / 110", game.Run(Click("ItemRevertButtonClick"), Label(hp)));
			// Both the rifle and the vest are back in the inventory.
			Assert.Equal(2, Data.Inventory.Count);
		}
	}

	[Fact]
	public void AShipItemAppliesItsEffectsReleasesThemShowsItsInfoAndCanBeDeleted()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// For this item Value[0] adds to the max hull and Value[1] to the break resist, as the
			// asserts show: 1500 goes to 1700 and 0.1 goes to 0.6.
			ShipItemStatus plating = new ShipItemStatus("20101");
			plating.Value = new float[] { 200, 0.5f, 0 };
			Data.ShipItemInventory.Add(plating);
			const string hull = ShipUI + "ShipInfoFrame/StatButton/StatFrame/BRIDGE_SHIP_INFO_STATUS_TEXT_HULL/DLabel";
			// EquipSlot_01 opens the ship item list, and clicking row 0 equips the plating.
			game.Run(Tab("FleetButton"), Ship(0), Click("ShipInventorySetting", ShipUI + "EquipSlot_01"), Click("ShipItemSlotClick", ShipItems + "Scroll View/0"));
			Assert.Equal("Hull Plating\nHull Plating for the ship.\n1500 / 1700", game.Run(Label(ShipItems + "CurrentItemSlot/DItemNameLabel"),
				Label(ShipItems + "CurrentItemSlot/Description"), Click("ItemEnd", ShipItems + "Backbutton"), Label(hull)));
			Assert.Equal(0.6f, Data.ShipInfo[0].ShipBreakResist, 4);
			// An equipped item leaves the inventory.
			Assert.Empty(Data.ShipItemInventory);

			game.Run(Click("ShipInventorySetting", ShipUI + "EquipSlot_01"));
			Assert.Equal("Hull Plating\nShip equipment\nFalse", game.Run(Click("ItemInfoClick", ShipItems + "CurrentItemSlot/InfoButton"), Label("Root UI 99 ItemInfoUI/DNameLabel"),
				Label("Root UI 99 ItemInfoUI/DescriptionLabel"), Click("ItemInfoConfirm"), "get \"UI Root/Root UI 99 ItemInfoUI\" Transform gameObject.activeSelf"));
			// Reverting unequips the plating: both stats come back and the plating returns to the
			// inventory.
			game.Run(Click("ShipItemRevertButtonClick"));
			Assert.Equal(1500, Data.ShipInfo[0].ShipMaxHealth);
			Assert.Equal(0.1f, Data.ShipInfo[0].ShipBreakResist, 4);
			Assert.Single(Data.ShipItemInventory);

			// Deleting the equipped item releases it; cancel keeps it.
			game.Run(Click("ShipItemSlotClick", ShipItems + "Scroll View/0"), Click("DeleteClick", ShipItems + "CurrentItemSlot/DeleteButton"), Click("DeleteCancel"));
			Assert.Equal("20101", Data.ShipInfo[0].ShipEquip[0].Index);
			game.Run(Click("DeleteClick", ShipItems + "CurrentItemSlot/DeleteButton"), Click("DeleteConfirm", "Root UI 99 ItemDeleteUI/Confirm"));
			// The confirmed delete empties the slot (Index null) and drops the hull bonus, and the
			// item does not return to the inventory.
			Assert.Null(Data.ShipInfo[0].ShipEquip[0].Index);
			Assert.Equal(1500, Data.ShipInfo[0].ShipMaxHealth);
			Assert.Empty(Data.ShipItemInventory);
		}
	}

	[Fact]
	public void ScrappingAShipAndDismissingAUnitRemoveThemRemapTheSortieSlotsAndRefund()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// A third ship and a fourth unit, so there is a slot to remove and slot numbers to
			// shift; the set command takes the comma list as the sortie array.
			Data.ShipInfo.Add(new ShipInfomation("10102"));
			Data.UnitInfo.Add(new UnitInfomation("2000106"));
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.FinalShip 0,1,2", "set XmlSaveLoad XmlSaveLoad Game_Data.FinalUnit 0,3,2");
			// Ship(1) is the second ship, 10102 from the save, not the one just added.
			game.Run(Tab("FleetButton"), Ship(1), Click("ShipDeleteClick"), Click("DeleteCancel"));
			Assert.Equal(3, Data.ShipInfo.Count);
			// After the confirm the fleet count label reads 2, and the gold and particle labels
			// read 200 and 60.
			Assert.Equal("2\n200\n60", game.Run(Click("ShipDeleteClick"), Click("DeleteConfirm", "Root UI 99 ShipDeleteUI/Confirm"),
				Label("Root UI 04 FleetInfoUI/DSlotNumber"), Label(Gold), Label(Particles)));
			Assert.Equal(new[] { "10101", "10102" }, Data.ShipInfo.Select(s => s.ShipIndex));
			// The sortie slot that held ship 1 becomes -1, and the slot holding 2 becomes 1
			// because the ships after the scrapped one move down by one.
			Assert.Equal(new[] { 0, -1, 1 }, Data.FinalShip);

			// The added unit is dismissable because its FireButton is active. Dismissing it leaves
			// 3 units, and the gold goes from 200 to 400.
			Assert.Equal("True\n3\n400", game.Run(Tab("SoldierButton"), Unit(3), "get \"UI Root/" + UnitUI + "FireButton\" Transform gameObject.activeSelf",
				Click("UnitDeleteClick"), Click("DeleteConfirm", "Root UI 99 UnitDeleteUI/Confirm"), Label("Root UI 07 CompanyInfoUI/SlotNumber"), Label(Gold)));
			// Slot 3 is cleared to -1; slot 2 keeps its number because it lies below the removed
			// index.
			Assert.Equal(new[] { 0, -1, 2 }, Data.FinalUnit);
		}
	}

	[Fact]
	public void RepairAndCurePayForTheDamageAndClearItOrAreRefusedWhenGoldIsShort()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// Damage is written straight into the save: engine 40 and crack 30 on ship 0, and
			// bleed 50 on unit 1.
			Edit(Data.ShipInfo, 0, s => { s.EngineStatus = 40; s.CrackStatus = 30; return s; });
			Edit(Data.UnitInfo, 1, u => { u.BleedStatus = 50; return u; });
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.Gold 450", "set XmlSaveLoad XmlSaveLoad Game_Data.Particles 200");
			const string repair = "Root UI 06 ShipRepairUI/";
			// Price = factor x status: engine 5 x 40 gold, 1 x 40 particles; crack 6 x 30, 2 x 30.
			Assert.Equal("200\n40\n180", game.Run(Tab("FleetButton"), Ship(0), Click("ShipRepairButton"), Label(repair + "Slot_1/GoldFrame/DLabel"),
				Label(repair + "Slot_1/ParticleFrame/DLabel"), Label(repair + "Slot_3/GoldFrame/DLabel")));
			// Paying for the engine: 450 - 200 = 250 gold and 200 - 40 = 160 particles, and the
			// slot's status shows 0.
			Assert.Equal("250\n160\n0", game.Run(Click("Repair", repair + "Slot_1/RepairButton"), Label(Gold), Label(Particles), Label(repair + "Slot_1/IconBG/DLabel")));
			Assert.Equal(0, Data.ShipInfo[0].EngineStatus);
			// Closing the repair screen refreshes the ship info, so the engine icon reads 0.
			Assert.Equal("0", game.Run(Click("RepairEnd"), Label(ShipUI + "ShipInfoFrame/StatButton/StatFrame/EngineIcon/DAmount")));

			const string cure = "Root UI 09 UnitCureUI/";
			// Curing the bleed costs 200 gold, which leaves 250 - 200 = 50.
			Assert.Equal("200\n50", game.Run(Tab("SoldierButton"), Unit(1), Click("UnitCureButton"), Label(cure + "Slot_3/GoldFrame/DLabel"), Click("Cure", cure + "Slot_3/CureButton"), Label(Gold)));
			Assert.Equal(0, Data.UnitInfo[1].BleedStatus);
			game.Run(Click("CureEnd"));

			// 50 gold left: the crack repair (180) is refused and nothing is paid.
			game.Run(Tab("FleetButton"), Ship(0), Click("ShipRepairButton"), Click("Repair", repair + "Slot_3/RepairButton"));
			Assert.Equal(30, Data.ShipInfo[0].CrackStatus);
			Assert.Equal(50, Data.Gold);
		}
	}

	[Fact]
	public void StartingAResearchOrTrainingChargesItsCostAndListsIt()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// Enough gold and particles for both starts, so neither is refused.
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.Gold 1000", "set XmlSaveLoad XmlSaveLoad Game_Data.Particles 1000");
			const string upgrade = "Root UI 06 ShipUpgradeUI/TraningBG/", training = "Root UI 09 UnitTraningUI/TraningBG/";
			// Wide Mines costs 200 gold, 300 particles and 2 warps; the button reads Research
			// before the confirm and Researching after it.
			Assert.Equal("Wide Mines\n200\n300\n2\nResearch\nResearching", game.Run(Tab("FleetButton"), Ship(0), Click("ShipUpgradeButton"), Click("UpgradeIconClick", upgrade + "01_ResearchIcon"),
				Label(upgrade + "DescriptionFrame/DResearchNameLabel"), Label(upgrade + "GoldFrame/DLabel"), Label(upgrade + "ParticleFrame/DLabel"), Label(upgrade + "WarpFrame/DLabel"),
				Label(upgrade + "ConfirmButton/DLabel"), Click("ShipResearchConfirm", upgrade + "ConfirmButton"), Label(upgrade + "ConfirmButton/DLabel")));
			Assert.Equal("Melee Drill\nResearching", game.Run(Click("UpgradeEnd"), Tab("SoldierButton"), Unit(0), Click("UnitTraningButton"), Click("TraningIconClick", training + "01_ResearchIcon"),
				Label(training + "DescriptionFrame/DResearchNameLabel"), Click("UnitResearchConfirm", training + "ConfirmButton"), Label(training + "ConfirmButton/DLabel")));
			// The list keeps the start order: the ship research first, then the unit training.
			Assert.Equal(new[] { "1020101", "1010101" }, Data.CurrentResearchingList.Select(r => r.ResearchIndex));
			// ResearchCheck marks a started research; ResearchCompleteCheck is set only when it
			// finishes.
			Assert.True(Data.ShipInfo[0].ShipResearch[0].ResearchCheck);
			// The next unit's training opens with blank costs.
			Assert.Equal("700\n600\n\n2", game.Run(Click("TraningEnd"), Click("SlotChangeClick", UnitUI + "SlotRight"), Click("UnitTraningButton"), Label(Gold), Label(Particles),
				Label(training + "ParticleFrame/DLabel"), Label("Root UI 00 BridgeUI/TopLine/Researching_01/DRemainWarpLabel")));
		}
	}

	[Fact]
	public void AResearchCompletesAfterItsWarpsAndTakesEffect()
	{
		// The second argument to Play is a seed.
		using (Play game = new Play("04_Bridge", 2))
		{
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.Gold 1000", "set XmlSaveLoad XmlSaveLoad Game_Data.Particles 1000");
			game.Run(Tab("FleetButton"), Ship(0), Click("ShipUpgradeButton"), Click("UpgradeIconClick", "Root UI 06 ShipUpgradeUI/TraningBG/01_ResearchIcon"),
				Click("ShipResearchConfirm", "Root UI 06 ShipUpgradeUI/TraningBG/ConfirmButton"), Click("UpgradeEnd"), Tab("BridgeButton"));
			// Saved before the research, to check the doubling when it completes.
			float range = Data.ShipInfo[0].ShipSkill[4].SkillMainInfo.effRange;
			// Two warps, each settled by a choice that moves on.
			game.Run(BridgeTests.WarpToFirstEvent(0));
			// After the first warp, Researching_00 counts down from 2 to 1.
			Assert.Equal("1", game.Run(Click("EventDialogueClick", "Root UI 03 EventDialogueUI/Select_02"), Click("RewardConfirmCheck", "Root UI 99 SelectReward/Confirm"),
				Label("Root UI 00 BridgeUI/TopLine/Researching_00/DRemainWarpLabel")));
			game.Run(BridgeTests.WarpToFirstEvent(3));
			game.Run(Click("EventDialogueClick", "Root UI 03 EventDialogueUI/Select_02"));
			// On completion the research leaves the running list and is marked complete, and its
			// effect doubles the effRange of skill 4.
			Assert.Empty(Data.CurrentResearchingList);
			Assert.True(Data.ShipInfo[0].ShipResearch[0].ResearchCompleteCheck);
			Assert.Equal(range * 2, Data.ShipInfo[0].ShipSkill[4].SkillMainInfo.effRange);
			const string done = "Root UI 99 ResearchComplete/Frame/";
			// The banner counts 1 finished research; the popup names it in row 00 and hides row
			// 01.
			Assert.Equal("1\nWide Mines completed\nFalse", game.Run(Label("Root UI 00 BridgeUI/ResearchCompleteBG/DynamicLabel"),
				Click("ResearchCompleteUI"), Label(done + "IconList_00/DLabel"), "get \"UI Root/" + done + "IconList_01\" Transform gameObject.activeSelf"));
			// Confirming closes both the popup and the banner.
			Assert.Equal("False\nFalse", game.Run(Click("ResearchCompleteCinfirmCheck", "Root UI 99 ResearchComplete/Confirm"),
				"get \"UI Root/Root UI 99 ResearchComplete\" Transform gameObject.activeSelf", "get \"UI Root/Root UI 00 BridgeUI/ResearchCompleteBG\" Transform gameObject.activeSelf"));
		}
	}

	[Fact]
	public void EachShipItemEffectChangesItsStatAndTheReleaseRestoresIt()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// Chindy's skills 0-2 carry a cannon (class 1), a laser (class 2, power use 2) and a missile (class 3).
			var effects = new (string code, float value, Func<ShipInfomation, float> stat, Func<float, float> applied)[]
			{
				("101", 200, s => s.ShipMaxHealth, b => b + 200), ("102", 2, s => s.ShipSpeed, b => b + 2), ("103", 0.5f, s => s.ShipAccel, b => b + 0.5f),
				("104", 5, s => s.ShipMaxRotateAccel, b => b + 5), ("105", 0.5f, s => s.ShipRotateAccel, b => b + 0.5f),
				("106", 1, s => s.ShipSkill[0].SkillWeaponInfo.BreakeType03, b => b + 1), ("106", 1, s => s.ShipSkill[3].SkillWeaponInfo.BreakeType03, b => b),
				("107", 0.5f, s => s.ShipSkill[0].SkillWeaponInfo.Weapon_Time, b => b + 0.5f), ("107", 0.5f, s => s.ShipSkill[1].SkillWeaponInfo.Weapon_Time, b => b),
				("108", 0.5f, s => s.ShipSkill[1].SkillWeaponInfo.Weapon_Time, b => b + 0.5f),
				("109", 10, s => s.ShipSkill[0].SkillWeaponInfo.Weapon_View_Distance, b => b + 10), ("110", 10, s => s.ShipSkill[1].SkillWeaponInfo.Weapon_View_Distance, b => b + 10),
				("111", 25, s => s.ShipSkill[0].WeaponDamage, b => b * 1.25f), ("112", 25, s => s.ShipSkill[1].SkillWeaponInfo.Weapon_Damage, b => b * 1.25f),
				("113", 25, s => s.ShipSkill[2].SkillWeaponInfo.Weapon_Damage, b => b * 1.25f), ("113", 25, s => s.ShipSkill[0].SkillWeaponInfo.Weapon_Damage, b => b),
				("114", 1, s => s.ShipSkill[2].SkillWeaponInfo.Guide_Time, b => b + 1),
				("115", 20, s => s.ShipEnergy, b => b + 20), ("116", 2, s => s.ShipEnergyRecovery, b => b + 2),
				("117", 30, s => s.ShipSkill[0].SkillPowerUse, b => 0), ("117", 30, s => s.ShipSkill[1].SkillPowerUse, b => 1),
				("118", 5, s => s.EngineStatus, b => b), ("121", 0.5f, s => s.ShipBreakResist, b => b + 0.5f),
				("122", 1, s => s.BreakRecoveryTime, b => b - 1), ("123", 0.5f, s => s.ShipDestroyEnergyResist, b => b + 0.5f),
			};
			// Each entry puts an item with one effect code and its value in ship slot 2, applies
			// it, checks that applied(before) was reached, releases it and checks that the stat is
			// back. Entries with b => b check that a weapon-bound effect leaves another skill
			// alone; codes 111-113 take the value as a percent, so 25 multiplies by 1.25.
			foreach (var effect in effects)
			{
				ShipItemStatus item = new ShipItemStatus("20101");
				item.ItemEffectCondition = new[] { effect.code, "0", "0" };
				item.Value = new[] { effect.value, 0f, 0f };
				// Written straight into the slot, without the UI or the inventory.
				Data.ShipInfo[0].ShipEquip[2] = item;
				float before = effect.stat(Data.ShipInfo[0]);
				Manager.ShipItemApply(0, 2);
				// Float stats are compared within 0.001, and the effect code names the entry that
				// fails.
				Assert.True(Math.Abs(effect.applied(before) - effect.stat(Data.ShipInfo[0])) < 0.001f, effect.code);
				Manager.ShipItemRelease(0, 2);
				Assert.True(Math.Abs(before - effect.stat(Data.ShipInfo[0])) < 0.001f, effect.code);
			}
		}
	}

	[Fact]
	public void UnitItemEffectsRaiseHealthDodgeMoveAndDropAndComeOffWithTheItem()
	{
		using (Play game = new Play("04_Bridge"))
		{
			Equip vest = new Equip("1000401");
			// Max health +20, dodge +5, item drop +3, then 10% of the max as buff health, move range +2.
			vest.Effect = new System.Collections.Generic.List<WeaponEffect> { new WeaponEffect { EffectIndex = "202", EffectValue = 20 },
				new WeaponEffect { EffectIndex = "105", EffectValue = 5 }, new WeaponEffect { EffectIndex = "213", EffectValue = 3 } };
			// The basic effects: 203 is the buff-health percent and 108 the move range.
			vest.EquipBasicEffect = new[] { new BasicEffect { Index = "203", Value = 10 }, new BasicEffect { Index = "108", Value = 2 } };
			Data.Inventory.Add(vest);
			const string stats = UnitUI + "StatFrame/BRIDGE_UNIT_INFO_STATUS_TEXT_";
			string[] shown = { Label(stats + "HP/DLabel"), Label(stats + "DODGE/DLabel"), Label(stats + "MOVERANGE/DLabel") };
			game.Run(Tab("SoldierButton"), Unit(1), Click("UnitInventorySetting", UnitUI + "ArmorSlot"), Click("ItemSlotClick", UnitItems + "Scroll View/0"));
			// Max health 110 + 20 = 130, plus 10% of 130 = 13, gives 143. Dodge 10% + 5 = 15%, and
			// move 8m + 2 = 10m, from the base values at the end.
			Assert.Equal("110 / 143\n15%\n10m", game.Run(shown));
			Assert.Equal(3, Data.UnitInfo[1].DefaultItemDrop);
			Assert.Equal(13, Data.UnitInfo[1].UnitBuffHealth);
			// An accessory's health worn under that buff (+20 and 10% of it) comes off whole.
			Equip charm = new Equip("1000301");
			charm.EquipBasicEffect = new[] { new BasicEffect { Index = "202", Value = 20 }, new BasicEffect { Index = "0" } };
			Data.Inventory.Add(charm);
			// The charm's +20 also gets the 10% buff: 130 + 20 = 150, and 150 + 15 = 165.
			Assert.Equal("110 / 165", game.Run(Click("ItemEnd", UnitItems + "Backbutton"), Click("UnitInventorySetting", UnitUI + "AccessorySlot"),
				Click("ItemSlotClick", UnitItems + "Scroll View/0"), shown[0]));
			// Removing the charm takes off its 22 (20 + 2), back to 143.
			Assert.Equal("110 / 143", game.Run(Click("ItemRevertButtonClick"), shown[0]));
			game.Run(Click("ItemEnd", UnitItems + "Backbutton"), Click("UnitInventorySetting", UnitUI + "ArmorSlot"));
			game.Run(Click("ItemRevertButtonClick"));
			// With the vest off, every stat returns to its base and the buff percent is reset.
			Assert.Equal("110 / 110\n10%\n8m", game.Run(shown));
			Assert.Equal(0, Data.UnitInfo[1].DefaultItemDrop);
			Assert.Equal(0, Data.UnitInfo[1].UnitBuffHealthPercent);
		}
	}

	[Fact]
	public void AResearchIsRefusedWhenGoldIsShortWhenItRunsOrWhenThreeRun()
	{
		using (Play game = new Play("04_Bridge"))
		{
			const string upgrade = "Root UI 06 ShipUpgradeUI/TraningBG/", training = "Root UI 09 UnitTraningUI/TraningBG/";
			string Research(int slot) { return Click("UpgradeIconClick", upgrade + "0" + slot + "_ResearchIcon"); }
			string confirm = Click("ShipResearchConfirm", upgrade + "ConfirmButton"), button = Label(upgrade + "ConfirmButton/DLabel");
			// 150 gold is under the 200 that research 1 costs.
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.Gold 150", "set XmlSaveLoad XmlSaveLoad Game_Data.Particles 2000");
			// The refusal shows on the button label once the research is picked; the confirm then
			// changes nothing.
			Assert.Equal("Not enough resources", game.Run(Tab("FleetButton"), Ship(0), Click("ShipUpgradeButton"), Research(1), button, confirm));
			Assert.Empty(Data.CurrentResearchingList);
			Assert.Equal(150, Data.Gold);
			// The second confirm on a running research is refused, so only 200 is spent.
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.Gold 2000", Research(1), confirm, confirm);
			Assert.Single(Data.CurrentResearchingList);
			Assert.Equal(1800, Data.Gold);
			// Research 2 and 3 fill three slots; gold goes from 1800 to 1300, so together they
			// cost 500.
			game.Run(Research(2), confirm, Research(3), confirm);
			// The unit training is refused for lack of a slot even with enough gold, and nothing
			// more is charged.
			Assert.Equal("Slots full", game.Run(Click("UpgradeEnd"), Tab("SoldierButton"), Unit(0), Click("UnitTraningButton"),
				Click("TraningIconClick", training + "01_ResearchIcon"), Label(training + "ConfirmButton/DLabel"), Click("UnitResearchConfirm", training + "ConfirmButton")));
			Assert.Equal(3, Data.CurrentResearchingList.Count);
			Assert.Equal(1300, Data.Gold);
		}
	}

	[Fact]
	public void TheResearchCompletePopupListsOnlyTheResearchFinishedOnThisWarp()
	{
		using (Play game = new Play("04_Bridge"))
		{
			string[] shown = { Click("ResearchCompleteUI"), "get \"UI Root/Root UI 99 ResearchComplete/Frame/IconList_01\" Transform gameObject.activeSelf",
				"get \"UI Root/Root UI 99 ResearchComplete/Frame/IconList_02\" Transform gameObject.activeSelf" };
			Data.CurrentResearchingList.AddRange(new[] { new Researching("1020101", "A", 1, 0, 0), new Researching("1020103", "B", 1, 0, 1), new Researching("1010101", "C", 1, 0, 0) });
			// Run straight on Bridge_Manager, without a warp or the UI, on the hand-made
			// researching list.
			Manager.EventChoice();
			// After the first batch, popup rows 01 and 02 are shown.
			Assert.Equal("True\nTrue", game.Run(shown));
			Data.CurrentResearchingList.AddRange(new[] { new Researching("1020105", "D", 1, 0, 2), new Researching("1010102", "E", 2, 0, 1), new Researching("1010202", "F", 2, 1, 0) });
			Manager.EventChoice();
			// After the second call, row 00 names D and rows 01 and 02 are hidden again.
			Assert.Equal("D completed\nFalse\nFalse", game.Run(new[] { Label("Root UI 99 ResearchComplete/Frame/IconList_00/DLabel") }.Concat(shown).ToArray()));
		}
	}
}
