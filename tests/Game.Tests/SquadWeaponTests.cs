/*
 * Tests weapons, supplies, buffs and researched skills by driving a squad scene through typed
 * commands, using the Squad, Click, Aim, Tap, TurnStart, Manager and WithTern helpers imported
 * from SquadTests. Each test builds a game through Squad, optionally editing the save first,
 * places enemies and sets stats with "set" lines, issues orders, starts the turn and waits in game
 * seconds. It then reads fields back with "get" lines and compares the printed text. Disposing the
 * Play at the end of each using block also fails the test if a script threw during it.
 */
using System;
using Xunit;
using static SquadTests;

public class SquadWeaponTests
{
	/// <summary>
	/// Sends one "get" line per field in a single Run, so the output holds only their answers. Run
	/// trims the text, and the newlines between answers become spaces: fields returning 25 and True
	/// read "25 True". A value that already contains spaces, such as a vector, keeps them, so
	/// expected strings must match exactly.
	/// </summary>
	static string Get(Play game, params string[] fields)
	{
		string[] lines = new string[fields.Length];
		for (int i = 0; i < fields.Length; i++) lines[i] = "get " + fields[i];
		return game.Run(lines).Replace(Environment.NewLine, " ");
	}

	// Vale (x 0) carries the weapon and aims three bullets at Enemy_1, moved 2.5 in front of her.
	[Theory]
	[InlineData(null, "Pistol", "9")]
	[InlineData("1000201", "Shotgun", "3")]
	[InlineData("1000202", "Rifle", "27")]
	[InlineData("1000203", "Minigun", "97")]
	[InlineData("1000216", "Minigun", "1")]
	[InlineData("1000204", "Sniper_Rifle", "2")]
	[InlineData("1000211", "Sniper_Rifle", "2")]
	[InlineData("1000205", "Taser", "2")]
	[InlineData("1000213", "MBreaker", "0")]
	[InlineData("1000217", "HommingLaser", "7")]
	[InlineData("1000206", "Rocket", "1")]
	[InlineData("1000207", "Laser", "17")]
	[InlineData("1000208", "FlameThrower", "17")]
	[InlineData("1000209", "Shield", "0")]
	public void EachWeaponsAimedAttackSpendsItsAmmoAndWoundsTheEnemy(string index, string weapon, string magazine)
	{
		// With a null index the save is left as it is and the test fires the sub weapon; otherwise
		// the main weapon in UnitEquip[1] of the second unit is replaced.
		using (Play game = Squad(save => { if (index != null) save.UnitInfo[1].UnitEquip[1] = new Equip(index); }))
		{
			string button = index == null ? "SubWeaponButton" : "MainWeaponButton";
			// Health is raised to 500 first so the check at the end has a known baseline to drop
			// below.
			game.Run("set Enemy_1 Transform position 0,0,2.5", "set Enemy_1 Enemy_Unit CurrentHealth 500");
			game.Run(Click(0, 0));
			game.Run(Aim(button, 0, 2.5f, "Bullet_3"));
			game.Run(TurnStart, "wait 5");
			string used = index == null ? "SubWeapon" : "MainWeapon";
			// Name and remaining rounds are checked as one string, such as "Rifle 27".
			Assert.Equal(weapon + " " + magazine, Get(game, "Unit_1 Player_Unit " + used, "Unit_1 Player_Unit " + used + ".Magazine"));
			Assert.True(int.Parse(Get(game, "Enemy_1 Enemy_Unit CurrentHealth")) < 500);
		}
	}

	[Fact]
	public void AShotgunShellSpreadsItsPelletsAndTheShotgunFireBuffAddsMore()
	{
		using (Play game = Squad())
		{
			game.Run("set Enemy_0 Transform position -6,0,5", "set Enemy_0 Enemy_Unit CurrentHealth 500", "set Unit_0 Player_Unit ShotgunFireBuff 2");
			game.Run(Click(-6, 0));
			game.Run(Aim("MainWeaponButton", -6, 5, "Bullet_1"));
			game.Run(TurnStart, "wait 2");
			// A single Bullet_1 shot must show eight hits of 22 in the enemy's HUD list, counting
			// the pellets the buff adds.
			Assert.Equal("[-22, -22, -22, -22, -22, -22, -22, -22]", Get(game, "Enemy_0/EnemyUI HUDText Shown"));
		}
	}

