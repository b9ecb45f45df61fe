using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 지속 투사형 스킬 오브젝트 제어 스크립트
/// </summary>
public class InShip_PerfusionOBJ : MonoBehaviour {

    /// <summary>
    /// 현재 팀 정보를 가지고 있는 스트링 값
    /// </summary>
    public string teamTag;
    /// <summary>
    /// 최상단 부모 오브젝트인가?
    /// </summary>
    public bool isRootOBJ;
    /// <summary>
    /// 현재 프리팹 상태의 오브젝트
    /// </summary>
    public GameObject perfusionOBJ;
    /// <summary>
    /// 폭발 이펙트 프리팹
    /// </summary>
    public GameObject perfusionExplosionEFF;
    /// <summary>
    /// 부모 오브젝트
    /// </summary>
    public InShip_PerfusionOBJ instPerfusionRoot;
    /// <summary>
    /// 생성된 인스턴스의 번호
    /// </summary>
    public int instNum;
    /// <summary>
    /// 생성된 인스턴스를 담는 리스트
    /// </summary>
    public List<GameObject> instPerfusionOBJ;
    /// <summary>
    /// 폭발 이펙트를 담을 리스트
    /// </summary>
    public List<ParticleSystem> instPerfusionExplosionEFF;

    /// <summary>
    /// 오브젝트 함수 실행 검증
    /// </summary>
    public bool starter;

    float startTime;
    /// <summary>
    /// X방향 노즐을 사용하는 경우 개별 노즐 움직임 멈춤 시간값
    /// </summary>
    private float[] injectionStopTime;
    /// <summary>
    /// X방향 노즐을 사용하는 경우 개별 노즐 생명 유지 시간값
    /// </summary>
    private float[] injectionLifeTime;
    /// <summary>
    /// X방향 노즐을 사용하는 경우 개별 노즐 속도
    /// </summary>
    private float[] injectionSpeed;
    /// <summary>
    /// X방향 노즐을 사용하는 경우 개별 노즐 이동 방향
    /// </summary>
    private Vector3[] injectionVec;
    /// <summary>
    /// 현재 스킬의 공격력
    /// </summary>
    private float perfusionDamage;

    /// <summary>
    /// 함선 스킬 관리 스크립트
    /// </summary>
    public InShip_Skill _InShip_Skill;
    /// <summary>
    /// 함선 스킬 인스턴스 번호
    /// </summary>
    public int _SkillNum;
    /// <summary>
    /// 설정된 스킬 정보
    /// </summary>
    public SkillFunction _SetSkill;
    /// <summary>
    /// 스킬 정보
    /// </summary>
    public SkillOBJ perfusionData;

    // Use this for initialization
    void Start()
    {
            
    }

    // Update is called once per frame
    void Update()
    {
        // Only the root object drives movement and expiry. The pooled children respond only to
        // trigger contact.
        if (isRootOBJ)
        {
            // startTime stays 0 until PerfusionInitialize runs, so the pool does nothing before
            // its first launch.
            if (startTime > 0f)
            {
                PerfusionMove();

                EndPerfusion();
            }
        }
    }

