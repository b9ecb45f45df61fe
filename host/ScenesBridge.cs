// Scene builder of the Bridge (04_Bridge, 04_Bridge Tutorial): the UI Root carries
// Bridge_ButtonManager and Bridge_Manager; its panels are the objects their inspector fields name.
// Everything else the scripts reach by path under a panel appears as a placeholder when first used.
using System.Xml;
using UnityEngine;

public static partial class Scenes
{
	// Bridge_Manager.ConvertString as the inspector holds it: keys of Resource_String_Bridge, in the
	// order the scripts index them ([0-4] research button, [5-15] item options, [16-17] sortie
	// select, [18-27] lounge stats, [28] research complete, [29] hire button).
	static readonly string[] BridgeConvertKeys =
	{
		"BRIDGE_RESEARCH_BUTTON_COMPLETE", "BRIDGE_RESEARCH_BUTTON_RESEARCHING", "BRIDGE_RESEARCH_BUTTON_FULL",
		"BRIDGE_RESEARCH_BUTTON_SHORTAGE", "BRIDGE_RESEARCH_BUTTON_START",
		"BRIDGE_ITEM_OPTION_DAMAGE", "BRIDGE_ITEM_OPTION_RANGE", "BRIDGE_ITEM_OPTION_AMMO", "BRIDGE_ITEM_OPTION_RATE",
		"BRIDGE_ITEM_OPTION_ACCURACY", "BRIDGE_ITEM_OPTION_EVASION", "BRIDGE_ITEM_OPTION_TYPE", "BRIDGE_ITEM_OPTION_OBJECT",
		"BRIDGE_ITEM_OPTION_TARGET", "BRIDGE_ITEM_OPTION_AREA", "BRIDGE_ITEM_OPTION_COUNT",
		"BRIDGE_BATTLE_TEXT_SELECT", "BRIDGE_BATTLE_TEXT_SELECTED",
		"SPACESTATION_LOUNGE_SHIP_HULL", "SPACESTATION_LOUNGE_SHIP_ENERGY", "SPACESTATION_LOUNGE_SHIP_RECOVERY",
		"SPACESTATION_LOUNGE_SHIP_SPEED", "SPACESTATION_LOUNGE_SHIP_ROTATION",
		"SPACESTATION_LOUNGE_UNIT_HEALTH", "SPACESTATION_LOUNGE_UNIT_SPEED", "SPACESTATION_LOUNGE_UNIT_RANGE",
		"SPACESTATION_LOUNGE_UNIT_DODGE", "SPACESTATION_LOUNGE_UNIT_CRITICAL",
		"BRIDGE_RESEARCH_TEXT_COMPLETE", "SPACESTATION_LOUNGE_BUTTON_HIRE",
	};

	// Panels that the scene holds switched off until a script opens them.
	static readonly string[] BridgeHiddenPanels =
	{
		"Root UI 02 WarpDialogueUI", "Root UI 03 EventDialogueUI", "Root UI 04 FleetInfoUI", "Root UI 05 ShipInfoUI",
		"Root UI 06 ShipRepairUI", "Root UI 06 ShipUpgradeUI", "Root UI 07 CompanyInfoUI", "Root UI 08 UnitInfoUI",
		"Root UI 09 UnitCureUI", "Root UI 09 UnitTraningUI", "Root UI 10 StationUI", "Root UI 11 LoungeUI",
		"Root UI 12 ServiceCenterUI", "Root UI 13 StoreUI", "Root UI 14 ShipChoiceUI", "Root UI 14 UnitChoiceUI",
		"Root UI 80 InfinityResearchUI", "Root UI 80 InfinityUnitSelectUI", "Root UI 80 InfinityShipSelectUI",
		"Root UI 98 WarpStart", "Root UI 98 WarpEnd", "Root UI 99 SelectReward", "Root UI 99 DeadShip",
		"Root UI 99 ResearchComplete", "Root UI 99 RewardCost", "Root UI 99 ItemInfoUI", "Root UI 99 UnitItemUI",
		"Root UI 99 ShipItemUI", "LoadingPanel", "Root UI 00 BridgeUI/ResearchCompleteBG",
		"Root UI 00 BridgeUI/TopLine/InfinityCost", "Root UI 03 EventDialogueUI/Select_01",
		"Root UI 03 EventDialogueUI/Select_02", "Root UI 03 EventDialogueUI/Select_03",
	};

