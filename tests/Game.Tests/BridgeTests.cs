/*
 * Tests for the Bridge scene that drive the game through a Play harness with command strings
 * (click, label, get, show, set, key, slider, wait, quit) and compare what Run returns; where
 * several commands are passed, the asserts expect their outputs joined with newlines. Some tests
 * reach the Bridge through a real new game made by OnNewGame and a seeded restart, so the rolled
 * route is repeatable. Others open 04_Bridge directly, write into the static XmlSaveLoad.Game_Data
 * and call Bridge_Manager's EventChoice, EventChoiceUI or RewardUI themselves. Saved state is
 * checked by quitting first and then reading GameSaveData.xml from the Play's SaveDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

public class BridgeTests
{
	/// <summary>
	/// These path prefixes open with an escaped quote and leave the closing quote off, so callers
	/// append a child path and the closing quote themselves; for example Route + "/WarpButton\""
	/// yields one quoted path.
	/// </summary>
	const string Route = "\"UI Root/Root UI 01 WarpListUI/Scroll View";
	const string Top = "\"UI Root/Root UI 00 BridgeUI/TopLine";
	const string Event = "\"UI Root/Root UI 03 EventDialogueUI";

	// A new game made in the main menu (no tutorial, Easy), then the Bridge booted on its save.
	static void OnNewGame(int seed, Action<Play> play)
	{
		// The Play is disposed only after the callback returns, so the whole test body runs inside
		// this game.
		using (Play game = new Play("01_Main"))
		{
			// The three menu clicks run in this order and together create the Easy new game and
			// its save, which the Bridge loads after the restart below.
			game.Run("click \"UI Root\" GameStart \"UI Root/Bottom/ModeTray/NormalTray/NewGame\"",
				"click \"UI Root\" DifficultSetting \"UI Root/ConfirmPanel/Confirm\"",
				"click \"UI Root\" NewGameData \"UI Root/DifficultPanel/Easy\"");
			// The seed makes the route roll repeatable, which is why tests can expect a named
			// event such as 05_Event_Outpost for seed 2.
			game.Restart("04_Bridge", seed);
			play(game);
		}
	}

	// Picks the first route event, warps (clicking through its warp lines) and opens its choices.
	internal static string[] WarpToFirstEvent(int warpLines)
	{
		// The first route entry is selected and the warp pressed; each warp dialogue line then
		// adds a click plus a wait, and the last click opens the event's choices. For warpLines 2
		// this gives 3 + 4 + 2 = 9 commands.
		List<string> lines = new List<string> { "click \"UI Root\" SelectEventUI " + Route + "/01_WarpEvent\"", "click \"UI Root\" WarpClick " + Route + "/WarpButton\"", "wait 8" };
		for (int i = 0; i < warpLines; i++) lines.AddRange(new[] { "click \"UI Root\" DialogueClick \"UI Root/Root UI 02 WarpDialogueUI/DialogueClick\"", "wait 2" });
		lines.AddRange(new[] { "wait 12", "click \"UI Root\" DialogueClick " + Event + "/DialogueFrame\"" });
		return lines.ToArray();
	}

	/// <summary>
	/// The manager is looked up again on every access, so it always belongs to the scene loaded at
	/// the time, even after a restart.
	/// </summary>
	static Bridge_Manager Manager { get { return GameHost.Find("UI Root").GetComponent<Bridge_Manager>(); } }

	/// <summary>
	/// The file only holds the latest state after a quit, which is why callers run "quit" before
	/// reading it.
	/// </summary>
	static string SavedGame(Play game) { return File.ReadAllText(Path.Combine(game.SaveDir, "GameSaveData.xml")); }

	[Fact]
	public void StartTranslatesRollsTheRouteAndRestoresItFromTheSave()
	{
		// Start is checked first, through the research label, 300 parsecs remaining and the
		// playing BGM; the route listing is then kept so that it can be compared after a reload.
		OnNewGame(2, bridge =>
		{
			Assert.Equal("Research complete\nRemaining\n300\nTrue", bridge.Run("label \"UI Root/Root UI 00 BridgeUI/ResearchCompleteBG/DLabel\"",
				"label " + Top + "/BRIDGE_TEXT_CURRENTCOUNT_01\"", "label " + Top + "/DistanceNumberLabel\"", "get \"UI Root/BGM\" AudioSource isPlaying"));
			string route = bridge.Run("show " + Route + "\"");
			Assert.Contains("01_WarpEvent [05_Event_Outpost]", route);
			bridge.Run("quit");
			// The second restart uses a different seed (7) and passes through the loading scene;
			// an identical route afterwards shows that it was restored from the save rather than
			// rolled again.
			bridge.Restart("03_ClearLoadScene", 7);
			bridge.Run("wait 3");
			Assert.Equal("04_Bridge", bridge.Scene);
			Assert.Equal(route, bridge.Run("show " + Route + "\""));
		});
	}

	[Fact]
	public void WarpThenChoiceMovesOnPaysTheRewardAndIsSaved()
	{
		// The second choice pays 120 gold and brings the distance from 300 down to 272 (28
		// parsecs); the entry visited becomes 00_Record, and quitting writes both values to the
		// save.
		OnNewGame(2, bridge =>
		{
			bridge.Run(WarpToFirstEvent(0));
			Assert.Equal("Abandoned Outpost\nSend a squad inside.\nScan it from orbit.", bridge.Run("label " + Event + "/DialogueFrame/DialogueTitleLabel\"",
				"label " + Event + "/Select_01/SelectDescription\"", "label " + Event + "/Select_02/SelectDescription\""));
			bridge.Run("click \"UI Root\" EventDialogueClick " + Event + "/Select_02\"");
			Assert.Equal("120 Gold acquired\n120\n272", bridge.Run("label \"UI Root/Root UI 99 SelectReward/Frame/Label\"",
				"label " + Top + "/GoldIcon/DGoldLabel\"", "label " + Top + "/DistanceNumberLabel\""));
			Assert.Contains("00_Record [05_Event_Outpost]", bridge.Run("show " + Route + "\""));
			bridge.Run("quit");
			Assert.Contains("<Gold>120</Gold>", SavedGame(bridge));
			Assert.Contains("<CurrentRemainParsec>272</CurrentRemainParsec>", SavedGame(bridge));
		});
	}

	[Fact]
	public void EveryEventOffersAChoiceANewGameCanTake()
	{
		OnNewGame(16, bridge =>
		{
			// Every event script loaded from the XML must hold at least one choice with no
			// required resources, so a fresh game with no resources is never stuck.
			Assert.All(XmlSaveLoad.XmlScript.EventScriptList, script => Assert.Contains(script.SelectScriptNum, choice => choice.RequireResource.Count == 0));
			// This seed's first route is the merchant convoy: its free choice moves on.
			bridge.Run(WarpToFirstEvent(2));
			bridge.Run("click \"UI Root\" EventDialogueClick " + Event + "/Select_02\"");
			Assert.Contains("00_Record [05_Event_Convoy]", bridge.Run("show " + Route + "\""));
		});
	}

	[Fact]
	public void AFatalHullLossShowsGameOverRemovesTheSaveAndBridgeBackGoesToTheMenu()
	{
		OnNewGame(5, bridge =>
		{
			// Seed 5's first event takes two warp dialogue lines before its choices open.
			bridge.Run(WarpToFirstEvent(2));
			// The fleet already took 70% on an earlier event; running the blockade costs 30% more.
			bridge.Run("set XmlSaveLoad XmlSaveLoad Game_Data.ShipDamage 70", "click \"UI Root\" EventDialogueClick " + Event + "/Select_02\"");
			// With 70% damage already set, the 30% cost brings the fleet to 100%: the GameOver
			// panel shows, one loss is counted, the save file is gone and BridgeBack loads
			// 01_Main.
			Assert.Equal("True\nThe fleet took 100% hull damage.\n1 ship(s) destroyed.\nDistance: 37 parsecs\nPlay time: 00:00:00\n1",
				bridge.Run("get \"UI Root/GameOver\" Transform gameObject.activeSelf", "label \"UI Root/Root UI 99 SelectReward/Frame/Label\"",
				"label \"UI Root/Root UI 99 DeadShip/Frame/DLabel\"", "label \"UI Root/GameOver/GameOverFrame/Unit/DStatLabel\"",
				"get XmlSaveLoad XmlSaveLoad Status_Data.GameLoseCount"));
			Assert.False(File.Exists(Path.Combine(bridge.SaveDir, "GameSaveData.xml")));
			bridge.Run("click \"UI Root\" BridgeBack \"UI Root/GameOver/GameOverFrame/BackButton\"", "wait 1");
			Assert.Equal("01_Main", bridge.Scene);
		});
	}

	[Fact]
	public void TabsBackButtonEscapePauseOptionAndExit()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// The suffix is appended to a quoted object path, so a get command reads that object's
			// activeSelf.
			const string active = " Transform gameObject.activeSelf";
			// Opening the Fleet tab shows FleetInfoUI, hides the route list and records Fleet as
			// the screen to go back from; the back button then reverses this and the current UI
			// becomes Bridge.
			Assert.Equal("True\nFalse\nFleet", game.Run("click \"UI Root\" UIButtonClick \"UI Root/Root UI 00 BridgeUI/BottomLine/FleetButton\"",
				"get \"UI Root/Root UI 04 FleetInfoUI\"" + active, "get \"UI Root/Root UI 01 WarpListUI\"" + active,
				"get \"UI Root\" Bridge_ButtonManager CurrentBackUI"));
			Assert.Equal("False\nTrue\nBridge", game.Run("click \"UI Root\" BackButtonClick \"UI Root/Root UI 00 BridgeUI/BottomLine/Backbutton\"",
				"get \"UI Root/Root UI 04 FleetInfoUI\"" + active, "get \"UI Root/Root UI 01 WarpListUI\"" + active,
				"get \"UI Root\" Bridge_ButtonManager CurrentUIName"));
			// Escape steps back from a tab, then opens the option window on the Bridge, then closes it.
			Assert.Equal("False\nTrue\nTrue\nFalse", game.Run("click \"UI Root\" UIButtonClick \"UI Root/Root UI 00 BridgeUI/BottomLine/SoldierButton\"",
				"key Escape", "get \"UI Root/Root UI 07 CompanyInfoUI\"" + active, "get \"UI Root/Root UI 01 WarpListUI\"" + active,
				"key Escape", "get \"UI Root/Option\"" + active, "key Escape", "get \"UI Root/Option\"" + active));
			// Pausing opens the option window, and clicking Option closes it again.
			Assert.Equal("True\nFalse", game.Run("pause", "get \"UI Root/Option\"" + active,
				"click \"UI Root\" Option", "get \"UI Root/Option\"" + active));
			// Confirming exit is checked through EngineHost.QuitRequested.
			game.Run("click \"UI Root\" GameExit \"UI Root/ExitPanel/Frame/Confirm\"");
			Assert.True(EngineHost.QuitRequested);
		}
	}

	[Fact]
	public void TheRouteScrollBarMovesTheSpaceBackground()
	{
		// A scroll bar value of 0.25 moves BGSpace to x = -750.
		using (Play game = new Play("04_Bridge"))
			Assert.Equal("(-750.0, 0.0, 0.0)", game.Run("slider \"UI Root/Root UI 01 WarpListUI/ScrollBar\" 0.25", "get \"UI Root/BGSpace\" Transform localPosition"));
	}

	[Fact]
	public void RewardConfirmCheckPaysOnePendingRewardAClickThenCloses()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// Three pending rewards are queued before RewardUI: gold, one unit index and 10% hull
			// damage.
			XmlSaveLoad.Game_Data.RewardGold = 250;
			XmlSaveLoad.Game_Data.RewardUnitIndex.Add(2000106);
			XmlSaveLoad.Game_Data.ShipDamage = 10;
			Manager.RewardUI();
			const string label = "label \"UI Root/Root UI 99 SelectReward/Frame/Label\"";
			const string confirm = "click \"UI Root\" RewardConfirmCheck \"UI Root/Root UI 99 SelectReward/Confirm\"";
			// The gold is credited as soon as the panel opens; each confirm click after that
			// applies and shows the next pending item, the unit joining as UnitInfo[3] and then
			// the damage on the first ship. A fourth click closes the panel.
			Assert.Equal("250 Gold acquired", game.Run(label));
			Assert.Equal(250, XmlSaveLoad.Game_Data.Gold);
			Assert.Equal("Juno joined the company.", game.Run(confirm, label));
			Assert.Equal("2000106", XmlSaveLoad.Game_Data.UnitInfo[3].UnitIndex);
			Assert.Equal("The fleet took 10% hull damage.", game.Run(confirm, label));
			Assert.Equal(1350, XmlSaveLoad.Game_Data.ShipInfo[0].ShipCurrentHealth);
			Assert.Equal("False", game.Run(confirm, "get \"UI Root/Root UI 99 SelectReward\" Transform gameObject.activeSelf"));
		}
	}

	[Fact]
	public void AShipLostToHullDamageFreesItsSortieSlotAndMovesTheLaterShipsSlotsDown()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// The fleet's second ship is nearly wrecked; a third ship is added behind it.
			XmlSaveLoad.Game_Data.ShipInfo.Add(new ShipInfomation("10102"));
			// The ship is read out, changed and written back to the list, so the change is held by
			// the list itself.
			ShipInfomation wreck = XmlSaveLoad.Game_Data.ShipInfo[1];
			wreck.ShipCurrentHealth = 1;
			XmlSaveLoad.Game_Data.ShipInfo[1] = wreck;
			// FinalShip slots hold indices into ShipInfo. When the ship at index 1 is lost, its
			// slot becomes -1 and the ship that was at index 2 moves to index 1, so {0, 1, 2}
			// becomes {0, -1, 1}.
			XmlSaveLoad.Game_Data.FinalShip = new[] { 0, 1, 2 };
			XmlSaveLoad.Game_Data.ShipDamage = 10;
			Manager.RewardUI();
			Assert.Equal(new[] { "10101", "10102" }, XmlSaveLoad.Game_Data.ShipInfo.Select(s => s.ShipIndex));
			Assert.Equal(new[] { 0, -1, 1 }, XmlSaveLoad.Game_Data.FinalShip);
		}
	}

	[Fact]
	public void TheRollDocksEveryFifthWarpAndKeepsEachEventsLimit()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// Twenty rolls are made in a row; the first entry is 810010101 exactly when
			// CurrentWarpCount is a multiple of 5, and that entry is skipped before the drawn
			// events are collected.
			string[] rolled = Enumerable.Range(0, 20).SelectMany(i =>
			{
				Manager.EventChoice();
				SpaceEvent[] route = XmlSaveLoad.Game_Data.CurrentEvent;
				Assert.Equal(XmlSaveLoad.Game_Data.CurrentWarpCount % 5 == 0, route[0].Index == "810010101");
				return route.Skip(route[0].Index == "810010101" ? 1 : 0).Select(e => e.Index);
			}).ToArray();
			// Only rows from the twelfth on are drawn; the one-time events and the convoy (limit 3) keep their limits.
			Assert.All(rolled, index => Assert.Contains(index, new[] { "830010101", "830020101", "830030101", "830040101", "840010101", "840010102", "840010103" }));
			// Across all twenty rolls, each of the three one-time events appears at most once and
			// the convoy appears between one and three times; the CatrinGetCheck flag is set
			// exactly when 840010101 was drawn.
			Assert.All(new[] { "840010101", "840010102", "840010103" }, index => Assert.True(rolled.Count(i => i == index) <= 1));
			Assert.InRange(rolled.Count(i => i == "830040101"), 1, 3);
			Assert.Equal(rolled.Contains("840010101"), XmlSaveLoad.Game_Data.CatrinGetCheck);
		}
	}

	[Fact]
	public void RewardsFallInTheirRangesWhenTheNextRouteIsRolled()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// An empty XmlDocument's ChildNodes gives an empty node list to pass as RewardInfo's
			// second argument.
			XmlNodeList noNames = new XmlDocument().ChildNodes;
			XmlSaveLoad.Game_Data.EventReward = new RewardInfo("110401", noNames);
			Manager.EventChoice();
			// Reward 110401 turns into a gold amount from 100 to 299 when the next route is
			// rolled, and the EventReward index is cleared afterwards.
			Assert.InRange(XmlSaveLoad.Game_Data.RewardGold, 100, 299);
			Assert.Null(XmlSaveLoad.Game_Data.EventReward.Index);
			XmlSaveLoad.Game_Data.EventReward = new RewardInfo("110403", noNames);
			Manager.EventChoice();
			Assert.InRange(XmlSaveLoad.Game_Data.RewardParticle, 20, 59);
			ShipInfomation ship = XmlSaveLoad.Game_Data.ShipInfo[0];
			// The first ship's health is set to 100, so reward 140101 can be seen raising it to
			// 250, that is by 150.
			ship.ShipCurrentHealth = 100;
			XmlSaveLoad.Game_Data.ShipInfo[0] = ship;
			XmlSaveLoad.Game_Data.EventReward = new RewardInfo("140101", noNames);
			Manager.EventChoice();
			Assert.Equal(250, XmlSaveLoad.Game_Data.ShipInfo[0].ShipCurrentHealth);
		}
	}

	[Fact]
	public void ANewLevelResetsTheDistanceAndTheEndOfTheRouteOffersOnlyItsStronghold()
	{
		using (Play game = new Play("04_Bridge"))
		{
			// Quitting saves level 2 and warp count 3; after the restart loads that save, the
			// distance reads 400 and the level is 2.
			game.Run("set XmlSaveLoad XmlSaveLoad Game_Data.CurrentLevel 2", "set XmlSaveLoad XmlSaveLoad Game_Data.CurrentWarpCount 3", "quit");
			game.Restart("04_Bridge");
			Assert.Equal("400", game.Run("label " + Top + "/DistanceNumberLabel\""));
			Assert.Equal(2, XmlSaveLoad.Game_Data.Level);
			// Back to 0, then this start rolls the route of warp 1 (the first save held none).
			Assert.Equal(1, XmlSaveLoad.Game_Data.CurrentWarpCount);
			// With no parsecs remaining, the roll offers only 820020101, and the UI shows the
			// 2_Boss object while hiding the route scroll view.
			XmlSaveLoad.Game_Data.CurrentRemainParsec = 0;
			Manager.EventChoice();
			Manager.EventChoiceUI();
			Assert.Equal(new[] { "820020101" }, XmlSaveLoad.Game_Data.CurrentEvent.Select(e => e.Index));
			Assert.Equal("True\nFalse", game.Run("get \"UI Root/Root UI 01 WarpListUI/2_Boss\" Transform gameObject.activeSelf",
				"get \"UI Root/Root UI 01 WarpListUI/Scroll View\" Transform gameObject.activeSelf"));
		}
	}
}