    /// <summary>
    /// 인스턴스 생성
    /// </summary>
    /// <param name="inShip_Skill"></param>
    /// <param name="skillNum"></param>
    public void InstPerfusion(InShip_Skill inShip_Skill, int skillNum)
    {
        _InShip_Skill = inShip_Skill;
        _SkillNum = skillNum;

        _SetSkill = inShip_Skill._SetSkill[skillNum];
        teamTag = _InShip_Skill.IS.SC.ThisTag;
        perfusionData = _SetSkill.ObjectStatus;

        // ObjectMaxCount is truncated to an int. It sets both the pool size and the length of
        // every per-nozzle array, which must stay equal to instPerfusionOBJ.Count.
        int instanceNum = (int)_SetSkill.ObjectMaxCount;

        injectionVec = new Vector3[instanceNum];
        injectionStopTime = new float[instanceNum];
        injectionLifeTime = new float[instanceNum];
        injectionSpeed = new float[instanceNum];

        // 일단 최대 생성 수 만큼 생성 해둠
        for (int i = 0; i < instanceNum; i++)
        {
            // Instantiated clones carry this same component. Each one gets a back reference to the
            // root and its pool index, which OnTriggerEnter uses.
            instPerfusionOBJ.Add(Instantiate(perfusionOBJ, transform.position, Quaternion.identity) as GameObject);
            instPerfusionOBJ[i].transform.parent = transform;
            GameObject eff = Instantiate(perfusionExplosionEFF, transform.position, Quaternion.identity) as GameObject;
            // The effect prefab's particle system must be on its first child. Only that child is
            // kept and reparented, so the rest of the effect clone stays unparented.
            instPerfusionExplosionEFF.Add(eff.transform.GetChild(0).GetComponent<ParticleSystem>());
            instPerfusionExplosionEFF[i].transform.parent = transform;
            InShip_PerfusionOBJ script = instPerfusionOBJ[i].GetComponent<InShip_PerfusionOBJ>();
            script.instPerfusionRoot = this;
            script.teamTag = teamTag;
            script.instNum = i;
            instPerfusionOBJ[i].SetActive(false);
            instPerfusionExplosionEFF[i].gameObject.SetActive(false);
        }

        // The template objects are hidden after cloning, so the clones start from the templates'
        // active state.
        perfusionOBJ.SetActive(false);
        perfusionExplosionEFF.SetActive(false);
    }

    public void PerfusionInitialize( float speed )
    {
        starter = true;
        startTime = Time.time;
        // Each launch reuses the same pool and resets every slot's direction, timers and speed.
        for (int i = 0; i < instPerfusionOBJ.Count; i++)
        {
            switch (perfusionData.Index)
            {
                // 랜덤 방사형
                case "1101":
                    // The spray heading is a random yaw within ±useAngle/2. For example, useAngle
                    // 60 gives a value between −30 and 30 degrees.
                    instPerfusionOBJ[i].transform.localEulerAngles = Vector3.up * UnityEngine.Random.Range(-_SetSkill.useAngle * 0.5f, _SetSkill.useAngle * 0.5f);
                    instPerfusionOBJ[i].transform.position = transform.position;
                    injectionVec[i] = instPerfusionOBJ[i].transform.TransformDirection(Vector3.forward);
                    injectionStopTime[i] = startTime + UnityEngine.Random.Range(2f, 4f);
                    injectionLifeTime[i] = startTime + perfusionData.LifeTime;
                    injectionSpeed[i] = UnityEngine.Random.Range(speed, speed + 5f);

                    break;

                 // 균일 분포형 , 균일 분포형으로 생기고 사정거리 만큼 이동한 뒤 터진다.
                case "1303" :
                    // The shots are spread evenly from −useAngle/2 to +useAngle/2. For example, 5
                    // shots over 60 degrees go to −30, −15, 0, 15 and 30. With a count of 1, the
                    // single shot goes straight ahead.
                    instPerfusionOBJ[i].transform.localEulerAngles = Vector3.up * (-_SetSkill.useAngle * 0.5f + (instPerfusionOBJ.Count > 1 ? i * _SetSkill.useAngle / (instPerfusionOBJ.Count-1) : _SetSkill.useAngle * 0.5f));
                    instPerfusionOBJ[i].transform.position = transform.position;
                    injectionVec[i] = instPerfusionOBJ[i].transform.TransformDirection(Vector3.forward);
                    // Travel time is range divided by speed. For example, range 30 at speed 10
                    // bursts 3 seconds after launch. A speed of 0 gives infinity, and the shot
                    // never expires.
                    injectionStopTime[i] = startTime + (_SetSkill.useRange / speed);
                    injectionLifeTime[i] = injectionStopTime[i];
                    injectionSpeed[i] = speed;
                    
                    break;
            } 
            // Damage is taken from the skill data at every launch, so it is the same for every
            // slot.
            perfusionDamage = perfusionData.UseDamage;
            instPerfusionExplosionEFF[i].gameObject.SetActive(false);
            instPerfusionOBJ[i].SetActive(true);
        }
    }

