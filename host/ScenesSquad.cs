// Scene builder of the squad battles (scenes named 1...): the camera with the manager, the floor,
// the UI root with the order buttons, one unit per filled FinalUnit slot (its model, planning markers
// and HUD), a few enemies, the waypoints and the bullet pool.
using UnityEngine;

public static partial class Scenes
{
	// The weapon models a unit model carries under its spine, by their muzzles.
	static readonly string[] Muzzles = { "Pistol_01/BulletShoot", "Shotgun_01/BulletShoot", "Rifle_01/BulletShoot", "CF_Rifle/BulletShoot",
		"SLZ/SLZ_Center", "Minigun_02/BulletShoot", "Railgun/BulletShoot", "Sniper_01/BulletShoot", "M1903/BulletShoot", "EMPgun_01/BulletShoot",
		"MovingBreaker/BulletShoot", "HommingLaser_01/BulletShoot", "GrenadeLauncher_01/BulletShoot", "LaserRifle_01/Laser Particle",
		"FlameThrower_01/BulletShoot", "Shield_01/BulletShoot" };

	static bool Squad(string name)
	{
		Animator.TriggerStates["OtherTrigger"] = "Base Layer.Other_Idle";
		Animator.TriggerStates["TurnEndTrigger"] = "Base Layer.Hide";
		Animator.TriggerStates["ThrowTrigger"] = "Base Layer.Throw";
		Animator.TriggerStates["SpecialTrigger"] = "Base Layer.Special";

		GameObject rig = new GameObject("CameraRig");
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.parent = rig.transform;
		camera.AddComponent<Camera>();
		GameMng mng = camera.AddComponent<GameMng>();
		Box(new GameObject("floor"), new Vector3(0, -0.5f, 0), new Vector3(1000, 1, 1000));
		mng.Obstacle_Checker = new[] { new GameObject("Obstacle_Checker_0").transform, new GameObject("Obstacle_Checker_1").transform };
		mng.EnemyScript = new GameObject("EnemyScript").AddComponent<EnemyScript>();
		mng.EnemyScript.WayPoint.Add(new GameObject("WayPoint_0").transform);
		mng.EnemyScript.WayPoint[0].position = new Vector3(0, 0, 10);
		mng.EnemyScript.WayPointCheckDistance.Add(5);
		mng.PlayerBulletPool = new GameObject("PlayerBulletPool").AddComponent<PlayerBulletPool>();

		GameObject uiRoot = new GameObject("UI Root");
		InGame_Button_Manager buttons = uiRoot.AddComponent<InGame_Button_Manager>();
		buttons.OrderFrame = Hidden(uiRoot, "01_OrderFrame");
		foreach (string button in new[] { "SubWeaponButton", "MainWeaponButton", "Order/MoveButton", "Order/ShootButton", "Order/AimedButton", "Order/ReloadButton", "Order/SupplyButton" })
			Child(buttons.OrderFrame, button);
		for (int i = 0; i < 2; i++)
		{
			buttons.OrderCancelButton[i] = Child(uiRoot, "02_ActionBar/Slot_" + i + "/OrderCancelButton");
			buttons.OrderCancelButton[i].GetComponent<UISprite>().spriteName = "Alpha";
			Child(uiRoot, "02_ActionBar/Slot_" + i + "/PlusIcon");
		}
		buttons.MoveFrame = Hidden(uiRoot, "02_ActionBar/MoveFrame");
		buttons.AttackDirectionFrame = Hidden(uiRoot, "02_ActionBar/AttackDirectionFrame");
		buttons.AttackTargetFrame = Hidden(uiRoot, "02_ActionBar/AttackTargetFrame");
		buttons.AttackFrame = Hidden(uiRoot, "02_ActionBar/AttackFrame");
		foreach (string bullets in new[] { "Bullet_1", "Bullet_3", "Bullet_5", "Bullet_All" }) Child(buttons.AttackFrame, bullets);
		foreach (GameObject frame in new[] { buttons.MoveFrame, buttons.AttackDirectionFrame, buttons.AttackTargetFrame, buttons.AttackFrame,
			Hidden(uiRoot, "02_ActionBar/ActiveTargetFrame"), Hidden(uiRoot, "02_ActionBar/SupplyTargetFrame") })
			Child(frame, "CancelButton").AddComponent<BoxCollider>();
		buttons.TurnStartButton = Child(uiRoot, "02_ActionBar/TurnStartButton");
		buttons.ResultFrame = Hidden(uiRoot, "03_ResultFrame");
		Hidden(buttons.ResultFrame, "GameOverFrame");
		Hidden(buttons.ResultFrame, "WinFrame");
		Child(buttons.ResultFrame, "ConfirmButton");
		buttons.SupplyCollider = new GameObject("SupplyCollider").transform;
		buttons.SupplyArea = Hidden(new GameObject("SupplyArea"), null).transform;
		buttons.MoveArea = new[] { Hidden(new GameObject("MoveArea_0"), null).transform, Hidden(new GameObject("MoveArea_1"), null).transform };
		Option(uiRoot);

		// The field tutorial runs before the units, so it sees the hits they take before they do.
		bool tutorial = name == "10005101N";
		if (tutorial) Tutorial(uiRoot, buttons.OrderFrame, mng);
		int[] final = XmlSaveLoad.Game_Data.FinalUnit;
		for (int slot = 0; slot < final.Length; slot++)
			if (final[slot] != -1) mng.PU.Add(Unit(uiRoot, buttons, mng.PU.Count, final[slot]));
		if (tutorial) foreach (Player_Unit unit in mng.PU) unit.transform.position += new Vector3(50, 0, 0);
		else for (int i = 0; i < 3; i++) mng.EU.Add(Enemy(i, new Vector3(-10 + 10 * i, 0, 22)));
		return true;
	}