	static bool Bridge()
	{
		new GameObject("light_01").AddComponent<Light>();
		new GameObject("light_02").AddComponent<Light>();

		GameObject root = new GameObject("UI Root");
		Option(root);
		foreach (string panel in BridgeHiddenPanels) Child(root, panel).SetActive(false);
		// Labels named by their string key, translated by TextUIConvert at start.
		Child(root, "Root UI 00 BridgeUI/TopLine/BRIDGE_TEXT_CURRENTCOUNT_01").AddComponent<UILabel>();
		Child(root, "GameOver/GameOverFrame/BRIDGE_TEXT_GAMEOVER").AddComponent<UILabel>();

		Bridge_ButtonManager buttons = root.AddComponent<Bridge_ButtonManager>();
		buttons.BridgeBasic_UI = Child(root, "Root UI 00 BridgeUI");
		buttons.WarpBasic_UI = Child(root, "Root UI 01 WarpListUI");
		buttons.WarpDialogue_UI = Child(root, "Root UI 02 WarpDialogueUI");
		buttons.Event_Dialogue_UI = Child(root, "Root UI 03 EventDialogueUI");
		buttons.FleetInformation_UI = Child(root, "Root UI 04 FleetInfoUI");
		buttons.ShipInfomation_UI = Child(root, "Root UI 05 ShipInfoUI");
		buttons.ShipRepair_UI = Child(root, "Root UI 06 ShipRepairUI");
		buttons.ShipUpgrade_UI = Child(root, "Root UI 06 ShipUpgradeUI");
		buttons.CompanyInformation_UI = Child(root, "Root UI 07 CompanyInfoUI");
		buttons.UnitInformation_UI = Child(root, "Root UI 08 UnitInfoUI");
		buttons.UnitCure_UI = Child(root, "Root UI 09 UnitCureUI");
		buttons.UnitTraning_UI = Child(root, "Root UI 09 UnitTraningUI");
		buttons.UnitItemSlot_UI = Child(root, "Root UI 99 UnitItemUI");
		buttons.ShipItemSlot_UI = Child(root, "Root UI 99 ShipItemUI");
		buttons.Station_UI = Child(root, "Root UI 10 StationUI");
		buttons.Lounge_UI = Child(root, "Root UI 11 LoungeUI");
		buttons.ServiceCenter_UI = Child(root, "Root UI 12 ServiceCenterUI");
		buttons.Store_UI = Child(root, "Root UI 13 StoreUI");
		buttons.Reward_UI = Child(root, "Root UI 99 SelectReward");
		buttons.ItemDelete_UI = Child(root, "Root UI 99 ItemDeleteUI");
		buttons.UnitDelete_UI = Child(root, "Root UI 99 UnitDeleteUI");
		buttons.ShipDelete_UI = Child(root, "Root UI 99 ShipDeleteUI");
		buttons.Fade_UI = Child(root, "Root UI 98 Fade").AddComponent<TweenAlpha>();
		buttons.WarpStart_UI = Child(root, "Root UI 98 WarpStart");
		buttons.WarpEnd_UI = Child(root, "Root UI 98 WarpEnd");
		buttons.ShipChoice_UI = Child(root, "Root UI 14 ShipChoiceUI");
		buttons.UnitChoice_UI = Child(root, "Root UI 14 UnitChoiceUI");
		buttons.Current_Button = Child(root, "Root UI 00 BridgeUI/BottomLine/BridgeButton");
		buttons.Current_UI = buttons.WarpBasic_UI;

		Bridge_Manager manager = root.AddComponent<Bridge_Manager>();
		manager.ButtonMng = buttons;
		manager.ConvertString = (string[])BridgeConvertKeys.Clone();
		buttons.BridgeMng = manager;
		// Ship info skill frames draw from the skill atlas (art not shipped: a sprite per skill index).
		UIAtlas skillAtlas = new GameObject("SkillAtlas").AddComponent<UIAtlas>();
		XmlDocument skills = new XmlDocument();
		skills.LoadXml((Resources.Load("XML/Ship/Inship_Vessel_Skill") as TextAsset).text);
		foreach (XmlNode index in skills.GetElementsByTagName("Index")) skillAtlas.spriteList.Add(new UISpriteData { name = index.InnerText });
		for (int i = 1; i <= 6; i++) Child(root, "Root UI 05 ShipInfoUI/ShipInfoFrame/SkillButton/Skill/0" + i + "_SkillFrame").AddComponent<UISprite>().atlas = skillAtlas;
		// The item panels' scroll bars (read as UISlider and as UIScrollBar).
		foreach (string panel in new[] { "Root UI 99 ShipItemUI", "Root UI 99 UnitItemUI" }) Child(root, panel + "/Scroll Bar").AddComponent<UIScrollBar>();
		// The route map's scroll bar moves the space background.
		Child(root, "Root UI 01 WarpListUI/ScrollBar").AddComponent<UIScrollBar>().onChange.Add(new EventDelegate(manager.Slider_Change));
		return true;
	}
}