    void PerfusionMove()
    {
        float inverseLerp = 0f;
        for (int i = 0; i < instPerfusionOBJ.Count; i++)
        {
            switch (perfusionData.Index)
            {
                // 랜덤 방사형
                case "1101":
                    if (injectionStopTime[i] > Time.time)
                    {
                        // The arguments are reversed on purpose, so the factor falls from 1 at
                        // launch to 0 at stop time and the shot slows down linearly. For example,
                        // halfway there it moves at half speed.
                        inverseLerp = Mathf.InverseLerp(injectionStopTime[i], startTime, Time.time);
                        inverseLerp = Mathf.Clamp01(inverseLerp);
                        instPerfusionOBJ[i].GetComponent<Rigidbody>().velocity = injectionVec[i] * injectionSpeed[i] * inverseLerp;
                    }
                    break;
                case "1303":
                    // This shot type moves at constant speed until its life ends.
                    instPerfusionOBJ[i].GetComponent<Rigidbody>().velocity = injectionVec[i] * injectionSpeed[i];
                    break;
            }

        }

    }

    /// <summary>
    /// 자연스러운 스킬 오브젝트 이동 종료
    /// </summary>
    void EndPerfusion()
    {
        int checkInjection = 0;
        for (int i = 0; i < instPerfusionOBJ.Count; i++)
        {
            // Once any slot's life has passed, the null-target call bursts every slot that is
            // still active, not just that one.
            if (injectionLifeTime[i] < Time.time)
            {
                ExplosionPerfusion(null, i);
            }


            if (instPerfusionOBJ[i].activeSelf == false)
            {
                checkInjection++;
            }
            // starter clears only after every pooled object is inactive. Because this check sits
            // inside the loop, it can only succeed on the last pass.
            if (checkInjection == instPerfusionOBJ.Count)
            {
                starter = false;
            }
        }
    }

    /// <summary>
    /// 함선 오브젝트와 충돌 시 폭발 처리
    /// </summary>
    /// <param name="other"></param>
    public void OnTriggerEnter(Collider other)
    {
        // The player side hits objects tagged Enemy_Ship. Any other team tag hits objects tagged
        // Player.
        if (teamTag == "Player")
        {
            if (other.tag == "Enemy_Ship")
            {
                instPerfusionRoot.ExplosionPerfusion(other, instNum);
            }
        }
        else
        {
            if (other.tag == "Player")
            {
                instPerfusionRoot.ExplosionPerfusion(other, instNum);
            }
        }
    }

    /// <summary>
    /// 스킬 오브젝트의 정해진 생명시간, 이펙트 타입에 따른 폭발
    /// </summary>
    public void ExplosionPerfusion(Collider target, int instNum)
    {
        if (target != null)
        {
            Transform parents = target.transform;

            // This walks up from the hit collider to the first object with InShip_Status. At the
            // root it stops without doing damage.
            while (true)
            {
                InShip_Status inShip_Status = parents.GetComponent<InShip_Status>();

                if (inShip_Status == null)
                {
                    if (parents == target.transform.root)
                    {
                        break;
                    }
                    parents = parents.parent;
                }

                else
                {
                    // The value is negated because ChangedHull takes a change amount, so passing
                    // -damage lowers the hull.
                    inShip_Status.ChangedHull(-perfusionDamage);
                    inShip_Status.ChangeBreak(perfusionData.BreakeType01, perfusionData.BreakeType02, perfusionData.BreakeType03);
                    break;
                }
            }

            // A contact hit bursts only this slot. The effect is placed where the projectile is at
            // that moment.
            instPerfusionExplosionEFF[instNum].transform.position = instPerfusionOBJ[instNum].transform.position;
            instPerfusionExplosionEFF[instNum].gameObject.SetActive(true);
            instPerfusionExplosionEFF[instNum].Play();
            instPerfusionOBJ[instNum].SetActive(false);
        }

        else
        {

            for (int i = 0; i < instPerfusionOBJ.Count; i++)
            {
                if (instPerfusionOBJ[i].activeSelf)
                {
                    instPerfusionExplosionEFF[i].transform.position = instPerfusionOBJ[i].transform.position;
                    instPerfusionExplosionEFF[i].gameObject.SetActive(true);
                    instPerfusionExplosionEFF[i].Play();
                    instPerfusionOBJ[i].SetActive(false);
                }
            }

        }
    }
}
