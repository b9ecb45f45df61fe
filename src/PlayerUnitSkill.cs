/*
 * Applies a unit's researched skills to the stats of the Player_Unit it is attached to. Characters
 * 3–4 of a ResearchIndex select a category and characters 5–6 select a skill within it, and skills
 * whose ResearchCompleteCheck is false are ignored. PassiveSkillEffect makes permanent stat
 * changes and also allocates SkillCheck, the flag array shared by the other four methods. It must
 * therefore run before ActiveSkillApply, ActiveSkillRevert, SkillActive or SkillDeActive. Those
 * methods add a conditional bonus once and take it back out, using SkillCheck so the same bonus is
 * not stacked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PlayerUnitSkill : MonoBehaviour
{
	/// <summary>
	/// Unit whose stats every method here edits; it must be assigned before Start, which reads its
	/// XmlSlotNum.
	/// </summary>
	public Player_Unit MPU;
	/// <summary>
	/// Taken from the main camera in Start; its PU list gives the party members that
	/// ActiveSkillApply inspects.
	/// </summary>
	GameMng IngameMng; 
	/// <summary>
	/// Replaced in Start with the list stored in saved game data for MPU's slot.
	/// </summary>
	public List<ResearchInfo> UnitSkillList = new List<ResearchInfo>(); //연구 스킬 리스트
	/// <summary>
	/// One flag per conditional bonus currently applied. It is recreated, and so cleared, by each
	/// PassiveSkillEffect call whose category allocates it.
	/// </summary>
	bool[] SkillCheck; //스킬 사용여부
	/// <summary>
	/// Party size seen at the end of the last ActiveSkillApply; it starts at 3 so that a change
	/// from a full party can be detected.
	/// </summary>
	int PlayerCount; //플레이어 인원 수
	/// <summary>
	/// Value of MPU.DamageCount at the last dodge update, so only new hits add dodge.
	/// </summary>
	int DamageCount; //플레이어 받은 피격 누적
	
	void Start()
	{
		// Requires a GameMng component on the main camera.
		IngameMng = Camera.main.GetComponent<GameMng>();
		UnitSkillList = XmlSaveLoad.Game_Data.UnitInfo[MPU.XmlSlotNum].UnitSkillList;
		PlayerCount = 3;
	}

	/// <summary>
	/// Applies a completed skill's permanent effect once; a repeated call stacks the += buffs and
	/// compounds the percentage cuts.
	/// </summary>
	public void PassiveSkillEffect(ResearchInfo TempSkill)
	{
		if(!TempSkill.ResearchCompleteCheck)
			return;

		// Example: an index whose characters 3–4 are "07" and 5–6 are "02" reaches the recoil
		// reduction case.
		switch(TempSkill.ResearchIndex.Substring(3, 2))
		{
		case "01":
			// The array size matches the highest SkillCheck slot that this category's conditional
			// skills use.
			SkillCheck = new bool[2];
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "01":  //근접공격력 증가
					// Assigns rather than adds, so any earlier melee damage buff is overwritten.
					MPU.MeleeWeaponDamageBuff = TempSkill.Effect[0];
					break;
				case "02":  //명령 최소 거리
					MPU.OrderDecrease = true;
					break;
				case "04":
					MPU.ShotgunFireBuff += TempSkill.Effect[0];
					break;
			}
			break;
		case "02":
			SkillCheck = new bool[1];
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "02": //입자 획득량 증가
					MPU.GetParticleBuff += TempSkill.Effect[0];
					break;
				case "04": //장비사용 거리 증가
					MPU.Supply.EquipDistance += TempSkill.Effect[0];
					break;
				case "05": //장비 폭발거리 증가
					MPU.Supply.EquipExplosionDistance += TempSkill.Effect[0];
					break;
				case "06":
					MPU.RemainMagazineBuff += TempSkill.Effect[0];
					break;
			}
			break;
		case "03":
			SkillCheck = new bool[3];
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "02": //명령 최소 거리
					MPU.OrderDecrease = true;
					break;
				case "05":  //골드 획득량 증가
					MPU.GetGoldBuff += TempSkill.Effect[0];
					break;
				case "06": //탄 요구량 감소
					MPU.NoBulletBuff += TempSkill.Effect[0];
					break;
			}
			break;
		case "04":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "01":  //조준거리 증가
					if(MPU.MainWeapon != null)
						MPU.MainWeapon.Distance += TempSkill.Effect[0];
					
					MPU.SubWeapon.Distance += TempSkill.Effect[0];
					
					break;
			}
			break;
		case "05":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "01":  //조준거리 증가
				if(MPU.MainWeapon != null)
					MPU.MainWeapon.Distance += TempSkill.Effect[0];
					
				MPU.SubWeapon.Distance += TempSkill.Effect[0];
					
					break;
			}
			break;
		case "06":
			SkillCheck = new bool[1];
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "02": //정조준 시간 감소
					// Effect[0] is a percentage: with 20 and an aim time of 2.0, the result is 2.0
					// - 2.0 * 0.2 = 1.6.
					if(MPU.MainWeapon != null)
						MPU.MainWeapon.CurrentAimtime -= MPU.MainWeapon.CurrentAimtime * (TempSkill.Effect[0] * 0.01f);
					
					MPU.SubWeapon.CurrentAimtime -= MPU.SubWeapon.CurrentAimtime * (TempSkill.Effect[0] * 0.01f);
					
					break;
				case "04":  //근접공격력 증가
					MPU.MeleeWeaponDamageBuff += TempSkill.Effect[0];
					break;
			}
			break;
		case "07":
			SkillCheck = new bool[1];
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "02": //무기반동 감소
					if(MPU.MainWeapon != null)
					{
						// Percentage cut as for aim time, then held at MinAngle so recoil cannot
						// drop below the weapon's floor.
						MPU.MainWeapon.CurrentAngle -= MPU.MainWeapon.CurrentAngle * (TempSkill.Effect[0] * 0.01f);
						
					if(MPU.MainWeapon.CurrentAngle < MPU.MainWeapon.MinAngle)
						MPU.MainWeapon.CurrentAngle = MPU.MainWeapon.MinAngle;
					}
					
					MPU.SubWeapon.CurrentAngle -= MPU.SubWeapon.CurrentAngle * (TempSkill.Effect[0] * 0.01f);
					
					if(MPU.SubWeapon.CurrentAngle < MPU.SubWeapon.MinAngle)
						MPU.SubWeapon.CurrentAngle = MPU.SubWeapon.MinAngle;
					
					break;
				case "03": //장비 사용거리 증가
					// Percentage of the current distance, rounded: 12 with 25 gives 12 +
					// RoundToInt(3) = 15. Skipped when no equipment index is set.
					if(MPU.Supply.EquipIndex != null)
						MPU.Supply.EquipDistance += Mathf.RoundToInt(MPU.Supply.EquipDistance * (TempSkill.Effect[0] * 0.01f));
					break;
				case "04":  //명령 최소 거리
					MPU.OrderDecrease = true;
					break;
				case "05":  //조준거리 증가
					if(MPU.MainWeapon != null)
						MPU.MainWeapon.Distance += TempSkill.Effect[0];
					
					MPU.SubWeapon.Distance += TempSkill.Effect[0];
					
					break;
			}
			break;
		case "08":
			SkillCheck = new bool[1];
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "02": //입자 획득량 증가
					MPU.GetParticleBuff += TempSkill.Effect[0];
					break;
				case "04":  //명령 최소 거리
					MPU.OrderDecrease = true;
					break;
				case "05":  //이동 거리 증가
					MPU.MoveDistance += TempSkill.Effect[0];
					break;
			}
			break;
		case "09":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "01": //입자, 골드 획득량 증가
					MPU.GetParticleBuff += TempSkill.Effect[0];
					// This skill uses two values: Effect[0] for particles and Effect[1] for gold.
					MPU.GetGoldBuff += TempSkill.Effect[1];
					break;
				case "02": //탄 소모량 감소
					MPU.RemainMagazineBuff += TempSkill.Effect[0];
					break;
				case "03": //장비 사용거리 증가
					if(MPU.Supply.EquipIndex != null)
						MPU.Supply.EquipDistance += Mathf.RoundToInt(MPU.Supply.EquipDistance * (TempSkill.Effect[0] * 0.01f));
					break;
			}
			break;
		case "10":
			SkillCheck = new bool[2];
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "04": //탄 요구량 감소
					MPU.NoBulletBuff += TempSkill.Effect[0];
					break;
			}
			break;
		case "21":
			SkillCheck = new bool[1];
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
				case "01":  //조준거리 증가
				if(MPU.MainWeapon != null)
					MPU.MainWeapon.Distance += TempSkill.Effect[0];
					
				MPU.SubWeapon.Distance += TempSkill.Effect[0];
					
					break;
				case "02": //수류탄 수량, 다음 탄창
					// Adds the same amount to the current magazine and to the amount reloaded for
					// the sub weapon.
					MPU.SubWeapon.Magazine += TempSkill.Effect[0];
					MPU.SubWeaponReloadBullet += TempSkill.Effect[0];
					break;
			}
			break;
		}
	}

	/// <summary>
	/// Checks each conditional skill's trigger and adds its bonus once, setting its SkillCheck flag
	/// so a later call does not add it again.
	/// </summary>
	public void ActiveSkillApply(ResearchInfo TempSkill)
	{
		if(!TempSkill.ResearchCompleteCheck)
			return;
		
		switch(TempSkill.ResearchIndex.Substring(3, 2))
		{
		case "01":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "03": //공격 시 조준이 2턴 이하면 치명타
				// Both of the first two TurnBehaviour entries must be 2 or less.
				if(MPU.TurnBehaviour[0] <= 2 && MPU.TurnBehaviour[1] <= 2 && !SkillCheck[0])
				{
					MPU.CriticalBuff += TempSkill.Effect[0];
					SkillCheck[0] = true;
				}
				break;
			case "06":
				// Fires when the party size has changed since the previous call, for example when
				// it falls from 3 to 2.
				if(PlayerCount != IngameMng.PU.Count && !SkillCheck[1])
				{
					MPU.DefaultDamage += TempSkill.Effect[0];
					SkillCheck[1] = true;
				}
				break;
			}
			break;
		case "02":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01":
				if(MPU.TurnBehaviour[0] <= 2 && MPU.TurnBehaviour[1] <= 2 && !SkillCheck[0])
				{
					MPU.DamageReduce += TempSkill.Effect[0];
					SkillCheck[0] = true;
				}
				break;
			}
			break;
		case "03":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01": //이동 시 조준이 3턴이면 하면 회피율 상승
				if(MPU.TurnBehaviour[0] == 3 && MPU.TurnBehaviour[1] == 3 && !SkillCheck[0])
				{
					MPU.DodgeBuff += TempSkill.Effect[0];
					MPU.MoveSpeed += TempSkill.Effect[1];
					SkillCheck[0] = true;
				}
				break;
			}
			break;
		case "04":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "03":
				// Caps the hit count at 30 / Effect[0]. With Effect[0] = 5 the cap is 6; if the
				// count is 8 it becomes 6, and if the last stored count was 2, dodge rises by (6 -
				// 2) * 5 = 20.
				if(MPU.DamageCount > 30 / TempSkill.Effect[0])
					MPU.DamageCount = 30 / TempSkill.Effect[0];

				MPU.DodgeBuff += (MPU.DamageCount - DamageCount) * TempSkill.Effect[0];
				// Stores the count so the next call adds dodge only for hits taken since this one.
				DamageCount = MPU.DamageCount;
				break;
			}
			break;
		case "05":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "03":
				if(MPU.DamageCount > 30 / TempSkill.Effect[0])
					MPU.DamageCount = 30 / TempSkill.Effect[0];
				
				MPU.DodgeBuff += (MPU.DamageCount - DamageCount) * TempSkill.Effect[0];
				DamageCount = MPU.DamageCount;
				break;
			}
			break;
		case "06":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01": //칼리 힐
				// Checks the first three party slots. It heals at most once per call, for the
				// first living member with a matching Index, and never above MaxHealth.
				for(int i = 0; i < 3; i++)
				{
					if(!IngameMng.PU[i].Dead)
					{
						if(IngameMng.PU[i].Index == "2000107" || IngameMng.PU[i].Index == "2000108")
						{
							MPU.CurrentHealth += TempSkill.Effect[0];
							
							if(MPU.CurrentHealth > MPU.MaxHealth)
								MPU.CurrentHealth = MPU.MaxHealth;
							
							break;
						}
					}
				}
				break;
			}
			break;
		case "07":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01":
				// Unlike the heal, this bonus is applied only once until ActiveSkillRevert clears
				// the flag.
				if(!SkillCheck[0])
				{
					for(int i = 0; i < 3; i++)
					{
						if(!IngameMng.PU[i].Dead)
						{
							if(IngameMng.PU[i].Index == "2000106" || IngameMng.PU[i].Index == "2000108")
							{
								if(MPU.MainWeapon != null)
									MPU.MainWeapon.Damage += TempSkill.Effect[0];
								
								MPU.SubWeapon.Damage += TempSkill.Effect[0];
								
								SkillCheck[0] = true;
								break;
							}
						}
					}
				}
				break;
			}
			break;
		case "08":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01":
				if(!SkillCheck[0])
				{
					for(int i = 0; i < 3; i++)
					{
						if(!IngameMng.PU[i].Dead)
						{
							if(IngameMng.PU[i].Index == "2000106" || IngameMng.PU[i].Index == "2000107")
							{
								MPU.CriticalBuff += TempSkill.Effect[0];
								
								SkillCheck[0] = true;
								break;
							}
						}
					}
				}
				break;
			}
			break;
		case "21":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "03":
				if(MPU.TurnBehaviour[0] <= 2 && MPU.TurnBehaviour[1] <= 2 && !SkillCheck[0])
				{
					MPU.DamageReduce += TempSkill.Effect[0];
					SkillCheck[0] = true;
				}
				break;
			}
			break;
		}
		
		// Recorded after every call, whichever skill was passed, for the party-size check on the
		// next call.
		PlayerCount = IngameMng.PU.Count;
	}

	/// <summary>
	/// Undoes bonuses added by ActiveSkillApply or SkillActive. Each bonus is removed only if its
	/// flag is set, so calling this twice does not subtract twice.
	/// </summary>
	public void ActiveSkillRevert(ResearchInfo TempSkill)
	{
		if(!TempSkill.ResearchCompleteCheck)
			return;
		
		switch(TempSkill.ResearchIndex.Substring(3, 2))
		{
		case "01":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "03":
				if(SkillCheck[0])
				{
					MPU.CriticalBuff -= TempSkill.Effect[0];
					SkillCheck[0] = false;
				}
				break;
			case "06":
				if(SkillCheck[1])
				{
					MPU.DefaultDamage -= TempSkill.Effect[0];
					SkillCheck[1] = false;
				}
				break;
			}
			break;
		case "02":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01":
				if(SkillCheck[0])
				{
					MPU.DamageReduce -= TempSkill.Effect[0];
					SkillCheck[0] = false;
				}
				break;
			}
			break;
		case "03":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01": //이동 시 조준이 3턴이면 하면 회피율 상승
				if(SkillCheck[0])
				{
					MPU.DodgeBuff -= TempSkill.Effect[0];
					MPU.MoveSpeed -= TempSkill.Effect[1];
					SkillCheck[0] = false;
				}
				break;
			case "03":
				if(SkillCheck[1])
				{
					MPU.CriticalBuff -= TempSkill.Effect[0];
					SkillCheck[1] = false;
				}
				break;
			case "04":
				if(SkillCheck[2])
				{
					MPU.DodgeBuff -= TempSkill.Effect[0];
					SkillCheck[2] = false;
				}
				break;
			}
			break;
		case "07":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01":
				if(SkillCheck[0])
				{
					if(MPU.MainWeapon != null)
						MPU.MainWeapon.Damage -= TempSkill.Effect[0];
					
					MPU.SubWeapon.Damage -= TempSkill.Effect[0];
					
					SkillCheck[0] = false;
				}
				break;
			}
			break;
		case "08":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "01":
				if(SkillCheck[0])
				{
					MPU.CriticalBuff -= TempSkill.Effect[0];
					
					SkillCheck[0] = false;
				}
				break;
			}
			break;
		case "21":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "03":
				if(SkillCheck[0])
				{
					MPU.DamageReduce -= TempSkill.Effect[0];
					SkillCheck[0] = false;
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Adds a conditional bonus on demand; the flag stops repeated calls from stacking it.
	/// </summary>
	public void SkillActive(ResearchInfo TempSkill)
	{
		if(!TempSkill.ResearchCompleteCheck)
			return;
		
		switch(TempSkill.ResearchIndex.Substring(3, 2))
		{
		case "01":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "03":
				if(!SkillCheck[0])
				{
					MPU.CriticalBuff += TempSkill.Effect[0];
					SkillCheck[0] = true;
				}
				break;
			}
			break;
		case "03":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "04":
				if(!SkillCheck[2])
				{
					MPU.DodgeBuff += TempSkill.Effect[0];
					SkillCheck[2] = true;
				}
				break;
			}
			break;
		case "10":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "02":
				if(!SkillCheck[0])
				{
					MPU.MoveDistance += TempSkill.Effect[0];
					SkillCheck[0] = true;
				}
				break;
			case "03":
				if(!SkillCheck[1])
				{
					MPU.DodgeBuff += TempSkill.Effect[0];
					MPU.CriticalBuff += TempSkill.Effect[1];
					SkillCheck[1] = true;
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Takes out bonuses added by SkillActive and clears their flags so they can be applied again.
	/// </summary>
	public void SkillDeActive(ResearchInfo TempSkill)
	{
		if(!TempSkill.ResearchCompleteCheck)
			return;
		
		switch(TempSkill.ResearchIndex.Substring(3, 2))
		{
		case "01":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "03":
				MPU.CriticalBuff -= TempSkill.Effect[0];
				SkillCheck[0] = false;
				break;
			}
			break;
		case "03":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "04":
				MPU.DodgeBuff -= TempSkill.Effect[0];
				SkillCheck[2] = false;
				break;
			}
			break;
		case "10":
			switch(TempSkill.ResearchIndex.Substring (5, 2))
			{
			case "02":
				// Subtracts only if the move bonus is currently applied.
				if(SkillCheck[0])
				{
					MPU.MoveDistance -= TempSkill.Effect[0];
					SkillCheck[0] = false;
				}
				break;
			case "03":
				if(SkillCheck[1])
				{
					MPU.DodgeBuff -= TempSkill.Effect[0];
					MPU.CriticalBuff -= TempSkill.Effect[1];
					SkillCheck[1] = false;
				}
				break;
			}
			break;
		}
	}
}
