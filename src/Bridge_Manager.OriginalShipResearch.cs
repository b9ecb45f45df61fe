/*
 * Applies the effect of one finished research entry to a ship's data and returns the ship.
 * OriginalShipResearch picks a branch from the research index string. Most branches search the
 * ship's skill list for a target skill, build a new ShipSkillInfo from it, change its stats by the
 * research slot's Effect numbers, and store it back at the same position. A few branches change
 * ship-wide numbers directly, and many only set a skill's research flags to true. Index strings
 * with no branch, or with an empty branch, leave the ship as it was.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class Bridge_Manager : MonoBehaviour

{
    /// <summary>
    /// Takes the ship, the position of the finished research in Ship.ShipResearch, and that
    /// research's index string. The index string only chooses the branch, and every amount comes
    /// from Ship.ShipResearch[ResearchSlotNum].Effect, so ResearchSlotNum must be a valid position
    /// whenever a branch reads it. Nothing here records that an effect was applied, so calling this
    /// twice with the same arguments stacks additive effects: a ShipMaxHealth bonus of 50 adds 100
    /// in total.
    /// </summary>
    private ShipInfomation OriginalShipResearch(ShipInfomation Ship, int ResearchSlotNum, string _ResearchIndex)
    {
        // Counts how many skills the current branch has changed. Each search loop stops once it
        // reaches that branch's target: 1 for most branches, 3 or 4 for the multi-skill ones. When
        // the target is 1, only the first matching skill in list order is changed.
        int CheckValue = 0;

        // A string switch compares the whole index exactly, character for character. An index with
        // no case falls out of the switch, and the ship comes back untouched.
        switch (_ResearchIndex)
        {
            // Scales the area of the skill whose indexCode is 10205: effRange is multiplied by
            // Effect[0]. For example, 200 with an effect of 1.25 becomes 250. SkillEffectRange
            // then takes the integer part of the result, so 250.9 would become 250.
            case "1020101":
                //광역 레이저 : 광속 레이저 효과 범위 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 10205)
                    {
                        // The edited entry is a new ShipSkillInfo built from the current one and
                        // then assigned back at index i. The same position is reused, so the list
                        // keeps its length and order and later searches see the edited entry.
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.effRange *= Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        // SkillEffectRange is an int copy of effRange and is refreshed right after
                        // effRange changes. Without this, the two fields would disagree after the
                        // research.
                        _Info.SkillEffectRange = (int)_Info.SkillMainInfo.effRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    // This check sits after the match test, so the loop ends on the same pass that
                    // made the first change. If no skill has code 10205, the loop runs to the end
                    // and changes nothing.
                    if (CheckValue == 1)
                        break;
                }
                break;


            // Empty branch: this index reaches the return with the ship unchanged.
            case "1020102":
                //기절 레이저
                break;


            // Adds Effect[0] to Guide_Time and Effect[1] to Weapon_Time of the skill with
            // indexCode 10203, so the slot's Effect needs at least two entries. Only Weapon_Time
            // has its int copy refreshed here: WeaponTime becomes the integer part, e.g. 3 + 1.5 =
            // 4.5 gives 4.
            case "1020103":
                //차원 레이저 : 광속 레이저 조준 시간 증가, 발사 주기 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 10203)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillWeaponInfo.Guide_Time += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillWeaponInfo.Weapon_Time += Ship.ShipResearch[ResearchSlotNum].Effect[1];
                        _Info.WeaponTime = (int)_Info.SkillWeaponInfo.Weapon_Time;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Targets the first skill whose weaponType text has '2' as its fifth character, rather
            // than a fixed skill code. The null test and the Length > 4 test must come first,
            // because reading position 4 of a null or shorter string would throw. A weaponType of
            // four characters is skipped.
            case "1020104":
                //유도 레이저 : 광속 레이저 점사 유도 기능 사용 시 파워 사용량 감소
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "2")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                // usePowerInterval is lowered by Effect[0] with no lower bound,
                                // e.g. 5 - 2 = 3. SkillPowerUse is copied from it without a cast,
                                // so both hold the same value afterwards. An effect larger than
                                // the current value leaves zero or less.
                                _Info.SkillMainInfo.usePowerInterval -= Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillPowerUse = _Info.SkillMainInfo.usePowerInterval;

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch: finds the skill whose SkillIndex equals Effect[0] written as text,
            // and sets both research flags to true. The comparison is between strings, so the
            // number's text form must match SkillIndex exactly. If no skill matches, nothing
            // changes.
            case "1020105":
                //차압 레이저 : V파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        // The flag inside SkillMainInfo and the SkillResearchType field on the
                        // entry are both set, so code reading either field gets true.
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Same unlock pattern as the previous branch. Which skill is chosen depends only on
            // this slot's Effect[0], not on the index string.
            case "1020106":
                //중력 레이저 : VI파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch. It stops at the first skill whose SkillIndex matches, so a second
            // entry with the same index text keeps its old flags.
            case "1020107":
                //재규어 미사일 : VII파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;







            // Adds Effect[0] to ObjectMaxCount of skill 11205 and refreshes SkillObjectMaxCount as
            // its integer part, e.g. 3 + 2 = 5. A fractional total such as 5.5 would count as 5.
            case "1020201":
                //전광 개틀링 : 전광 개틀링 운석 파편 최대 생성 수 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 11205)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ObjectMaxCount += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillObjectMaxCount = (int)_Info.SkillMainInfo.ObjectMaxCount;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Lowers usePowerInterval of skill 11204 by Effect[0] and copies it to SkillPowerUse.
            // The arithmetic is the same as the weaponType-based power branches, but the skill is
            // chosen by code here.
            case "1020202":
                //자기장 터렛 : 자기장 터렛 파워 사용량 감소
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 11204)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.usePowerInterval -= Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillPowerUse = _Info.SkillMainInfo.usePowerInterval;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Finds the first skill with '1' at position 4 of weaponType and adds the single value
            // Effect[0] to all three BreakeType fields. For example, 10, 20 and 30 with an effect
            // of 5 become 15, 25 and 35. No int copy is refreshed in this branch.
            case "1020203":
                //연하무 어뢰 : 연하무 어뢰 추가 증가 브레이크 인디케이터 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "1")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                _Info.SkillWeaponInfo.BreakeType01 += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillWeaponInfo.BreakeType02 += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillWeaponInfo.BreakeType03 += Ship.ShipResearch[ResearchSlotNum].Effect[0];

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Empty branch; the ship is returned as received.
            case "1020204":
                //대궁파 어뢰 : 없음
                break;


            // Unlocks by the fixed SkillIndex "11102" instead of reading Effect[0]. This branch
            // never touches ShipResearch, so ResearchSlotNum has no effect on it.
            case "1020205":
                //물대포 : W파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == "11102")
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on this slot's Effect[0], using the same string comparison as
            // the other unlock branches.
            case "1020206":
                //적응형 쉴드 : 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;







            // Same BreakeType bonus as 1020203, but applied to the first skill with '2' at
            // position 4 of weaponType.
            case "1020301":
                //열분산 어뢰 : 열분산 어뢰 추가 증가 브레이크 인디케이터 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "2")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                _Info.SkillWeaponInfo.BreakeType01 += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillWeaponInfo.BreakeType02 += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillWeaponInfo.BreakeType03 += Ship.ShipResearch[ResearchSlotNum].Effect[0];

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Two separate searches run in turn. The first raises Weapon_View_Distance of the
            // first skill with '2' at position 4 and sets its SkillUseRange from that. The second
            // raises useRange of skill 12203 and sets its SkillUseRange from useRange. If one
            // skill passes both tests, the second write decides its SkillUseRange.
            case "1020302":
                //비선 대포 : 비선 대포 사정거리 증가, 표시거리 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "2")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                _Info.SkillWeaponInfo.Weapon_View_Distance += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillUseRange = (int)_Info.SkillWeaponInfo.Weapon_View_Distance;

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }

                // The reset is required here. Left at 1 from the first loop, the second loop would
                // break after checking only index 0 and miss skill 12203 anywhere later in the
                // list.
                CheckValue = 0;

                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 12203)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        // Example: a useRange of 12 with an effect of 3 becomes 15, and
                        // SkillUseRange becomes 15.
                        _Info.SkillMainInfo.useRange += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillUseRange = (int)_Info.SkillMainInfo.useRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Power-cost reduction for the first skill with '2' at position 4 of weaponType, with
            // the same arithmetic as 1020104. Both branches scan the list in the same order, so if
            // both are applied the same skill is lowered twice, e.g. 6 - 1 - 1 = 4.
            case "1020303":
                //비선 어뢰 : 비선 대포 점사 유도 사용시 파워 사용량 감소
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "2")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                _Info.SkillMainInfo.usePowerInterval -= Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillPowerUse = _Info.SkillMainInfo.usePowerInterval;

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Adds Effect[0] to useRange of skill 12205 and refreshes SkillUseRange as the integer
            // part of the sum.
            case "1020304":
                //비선 어뢰 : 유도 비선 어뢰 사정거리 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 12205)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.useRange += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillUseRange = (int)_Info.SkillMainInfo.useRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch. Only the flags change; stats of the matched skill are left as they
            // were.
            case "1020305":
                //광속추진 장치 : X파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0] of the given slot.
            case "1020306":
                //운석 밀치기 : XI파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;

            // Unlock branch. An Effect[0] that matches no SkillIndex leaves every skill as it was,
            // and no error is raised.
            case "1020307":
                //지진파 : XII파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;






            // Empty branch with only a break; the ship is returned unchanged.
            case "1020401":
                break;


            // Ship-wide change with no skill search: Effect[0] is added straight to
            // ShipEnergyRecovery, so it applies even when the skill list is empty.
            case "1020402":
                //가이아 전지 : 파워 회복 속도 증가
                Ship.ShipEnergyRecovery += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                break;


            // Changes up to four skills whose indexCode is one of 13203, 13204, 13205 or 13206.
            // Each gets Effect[0] added to ObjectMaxCount, Effect[1] added to LifeTime and
            // Effect[2] added to Speed, so the slot needs at least three effects.
            case "1020403":

                //그림자 미러 : 전술드론 소환물 최대 수량, 생존 시간, 이동 속도 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 13203 || Ship.ShipSkill[i].SkillMainInfo.indexCode == 13204
                        || Ship.ShipSkill[i].SkillMainInfo.indexCode == 13205 || Ship.ShipSkill[i].SkillMainInfo.indexCode == 13206)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ObjectMaxCount += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillObjectMaxCount = (int)_Info.SkillMainInfo.ObjectMaxCount;
                        // LifeTime and Speed live on SkillObjInfo and have no int copy refreshed
                        // here, unlike ObjectMaxCount.
                        _Info.SkillObjInfo.LifeTime += Ship.ShipResearch[ResearchSlotNum].Effect[1];
                        _Info.SkillObjInfo.Speed += Ship.ShipResearch[ResearchSlotNum].Effect[2];

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    // The stop target of 4 counts changes, not distinct codes, so two entries with
                    // the same code both count. With fewer than four matches, the loop scans the
                    // whole list.
                    if (CheckValue == 4)
                        break;
                }
                break;


            // Empty branch; nothing is read or changed.
            case "1020404":
                //삼각형 미러
                break;


            // Unlock branch. Like the others, it reads Effect[0] even though only the flags are
            // written.
            case "1020405":

                //증폭파 : Y파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020406":

                //나선파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020407":
                //81파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;




            // Effect[0] is added to ShipMaxHealth only; no other health field is touched here.
            case "1020501":
                //점성체 장치 : 배의 최대 내구도 증가
                Ship.ShipMaxHealth += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                break;


            // Adds Effect[0] to useRange of skill 14204 and refreshes SkillUseRange from it, e.g.
            // 8 + 2 = 10.
            case "1020502":
                //점성체 락파워 : 점성체 락스 파워 사용 범위 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 14204)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.useRange += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillUseRange = (int)_Info.SkillMainInfo.useRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Subtracts Effect[0] from BreakRecoveryTime on the ship itself. Nothing bounds the
            // result, so an effect larger than the current time leaves zero or less.
            case "1020503":
                //점성체 부스터 : 야전 수리 함체 회복 기능 스킬 게이지 충전 시간 감소
                Ship.BreakRecoveryTime -= Ship.ShipResearch[ResearchSlotNum].Effect[0];
                break;


            // Empty branch; the ship is returned as received.
            case "1020504":
                //점성체 플레이팅
                break;


            // Unlock branch keyed on Effect[0].
            case "1020505":
                //원형 기동 장치 : Z파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020506":
                //구형 고출력 기동 장치 : VI파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020507":
                //원형 초 고출력 기동 장치 : DII파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;






            // Same BreakeType bonus as 1020203. It selects the first skill with '1' at position 4
            // in the same list order, so applying both adds both effects to that one skill.
            case "1020601":
                //심장형 벤젠 어뢰 : 브레이크 인디케이터 추가 증가 브레이크 인디케이터 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "1")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                _Info.SkillWeaponInfo.BreakeType01 += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillWeaponInfo.BreakeType02 += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillWeaponInfo.BreakeType03 += Ship.ShipResearch[ResearchSlotNum].Effect[0];

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Adds Effect[0] to Weapon_Time of skill 17101 and refreshes WeaponTime as its integer
            // part, e.g. 6 + 2.5 = 8.5 gives 8.
            case "1020602":
                //심장형 태양 검 : 심장형 태양 검 지속 시간 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 17101)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillWeaponInfo.Weapon_Time += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.WeaponTime = (int)_Info.SkillWeaponInfo.Weapon_Time;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Empty branch; the ship is returned as received.
            case "1020603":
                //심장형 센터
                break;


            // Unlock branch keyed on Effect[0].
            case "1020604":
                //심장 방사포 : W파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;







            // Weapon_Damage grows by Effect[0] percent of itself. For example, 200 with 15 gives
            // 200 + 200 × 15 × 0.01 = 230, and WeaponDamage takes the integer part. This targets
            // the first skill with '1' at position 4 of weaponType.
            case "1020701":
                //심장형 포격기 : 심장형 포격기 피해량 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "1")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                _Info.SkillWeaponInfo.Weapon_Damage += _Info.SkillWeaponInfo.Weapon_Damage * Ship.ShipResearch[ResearchSlotNum].Effect[0] * 0.01f;
                                _Info.WeaponDamage = (int)_Info.SkillWeaponInfo.Weapon_Damage;

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Adds Effect[0] to Weapon_View_Distance of the first skill with '1' at position 4 and
            // refreshes WeaponRange from it. The '2' branches instead write SkillUseRange from the
            // same field.
            case "1020702":
                //심장형 포격기 : 심장형 포격기 사정거리 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "1")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                _Info.SkillWeaponInfo.Weapon_View_Distance += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.WeaponRange = (int)_Info.SkillWeaponInfo.Weapon_View_Distance;

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Adds Effect[0] to Bullet_Speed of the skill with indexCode 10203, the same code that
            // 1020103 edits. No int copy is updated.
            case "1020703":
                //심장형 대포 : 심장형 대포 탄속 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 10203)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillWeaponInfo.Bullet_Speed += Ship.ShipResearch[ResearchSlotNum].Effect[0];

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Picks the first skill whose SkillWeaponIndex is not the text "0" and multiplies its
            // Bullet_to_Bullet_Speed by Effect[0], e.g. 4 × 1.5 = 6. An effect of 0 would reduce
            // it to zero. A null SkillWeaponIndex also passes this test.
            case "1020704":
                //피견갑
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillWeaponIndex != "0")
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillWeaponInfo.Bullet_to_Bullet_Speed *= Ship.ShipResearch[ResearchSlotNum].Effect[0];

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020705":
                //분류 : Y파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020706":
                //심장 굴절 쉴드 : Z파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;







            // Same ShipMaxHealth addition as 1020501, so having both researches applied stacks the
            // two effects.
            case "1020801":
                //물결 위장체 : 배의 최대 내구도 증가
                Ship.ShipMaxHealth += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                break;


            // Adds Effect[0] to Weapon_Time of skill 19104, so a negative effect shortens it.
            // WeaponTime follows as the integer part.
            case "1020802":
                //물결 TNT : 물결 TNT 발사 주기 변경
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 19104)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillWeaponInfo.Weapon_Time += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.WeaponTime = (int)_Info.SkillWeaponInfo.Weapon_Time;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // For skill 19205, effValue02 is multiplied by Effect[0] and effValue03 grows by
            // Effect[1] percent. For example, 2 × 1.5 = 3, and 40 with 25 gives 40 + 40 × 25 ×
            // 0.01 = 50. The slot needs at least two effects.
            case "1020803":
                //물결 분쇄기 : 물결 분쇄기 운석 파괴력, 장갑 파괴력 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 19205)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.effValue02 *= Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillMainInfo.effValue03 += _Info.SkillMainInfo.effValue03 * Ship.ShipResearch[ResearchSlotNum].Effect[1] * 0.01f;
                        // effValue02 and effValue03 have no separate int copies, so the entry is
                        // stored back right after the two edits.
                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Empty branch; the ship is returned as received.
            case "1020804":
                //물결 미러 : 없음
                break;


            // Unlock branch keyed on Effect[0].
            case "1020805":
                //물결 여파 : S파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020806":
                //P패 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Same as the first search of 1020302: it raises Weapon_View_Distance of the first
            // skill with '2' at position 4 and copies it into SkillUseRange, so the two researches
            // stack on that skill.
            case "1020901":
                //물결 비선 대포 : 물결 비선 대포 표시거리 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.weaponType != null)
                    {
                        if (Ship.ShipSkill[i].SkillMainInfo.weaponType.Length > 4)
                        {
                            if (Ship.ShipSkill[i].SkillMainInfo.weaponType[4].ToString() == "2")
                            {
                                ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                                _Info.SkillWeaponInfo.Weapon_View_Distance += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                                _Info.SkillUseRange = (int)_Info.SkillWeaponInfo.Weapon_View_Distance;

                                Ship.ShipSkill[i] = _Info;

                                CheckValue += 1;
                            }
                        }
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Empty branch.
            case "1020902":
                //물결 어뢰 관
                break;


            // Empty branch.
            case "1020903":
                //물결 어뢰
                break;


            // Unlock branch keyed on Effect[0].
            case "1020904":
                //물결 물 대포 : V파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020905":
                //물결 식인어뢰 관 : AA파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1020906":
                //AB파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;







            // Adds Effect[0] to ShipSpeed on the ship itself, with no skill search and no bound.
            case "1021001":
                //물결 전쟁의 서막 : 배의 추진 속도 증가
                Ship.ShipSpeed += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                break;


            // Empty branch; the ship is returned as received.
            case "1021002":
                //물결 전쟁의 정점
                break;


            // Unlock branch keyed on Effect[0].
            case "1021003":
                //AC파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1021004":
                //AD파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Adds the single value Effect[0] to effValue01, effValue02 and effValue03 of skill
            // 16202, e.g. 1, 2 and 3 with an effect of 1 become 2, 3 and 4.
            case "1021101":
                //소용돌이 위장체 : 파동 약화장치, 가속장치 효과 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 16202)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.effValue01 += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillMainInfo.effValue02 += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillMainInfo.effValue03 += Ship.ShipResearch[ResearchSlotNum].Effect[0];

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // For skill 16204, effValue01 grows by Effect[0] percent and effRange gains Effect[1].
            // SkillEffectRange takes the integer part, e.g. 10 + 2.5 = 12.5 gives 12.
            case "1021102":
                //소용돌이 파도 조종
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 16204)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.effValue01 += _Info.SkillMainInfo.effValue01 * Ship.ShipResearch[ResearchSlotNum].Effect[0] * 0.01f;
                        _Info.SkillMainInfo.effRange += Ship.ShipResearch[ResearchSlotNum].Effect[1];
                        _Info.SkillEffectRange = (int)_Info.SkillMainInfo.effRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Changes up to three skills, any with indexCode 50101, 50102 or 50103, adding
            // Effect[0] to each useRange and refreshing SkillUseRange.
            case "1021201":
                //광폭 방패 : 파동의 사정거리 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 50101 || Ship.ShipSkill[i].SkillMainInfo.indexCode == 50102
                        || Ship.ShipSkill[i].SkillMainInfo.indexCode == 50103)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.useRange += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillUseRange = (int)_Info.SkillMainInfo.useRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    // The loop stops at the third change; with fewer matches it scans the whole
                    // list.
                    if (CheckValue == 3)
                        break;
                }
                break;


            // Same percentage-plus-range pattern as 1021102, applied to skill 50205. Effect[0] is
            // the percent and Effect[1] is the added range.
            case "1021202":
                //명월검 - 도
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 50205)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.effValue01 += _Info.SkillMainInfo.effValue01 * Ship.ShipResearch[ResearchSlotNum].Effect[0] * 0.01f;
                        _Info.SkillMainInfo.effRange += Ship.ShipResearch[ResearchSlotNum].Effect[1];
                        _Info.SkillEffectRange = (int)_Info.SkillMainInfo.effRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1021203":
                //AE파 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Unlock branch keyed on Effect[0].
            case "1021204":
                //AF패 연구 완료 시 사용 가능
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillIndex == Ship.ShipResearch[ResearchSlotNum].Effect[0].ToString())
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ResearchType = true;
                        _Info.SkillResearchType = true;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Adds Effect[0] to ObjectMaxCount of skill 51201 and refreshes SkillObjectMaxCount as
            // its integer part.
            case "1021301":
                //폭풍 유도체 : 폭풍의 눈 파동 설치 수 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 51201)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.ObjectMaxCount += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillObjectMaxCount = (int)_Info.SkillMainInfo.ObjectMaxCount;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // For skill 51203, effValue01 grows by Effect[0] percent (e.g. 20 with 10 gives 22)
            // and effRange gains Effect[1], with SkillEffectRange refreshed.
            case "1021302":
                //폭풍 카운터 효과 : 폭풍 카운터 효과 강화, 효과 범위 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 51203)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.effValue01 += _Info.SkillMainInfo.effValue01 * Ship.ShipResearch[ResearchSlotNum].Effect[0] * 0.01f;
                        _Info.SkillMainInfo.effRange += Ship.ShipResearch[ResearchSlotNum].Effect[1];
                        _Info.SkillEffectRange = (int)_Info.SkillMainInfo.effRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Adds Effect[0] to useRange of skill 52201 and refreshes SkillUseRange from it.
            case "1021401":
                //태풍 유도체 : 태풍의 눈 사용 시 사정거리 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 52201)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.useRange += Ship.ShipResearch[ResearchSlotNum].Effect[0];
                        _Info.SkillUseRange = (int)_Info.SkillMainInfo.useRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;


            // Same percentage-plus-range pattern for skill 52203; the slot needs at least two
            // effects.
            case "1021402":
                //태풍 카운터 효과 : 태풍 카운터 효과 강화, 효과 범위 증가
                for (int i = 0; i < Ship.ShipSkill.Count; ++i)
                {
                    if (Ship.ShipSkill[i].SkillMainInfo.indexCode == 52203)
                    {
                        ShipSkillInfo _Info = new ShipSkillInfo(Ship.ShipSkill[i]);
                        _Info.SkillMainInfo.effValue01 += _Info.SkillMainInfo.effValue01 * Ship.ShipResearch[ResearchSlotNum].Effect[0] * 0.01f;
                        _Info.SkillMainInfo.effRange += Ship.ShipResearch[ResearchSlotNum].Effect[1];
                        _Info.SkillEffectRange = (int)_Info.SkillMainInfo.effRange;

                        Ship.ShipSkill[i] = _Info;

                        CheckValue += 1;
                    }

                    if (CheckValue == 1)
                        break;
                }
                break;
        }

        // Ship is returned whether or not any branch changed it, so the return value alone does
        // not show whether the index was known or its target skill was found.
        return Ship;
    }
}