	// Vale's rifle holds 30; the accessory 1000307 (effect 209, +50%) makes it 45.
	[Theory]
	[InlineData(null, "25", "30")]
	[InlineData("1000307", "40", "45")]
	public void AReloadRefillsTheMagazineFromTheReserve(string accessory, string fired, string full)
	{
		// The accessory goes in equipment slot 2; with none, the rifle keeps its magazine of 30.
		using (Play game = Squad(save => { if (accessory != null) save.UnitInfo[1].UnitEquip[2] = new Equip(accessory); }))
		{
			game.Run(Click(0, 0));
			game.Run(Aim("MainWeaponButton", 0, 22, "Bullet_5"));
			game.Run(Tap("ReloadOrder", "01_OrderFrame/Order/ReloadButton"), Tap("WeaponSelect", "01_OrderFrame/MainWeaponButton"));
			// The queued behaviours must read [2, 4] before the turn starts.
			Assert.Equal("[2, 4]", Get(game, "Unit_1 Player_Unit TurnBehaviour"));
			game.Run(TurnStart, "wait 2.5");
			// After 2.5 seconds five rounds are gone (30 - 5 = 25, or 45 - 5 = 40) and the effect
			// text is showing, so the reload has not landed yet.
			Assert.Equal(fired + " True", Get(game, "Unit_1 Player_Unit MainWeapon.Magazine", "\"UI Root/UnitUI_1/INGAME_EFFECT_TEXT_03\" Transform gameObject.activeSelf"));
			game.Run("wait 1.5");
			// After 1.5 seconds more the magazine is back to full and the reserve reads 85.
			Assert.Equal(full + " 85", Get(game, "Unit_1 Player_Unit MainWeapon.Magazine", "Unit_1 Player_Unit MainWeapon.RemainMaxMagazine"));
		}
	}

	// Rook throws (or calls in) the supply 2.5 in front of Enemy_0, moved to 12 ahead of him.
	[Theory]
	[InlineData("1000501", "460")]
	[InlineData("1000503", "470")]
	[InlineData("1000505", "490")]
	[InlineData("1000506", "500")]
	[InlineData("1000508", "480")]
	[InlineData("1000509", "430")]
	public void AThrownSupplyBurstsOverTheEnemiesInItsRadius(string index, string health)
	{
		// Each case puts a different supply in slot 4 of the first unit, who throws it.
		using (Play game = Squad(save => save.UnitInfo[0].UnitEquip[4] = new Equip(index)))
		{
			game.Run("set Enemy_0 Transform position -6,0,12", "set Enemy_0 Enemy_Unit CurrentHealth 500");
			game.Run(Click(-6, 0));
			// The point at z 9.5 is 2.5 short of the enemy, which was moved to z 12.
			game.Run(Tap("SupplyOrder", "01_OrderFrame/Order/SupplyButton"), "point -6 9.5", "mouse down", "wait 0.1", "mouse up");
			Assert.Equal("[5, 0]", Get(game, "Unit_0 Player_Unit TurnBehaviour"));
			game.Run(TurnStart, "wait 8");
			// Only Enemy_0 loses health, by an amount that depends on the supply; Enemy_1 keeps
			// 40, showing it lies outside the radius.
			Assert.Equal(health + " 40", Get(game, "Enemy_0 Enemy_Unit CurrentHealth", "Enemy_1 Enemy_Unit CurrentHealth"));
		}
	}

	// Rook uses the supply on Vale (6 away); its effect shows before the enemies fire.
	[Theory]
	[InlineData("1000502", "Unit_1 Player_Unit CurrentHealth", "80")]
	[InlineData("1000504", "Unit_1 Player_Unit MainWeapon.RemainMaxMagazine", "90")]
	[InlineData("1000507", "Unit_1 Player_Unit CurrentShield", "20")]
	public void ASupplyOnAnAllyHealsRefillsOrShieldsIt(string index, string field, string value)
	{
		using (Play game = Squad(save => save.UnitInfo[0].UnitEquip[4] = new Equip(index)))
		{
			// Health 50 and an empty reserve give each supply something to change: 80 health, 90
			// rounds or 20 shield.
			game.Run("set Unit_1 Player_Unit CurrentHealth 50", "set Unit_1 Player_Unit MainWeapon.RemainMaxMagazine 0");
			game.Run(Click(-6, 0));
			game.Run(Tap("SupplyOrder", "01_OrderFrame/Order/SupplyButton"));
			// While the supply order waits for a target, only Unit_1 shows its target marker and
			// Unit_2 does not.
			Assert.Equal("True False", Get(game, "Unit_1/Target Transform gameObject.activeSelf", "Unit_2/Target Transform gameObject.activeSelf"));
			// Clicking the ground at (0, 0) picks Vale as the supply's target.
			game.Run(Click(0, 0));
			Assert.Equal("[5, 0]", Get(game, "Unit_0 Player_Unit TurnBehaviour"));
			game.Run(TurnStart, "wait 2");
			Assert.Equal(value, Get(game, field));
		}
	}