	// The field tutorial: the squad stands (moved 50 east) up to 26 west of the weapon crate, two
	// covers and the three training targets (the enemies, hidden until the tutorial sends them in)
	// lie east of it; under the UI root the tutorial with its tooltips and end panels, and the
	// crate's button (ClickObj, off until the squad reaches the crate). The order buttons report to
	// the tutorial as well, and the attack and reload orders are hidden until the targets come.
	static void Tutorial(GameObject uiRoot, GameObject orderFrame, GameMng mng)
	{
		GameObject tutorial = Child(uiRoot, "Tutorial");
		foreach (string tip in new[] { "OrderTooltip", "MoveTooltip", "OrderCancelTooltip", "WeaponActiveTooltip", "EnemyWaveTooltip", "GuardTooltip",
			"SurvivalTooltip_01", "SurvivalTooltip_02", "BreakTooltip", "ShootTooltip", "AimShootTooltip", "ReloadTooltip", "Panel" })
			Hidden(tutorial, tip);
		GameObject end = Hidden(tutorial, "TutorialEnd");
		end.AddComponent<TweenAlpha>();
		end.AddComponent<BoxCollider>();
		Child(uiRoot, "ClickObj").AddComponent<BoxCollider>().enabled = false;
		foreach (string order in new[] { "Move", "Shoot", "Aim", "Reload" })
		{
			GameObject button = Child(orderFrame, "Order/" + (order == "Aim" ? "Aimed" : order) + "Button");
			button.SetActive(order == "Move");
			UIButtonMessage message = button.AddComponent<UIButtonMessage>();
			message.target = tutorial;
			message.functionName = order + "Order";
		}

		OldTutorialScript script = tutorial.AddComponent<OldTutorialScript>();
		script.WeaponObject = new GameObject("WeaponBox");
		script.WeaponObject.transform.position = new Vector3(70, 0, 0);
		script.GuardObj = new[] { new GameObject("Guard_0"), new GameObject("Guard_1") };
		script.GuardObj[0].transform.position = new Vector3(86, 0, 8);
		script.GuardObj[1].transform.position = new Vector3(86, 0, -8);
		script.Prefab = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			Enemy_Unit target = Enemy(i, new Vector3(125, 0, 15 * i - 15));
			target.gameObject.AddComponent<NavMeshAgent>();
			target.gameObject.SetActive(false);
			script.Prefab[i] = target.gameObject;
			mng.EU.Add(target);
		}
	}

	// One unit: the model (collider, animator, agent, sound, weapon models with their muzzles, drop
	// bodies and spinning barrels, the SkanCircle beams of a robot, the drones of a CrossFire rifle),
	// its tray and HUD, its planning markers, then its scripts.
	static Player_Unit Unit(GameObject uiRoot, InGame_Button_Manager buttons, int slot, int saveIndex)
	{
		UnitInfomation info = XmlSaveLoad.Game_Data.UnitInfo[saveIndex];
		GameObject unit = new GameObject("Unit_" + slot);
		unit.tag = "Player";
		unit.transform.position = new Vector3(-6 + 6 * slot, 0, 0);
		Box(unit, new Vector3(0, 5.5f, 0), new Vector3(3, 11, 3));
		unit.AddComponent<Animator>();
		unit.AddComponent<AudioSource>();
		unit.AddComponent<NavMeshAgent>();
		unit.AddComponent<NavMeshObstacle>();
		WeaponAIM aim = unit.AddComponent<WeaponAIM>();
		Child(unit, "Target").SetActive(false);
		foreach (string muzzle in Muzzles)
		{
			GameObject model = Child(unit, "Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/" + muzzle.Split('/')[0]);
			model.AddComponent<BoxCollider>().enabled = false;
			model.AddComponent<Rigidbody>().isKinematic = true;
			GameObject shoot = Child(model, muzzle.Split('/')[1]);
			shoot.transform.localPosition = new Vector3(0, 5.5f, 1.6f);
			shoot.AddComponent<ParticleSystem>();
			if (model.name == "Minigun_02" || model.name == "SLZ") Child(model, "Barrel").AddComponent<TweenRotation>().to = new Vector3(0, 0, 360);
		}
		if (info.UnitIndex[5] == '2')
			for (int i = 1; i <= 2; i++)
			{
				GameObject laser = Child(unit, "Skan_Circle_Body/AttackObject_" + i + "/Beam/Laser");
				laser.transform.localPosition = new Vector3(0, 5.5f, 1.6f);
				laser.AddComponent<Ingame_LaserScript>();
				laser.AddComponent<LineRenderer>();
			}
		if (info.UnitEquip[1].EquipIndex == "1000218")
			for (int i = 1; i <= 2; i++)
			{
				Child(unit, "Drone" + i + "_Position").transform.localPosition = new Vector3(i == 1 ? -3 : 3, 0, -2);
				GameObject drone = Child(unit, "CF_Drone" + i);
				drone.AddComponent<NavMeshAgent>();
				drone.AddComponent<AudioSource>();
				Child(drone, "CF_Drone/BulletShoot").AddComponent<ParticleSystem>();
				drone.AddComponent<PlayerDroneScript>();
			}

		buttons.UnitTray[slot] = Child(uiRoot, "05_UnitTray/Unit_" + slot).GetComponent<UISprite>();
		GameObject hud = Child(uiRoot, "UnitUI_" + slot);
		hud.AddComponent<HUDText>();

		GameObject markers = new GameObject(unit.name + "_Order");
		Player_Unit player = unit.AddComponent<Player_Unit>();
		player.XmlSlotNum = saveIndex;
		player.SlotNum = slot;
		player.UnitUI = hud;
		for (int i = 0; i < 2; i++)
		{
			player.MoveObject[i] = Child(markers, "MoveObject_" + i);
			player.MoveObject[i].transform.position = new Vector3(0, 100, 0);
			Child(player.MoveObject[i], "Line").AddComponent<LineRenderer>();
			GameObject area = Hidden(markers, "AttackArea_" + i);
			player.AttackArea[i] = area.AddComponent<FOV2DVisionCone>();
			player.AttackArea[i].eyes = area.AddComponent<FOV2DEyes>();
			player.AttackObject[i] = Child(markers, "AttackObject_" + i);
			player.AimingTarget_Circle[i] = Child(markers, "AimingTarget_" + i).transform;
			player.AimingTarget_Circle[i].gameObject.AddComponent<LineRenderer>();
			player.SupplyTarget_Circle[i] = Child(markers, "SupplyTarget_" + i).transform;
			player.SupplyTarget_Circle[i].gameObject.AddComponent<LineRenderer>();
			player.SupplyObject[i] = Hidden(markers, "SupplyObject_" + i);
		}
		unit.AddComponent<PlayerUnitSkill>();
		return player;
	}

	static Enemy_Unit Enemy(int i, Vector3 position)
	{
		GameObject enemy = new GameObject("Enemy_" + i);
		enemy.tag = "Enemy";
		enemy.transform.position = position;
		enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
		Box(enemy, new Vector3(0, 5.5f, 0), new Vector3(4, 11, 4));
		enemy.AddComponent<Animator>();
		Child(enemy, "TargetObj").SetActive(false);
		Enemy_Unit script = enemy.AddComponent<Enemy_Unit>();
		script.Index = "5000101";
		script.CurrentHealth = 40;
		script.Damage = 10;
		script.Distance = 30;
		script.BreakDamage = new[] { 10, 10, 10 };
		script.RewardGold = 20;
		script.RewardParticle = 5;
		script.EnemyUI = Child(enemy, "EnemyUI");
		script.EnemyUI.AddComponent<HUDText>();
		return script;
	}

	static void Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
	}

	// A child (or, with no path, the object itself) that the scene holds switched off.
	static GameObject Hidden(GameObject parent, string path)
	{
		GameObject go = path == null ? parent : Child(parent, path);
		go.SetActive(false);
		return go;
	}
}
