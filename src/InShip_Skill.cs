using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 함선 스킬 관리
/// The skill slots of one ship. A skill that launches skill objects gets its own launcher
/// (InShip_PerfusionOBJ) on its first cast and reuses it afterwards.
/// </summary>
public class InShip_Skill : MonoBehaviour
{
    public InShip_Status IS;
    public GameObject perfusionOBJ;         // 스킬 오브젝트 발사체 프리팹
    public SkillFunction[] _SetSkill = new SkillFunction[0];

    private InShip_PerfusionOBJ[] perfusions = new InShip_PerfusionOBJ[0];
    private float[] coolTimeEnd = new float[0];     // 스킬별 재사용 가능 시간 (AI)

    /// <summary>
    /// One slot per skill of the ship, in the ship's skill order.
    /// </summary>
    public void SkillSetting(List<ShipSkillInfo> skills, SkillDB skillDB)
    {
        _SetSkill = new SkillFunction[skills.Count];
        perfusions = new InShip_PerfusionOBJ[skills.Count];
        coolTimeEnd = new float[skills.Count];
        for (int i = 0; i < skills.Count; i++)
        {
            _SetSkill[i] = new SkillFunction(skills[i].SkillMainInfo, skillDB.SelectSkillOBJ(skills[i].SkillObjectIndex));
        }
    }

    /// <summary>
    /// Casts the skill the player chose toward the target point. Only skills that launch skill
    /// objects act; an empty slot or a skill without one does nothing.
    /// </summary>
    public void A_SkillSelectByControl(int skillNum, InShip_Status target, Vector3 targetPos)
    {
        if (skillNum < 0 || skillNum >= _SetSkill.Length || _SetSkill[skillNum].ObjectStatus == null)
        {
            return;
        }

        if (perfusions[skillNum] == null)
        {
            GameObject launcher = Instantiate(perfusionOBJ, IS.shipBody.transform.position, Quaternion.identity) as GameObject;
            launcher.transform.parent = transform.parent;
            launcher.SetActive(true);
            perfusions[skillNum] = launcher.GetComponent<InShip_PerfusionOBJ>();
            perfusions[skillNum].InstPerfusion(this, skillNum);
        }

        Transform root = perfusions[skillNum].transform;
        root.position = IS.shipBody.transform.position;
        root.LookAt(targetPos);
        perfusions[skillNum].PerfusionInitialize(_SetSkill[skillNum].ObjectStatus.Speed);
    }

    /// <summary>
    /// A ship the player does not command casts each of its skills at its target once the target
    /// is within the skill's range and the skill has cooled down since its last cast.
    /// </summary>
    public void A_SkillSelectByAI(InShip_Status target, float distance)
    {
        for (int i = 0; i < _SetSkill.Length; i++)
        {
            if (Time.time < coolTimeEnd[i] || distance > _SetSkill[i].useRange)
            {
                continue;
            }

            coolTimeEnd[i] = Time.time + _SetSkill[i].coolTime;
            A_SkillSelectByControl(i, target, target.shipBody.transform.position);
        }
    }
}