	[Fact]
	public void ACrossFireUnitsDronesFireAtTheNearestEnemyAndCountTheirTurnEnd()
	{
		using (Play game = Squad(save => save.UnitInfo[1].UnitEquip[1] = new Equip("1000218")))
		{
			// The equipped weapon must add two entries to PD before the turn starts.
			Assert.Equal("2", Get(game, Manager + "PD.Count"));
			game.Run(TurnStart, "wait 1");
			Assert.Equal("Enemy_1 Enemy_1", Get(game, "Unit_1 Player_Unit Drone1.TargetTransform.name", "Unit_1 Player_Unit Drone2.TargetTransform.name"));
			game.Run("wait 7");
			// After eight seconds TurnEndUnit counts 5 and Ready is false.
			Assert.Equal("5 False", Get(game, Manager + "TurnEndUnit", Manager + "Ready"));
			Assert.True(int.Parse(Get(game, "Enemy_1 Enemy_Unit CurrentHealth")) < 40);
		}
	}

	// Orb-7 (a robot: SkanCircle) sweeps its two beams over a 20-degree arc in front of it.
	[Fact]
	public void SkanCirclesBeamsSweepTheirArcAndSpendTwoRoundsAVolley()
	{
		// Adds a unit built from "2000121" and sets FinalUnit[1] to 3, which makes Unit_1 the
		// robot in this test.
		using (Play game = Squad(save => { save.UnitInfo.Add(new UnitInfomation("2000121")); save.FinalUnit[1] = 3; }))
		{
			game.Run("set Enemy_1 Transform position 0,0,12", "set Enemy_1 Enemy_Unit CurrentHealth 500");
			game.Run(Click(0, 0));
			game.Run(Tap("ShootOrder", "01_OrderFrame/Order/ShootButton"), Tap("WeaponSelect", "01_OrderFrame/SubWeaponButton"), "point 1 8", "mouse down", "mouse up");
			// The sub weapon's attack area spans the 20-degree arc.
			Assert.Equal("20", Get(game, "Unit_1 Player_Unit AttackArea[0].eyes.fovAngle"));
			game.Run(Tap("BulletApply", "02_ActionBar/AttackFrame/Bullet_All"), TurnStart, "wait 1.5");
			// After 1.5 seconds the beam is on and AttackObject_1 is turned to 351 degrees around
			// y, part way through its sweep.
			Assert.Equal("True (0.0, 351.0, 0.0)", Get(game, "Unit_1/Skan_Circle_Body/AttackObject_1/Beam/Laser Ingame_LaserScript laserOn", "Unit_1/Skan_Circle_Body/AttackObject_1 Transform localEulerAngles"));
			game.Run("wait 6");
			// The sub weapon's magazine is empty by now and the beam is off.
			Assert.Equal("0 False", Get(game, "Unit_1 Player_Unit SubWeapon.Magazine", "Unit_1/Skan_Circle_Body/AttackObject_1/Beam/Laser Ingame_LaserScript laserOn"));
			Assert.True(int.Parse(Get(game, "Enemy_1 Enemy_Unit CurrentHealth")) < 500);
		}
	}

	[Fact]
	public void AnSLZWallStandsForTheWeaponsDamageInSecondsAndTheTurnWaitsForIt()
	{
		using (Play game = Squad(save => save.UnitInfo[1].UnitEquip[1] = new Equip("1000214")))
		{
			game.Run(Click(0, 0));
			game.Run(Tap("ShootOrder", "01_OrderFrame/Order/ShootButton"), Tap("WeaponSelect", "01_OrderFrame/MainWeaponButton"), "point 1 12", "mouse down", "mouse up");
			game.Run(Tap("BulletApply", "02_ActionBar/AttackFrame/Bullet_All"), TurnStart, "wait 2");
			// Two seconds in, the magazine is spent and the wall is standing.
			Assert.Equal("0 True", Get(game, "Unit_1 Player_Unit MainWeapon.Magazine", "PlayerBulletPool/SLZWall Transform gameObject.activeSelf"));
			game.Run("wait 17");
			// Nineteen seconds in, the wall still stands and the unit's turn has not ended.
			Assert.Equal("True False", Get(game, "PlayerBulletPool/SLZWall Transform gameObject.activeSelf", "Unit_1 Player_Unit TurnEnd"));
			game.Run("wait 3");
			// Twenty-two seconds in, the wall is gone and the turn has ended.
			Assert.Equal("False True", Get(game, "PlayerBulletPool/SLZWall Transform gameObject.activeSelf", "Unit_1 Player_Unit TurnEnd"));
		}
	}

