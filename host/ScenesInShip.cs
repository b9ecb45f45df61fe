// Scene builder of the ship battle (02_InShip).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// Vessel codes with a ship model: the player's ships, and the other vessels (enemies, NPCs).
	static readonly string[] UserVessels = { "10101", "10110", "10102", "10103", "10104", "10105" };
	/// <summary>
	/// Each code here is paired with the one otherShip prefab at the end of InShip, so every enemy
	/// or NPC vessel shares one model with a hull radius of 8.
	/// </summary>
	static readonly string[] OtherVessels = { "40101", "40102", "40103", "40104", "40105" };

	/// <summary>
	/// Builds the battle scene. The camera and the InShip root with its loader and orbit come
	/// first, then the UI tree and the prefabs. InShip_LevelManager is added last, and its fields
	/// are set right after AddComponent. Always returns true.
	/// </summary>
	static bool InShip()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		GameObject root = new GameObject("InShip");
		root.AddComponent<InShip_LoadDB>();
		MouseOrbitV2 orbit = root.AddComponent<MouseOrbitV2>();
		// The orbit's anchor is a separate object that starts switched off.
		orbit.anchorTarget = new GameObject("CameraAnchor").transform;
		orbit.anchorTarget.gameObject.SetActive(false);

		GameObject ui = new GameObject("UI Root");
		// The settings object is filled in step by step while the UI children are made, and it
		// reaches the level manager only at the lm.gui_Setting assignment.
		InShip_LevelManager.GUI_Setting gui = new InShip_LevelManager.GUI_Setting();
		// Option also clears the graphic check marks and wires the sliders. Only its transform is
		// kept, as the option root.
		gui._OptionUIRoot = Option(ui).transform;
		gui.ui_BasicRoot = Child(ui, "BasicRoot");
		// A label named by its text key; no settings field points to it.
		Child(ui, "BasicRoot/Mission/INSHIP_UI_TEXT_01").AddComponent<UILabel>();
		gui.ui_MissionTitle = Label(ui, "BasicRoot/Mission/DMissionTitle");
		gui.ui_MissionSubtitle = Label(ui, "BasicRoot/Mission/DMissionSubtitle");
		gui.ui_MissionWinCondition = Label(ui, "BasicRoot/Mission/DWinCondition");
		gui.ui_MissionLoseCondition = Label(ui, "BasicRoot/Mission/DLoseCondition");
		gui.ui_MissionCautionWinCondition = Label(ui, "BasicRoot/Mission/DCautionWinCondition");
		gui.ui_MissionCautionLoseCondition = Label(ui, "BasicRoot/Mission/DCautionLoseCondition");
		// Three ally status entries, for BasicRoot/Fleet/Unit_00 through Unit_02.
		gui.bb_AllyUnitStatus = Enumerable.Range(0, 3).Select(i => new UI_AllyShipInteractive { thisOBJ = Child(ui, "BasicRoot/Fleet/Unit_0" + i) }).ToArray();
		// Skill_00 through Skill_05 get no component; looking them up is enough to put them in the
		// tree.
		for (int i = 0; i < 6; i++) Child(ui, "BasicRoot/Skill/Skill_0" + i);
		gui.bb_CamRotMode = Child(ui, "BasicRoot/CamRotMode").AddComponent<UISprite>();
		gui.bb_CamSlideMode = Child(ui, "BasicRoot/CamSlideMode").AddComponent<UISprite>();
		gui.ui_CamModeRoot = Child(ui, "CamModeRoot");
		gui.ui_DialogueRoot = Child(ui, "DialogueRoot");
		gui.ui_DialogueRoot.SetActive(false);
		gui._SelectShipInfoUIRoot = Child(ui, "ShipInfoRoot").transform;
		gui._ResultUIRoot = Child(ui, "ResultRoot").transform;
		Label(ui, "ResultRoot/DResultLabel");
		// Each of the three lose-frame units gets three sprites: on the frame itself (empty
		// suffix), on Icon and on Status, nine in all.
		for (int i = 0; i < 3; i++)
			foreach (string sprite in new[] { "", "/Icon", "/Status" })
				Child(ui, "ResultRoot/LoseFrame/Unit_0" + i + sprite).AddComponent<UISprite>();
		Child(ui, "ResultRoot/GameOverFrame/Unit").AddComponent<UISprite>();
		Child(ui, "ResultRoot/GameOverFrame/Unit/Icon").AddComponent<UISprite>();
		Label(ui, "ResultRoot/GameOverFrame/ScoreLabel");
		Label(ui, "ResultRoot/GameOverFrame/StatLabel");
		gui._QuitUIRoot = Child(ui, "QuitRoot").transform;
		gui._QuitUIRoot.gameObject.SetActive(false);
		gui._CheatUIRoot = Child(ui, "Cheat");
		Child(ui, "Cheat/WinCheat");
		Child(ui, "Cheat/LoseCheat");
		gui.selectPointer = new GameObject("SelectPointer");
		gui.selectTarget = new GameObject("SelectTarget");
		gui.A_SourceBGM = Child(ui, "BGM").AddComponent<AudioSource>();
		gui.A_SourceButton = Child(ui, "ButtonSound").AddComponent<AudioSource>();
		gui.A_SourceSystem = Child(ui, "SystemSound").AddComponent<AudioSource>();

		// Prefabs the manager clones: the ship models (with their skill-object launcher).
		GameObject prefabs = new GameObject("Prefabs");
		// The launcher is made by Model, so it sits inactive under Prefabs, like every prefab part
		// here.
		GameObject launcher = Model(prefabs, "SkillObject");
		InShip_PerfusionOBJ perfusion = launcher.AddComponent<InShip_PerfusionOBJ>();
		// Marks this as the root launcher and starts it with empty lists for the shells and
		// explosions it creates.
		perfusion.isRootOBJ = true;
		perfusion.instPerfusionOBJ = new List<GameObject>();
		perfusion.instPerfusionExplosionEFF = new List<ParticleSystem>();
		perfusion.perfusionOBJ = Model(launcher, "Shell");
		perfusion.perfusionOBJ.AddComponent<Rigidbody>();
		perfusion.perfusionOBJ.AddComponent<SphereCollider>();
		// The shell carries its own InShip_PerfusionOBJ, with isRootOBJ left unset.
		perfusion.perfusionOBJ.AddComponent<InShip_PerfusionOBJ>();
		perfusion.perfusionExplosionEFF = Model(launcher, "Explosion");
		GameObject particle = Model(perfusion.perfusionExplosionEFF, "Particle");
		particle.AddComponent<ParticleSystem>();
		// The particle is switched back on, so it is active in the hierarchy whenever an explosion
		// copy is.
		particle.SetActive(true);
		// Ally hulls get radius 10 and other hulls radius 8; both models share the same launcher.
		GameObject allyShip = ShipModel(prefabs, "AllyShip", 10f, launcher);
		GameObject otherShip = ShipModel(prefabs, "OtherShip", 8f, launcher);

		InShip_LevelManager lm = root.AddComponent<InShip_LevelManager>();
		lm.gui_Setting = gui;
		lm._SoundOBJ = new GameObject("SoundManager").AddComponent<InShip_SoundManager>();
		lm._PoolsOBJ = new GameObject("Pools");
		lm.WarpEndEffOBJ = Resources.Load("Prefab/InShip/WarpArriveEff") as GameObject;
		// Two wave spawn points: the first has one point and the second has two.
		lm.waveSpownPoint = new[]
		{
			new InShip_LevelManager.WaveSpownPoint { wavePoint = new[] { new Vector3(0f, 0f, -20f) } },
			new InShip_LevelManager.WaveSpownPoint { wavePoint = new[] { new Vector3(0f, 0f, 30f), new Vector3(40f, 0f, 60f) } },
		};
		// No mission objects. Each of the six user codes maps to the allyShip prefab.
		lm.shipOBJsData = new InShip_LevelManager.ShipOBJsData
		{
			missionOBJs = new InShip_LevelManager.ShipOBJAttribute[0],
			allyShips = UserVessels.Select(c => new InShip_LevelManager.ShipOBJAttribute(c, allyShip)).ToArray(),
			enemyShips = OtherVessels.Select(c => new InShip_LevelManager.ShipOBJAttribute(c, otherShip)).ToArray(),
		};
		return true;
	}

	static UILabel Label(GameObject parent, string path) { return Child(parent, path).AddComponent<UILabel>(); }

	// A prefab part: a plain object (GetComponent finds only what it holds), inactive until cloned.
	static GameObject Model(GameObject parent, string name)
	{
		// The part is parented first and then switched off, so the whole prefab subtree stays
		// inactive until it is cloned.
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(false);
		return go;
	}

	// A ship model: its hull body (collider of the ship's radius), status and skills.
	static GameObject ShipModel(GameObject parent, string name, float volume, GameObject launcher)
	{
		GameObject ship = Model(parent, name);
		GameObject body = Model(ship, "Body");
		// The body is switched back on so that it becomes active once its ship is.
		body.SetActive(true);
		// The collider radius uses the same volume as max_Volume; for example, the ally ship gives
		// 10 to both.
		body.AddComponent<SphereCollider>().radius = volume;
		InShip_Status status = ship.AddComponent<InShip_Status>();
		// The hull body and the moving object are separate: the collider child and the ship
		// itself.
		status.shipBody = body;
		status.shipMobilityBody = ship;
		status.max_Volume = volume;
		InShip_Skill skill = ship.AddComponent<InShip_Skill>();
		// The skill reads the ship's status and fires through the shared launcher.
		skill.IS = status;
		skill.perfusionOBJ = launcher;
		return ship;
	}
}