	[Fact]
	public void ACriticalDoublesAShotAndTheNoBulletBuffKeepsTheRound()
	{
		using (Play game = Squad())
		{
			// At 100, the critical buff applies to every shot and the no-bullet buff keeps every
			// round.
			game.Run("set Enemy_1 Transform position 0,0,5", "set Enemy_1 Enemy_Unit CurrentHealth 500", "set Unit_1 Player_Unit CriticalBuff 100", "set Unit_1 Player_Unit NoBulletBuff 100");
			game.Run(Click(0, 0));
			game.Run(Aim("MainWeaponButton", 0, 5, "Bullet_3"));
			game.Run(TurnStart, "wait 2.5");
			// Each of the three hits shows -40, the doubled hit, and the magazine still reads 30.
			Assert.Equal("[-40, -40, -40] 30", Get(game, "Enemy_1/EnemyUI HUDText Shown", "Unit_1 Player_Unit MainWeapon.Magazine"));
		}
	}

	[Fact]
	public void PanicWidensThePistolsSpreadByHalfItsAngle()
	{
		using (Play game = Squad())
		{
			// A panic status of 100 gives both weapons a spread debuff of 15 after the turn runs.
			game.Run("set Unit_1 Player_Unit PanicStatus 100", TurnStart, "wait 3");
			Assert.Equal("15 15", Get(game, "Unit_1 Player_Unit SubWeaponAngleDebuff", "Unit_1 Player_Unit MainWeaponAngleDebuff"));
			game.Run(Click(0, 0));
			game.Run(Tap("ShootOrder", "01_OrderFrame/Order/ShootButton"), Tap("WeaponSelect", "01_OrderFrame/SubWeaponButton"));
			// The pistol's arc becomes 45, its 30 degrees plus the 15 debuff, which is half its
			// angle.
			Assert.Equal("45", Get(game, "Unit_1 Player_Unit AttackArea[0].eyes.fovAngle"));
		}
	}

	// Sable's researched skills: two moves raise dodge and speed for the turn (1010301), moving
	// raises dodge while it lasts (1010304); both are back to normal after the turn.
	[Fact]
	public void SablesResearchRaisesDodgeAndSpeedForADoubleMoveAndTheTurnEndTakesItBack()
	{
		using (Play game = Squad(save =>
		{
			// Marks the first four skills of the third unit as researched, writing each changed
			// entry back into the list.
			for (int i = 0; i < 4; i++) { ResearchInfo skill = save.UnitInfo[2].UnitSkillList[i]; skill.ResearchCompleteCheck = true; save.UnitInfo[2].UnitSkillList[i] = skill; }
		}))
		{
			game.Run(Click(6, 0));
			game.Run(Tap("MoveOrder", "01_OrderFrame/Order/MoveButton"), "point 6 12", "mouse down", "mouse up");
			game.Run(TurnStart, "wait 1");
			// One second into the move, dodge is raised to 15 and the agent's speed to 4.
			Assert.Equal("15 4", Get(game, "Unit_2 Player_Unit DodgeBuff", "Unit_2 NavMeshAgent speed"));
			game.Run("wait 6");
			// Once the turn ends, dodge is back to 0 and MoveSpeed to 3.
			Assert.Equal("False 0 3", Get(game, Manager + "Ready", "Unit_2 Player_Unit DodgeBuff", "Unit_2 Player_Unit MoveSpeed"));
		}
	}

	[Fact]
	public void TernsCloakHidesHerFromTheEnemies()
	{
		using (Play game = Squad(WithTern))
		{
			game.Run(Click(6, 0));
			game.Run(Tap("SupplyOrder", "01_OrderFrame/Order/SupplyButton"), TurnStart, "wait 4");
			// The cloaked unit is invisible and has lost 5 health (95).
			Assert.Equal("True 95 False", Get(game, "Unit_2 Player_Unit InvisibleCheck", "Unit_2 Player_Unit CurrentHealth", Manager + "Ready"));
		}
	}
}
