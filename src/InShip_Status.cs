using UnityEngine;

/// <summary>
/// 함선 상태
/// One ship of the ship battle: its hull and break values, its side, its size and its movement.
/// The prefab holds the body objects and the volume; StatusSetting fills in the vessel's values.
/// </summary>
public class InShip_Status : MonoBehaviour
{
    public GameObject shipBody;             // 함선 모델 (충돌체, 진영 태그)
    public GameObject shipMobilityBody;     // 이동하는 오브젝트
    public float max_Volume;                // 함선 반경 (워프 위치 간격)

    public string shipCode;                 // 함선 번호
    public bool IsControl;                  // 플레이어 명령 가능 여부
    public AI_MoveScript moveAI;            // 명령 받지 않는 함선의 AI 이동 정보

    public StatusControl SC = new StatusControl();
    public MoveControl SMC = new MoveControl();

    public class StatusControl
    {
        public float varHull;
        public float maxHull;
        /// <summary>
        /// Engine, generator and hull-crack resistance left; a break lowers it down to 0.
        /// </summary>
        public float[] varBreak = new float[3];
        public string ThisTag;              // "Player" or "Enemy_Ship"
        public Vector3 ThisBound;           // 함선 크기
    }

    public class MoveControl
    {
        public float moveSpeed;
        public TargetInfo mainTargetInfo = new TargetInfo();
    }

    public class TargetInfo
    {
        public Vector3 targetPos;
        public Transform targetOBJ;         // 따라가는 함선 (없으면 targetPos 지점으로)
        public float targetRange;           // 따라가는 함선과 유지하는 거리
        public bool IsMove;

        /// <summary>
        /// The ship heads for this point from the next frame on.
        /// </summary>
        public void TargetChange(Vector3 pos)
        {
            targetPos = pos;
            targetOBJ = null;
            IsMove = true;
        }

        /// <summary>
        /// The ship follows this ship and holds at range from it.
        /// </summary>
        public void TargetChange(Transform target, float range)
        {
            targetOBJ = target;
            targetRange = range;
            IsMove = true;
        }
    }

    /// <summary>
    /// A ship cloned from the prefab gets a status of its own. The team tag goes on the body too,
    /// since skill objects test the tag of what they touch.
    /// </summary>
    public void StatusSetting(string code, float hull, float maxHull, float[] breaks, float speed, string tag, bool control)
    {
        SC = new StatusControl();
        SMC = new MoveControl();
        shipCode = code;
        SC.varHull = hull;
        SC.maxHull = maxHull;
        SC.varBreak = breaks;
        SC.ThisTag = tag;
        SC.ThisBound = Vector3.one * (shipBody.GetComponent<SphereCollider>().radius * 2f);
        shipBody.tag = tag;
        SMC.moveSpeed = speed;
        IsControl = control;
    }

    /// <summary>
    /// A negative value lowers the hull; it stays between 0 (destroyed) and its maximum.
    /// </summary>
    public void ChangedHull(float value)
    {
        SC.varHull = Mathf.Clamp(SC.varHull + value, 0f, SC.maxHull);
    }

    /// <summary>
    /// Lowers the engine, generator and hull-crack values by the hit's break values, down to 0.
    /// </summary>
    public void ChangeBreak(float engine, float generator, float crack)
    {
        SC.varBreak[0] = Mathf.Max(0f, SC.varBreak[0] - engine);
        SC.varBreak[1] = Mathf.Max(0f, SC.varBreak[1] - generator);
        SC.varBreak[2] = Mathf.Max(0f, SC.varBreak[2] - crack);
    }

    void Update()
    {
        // A destroyed ship and a ship without an order stay where they are.
        if (SC.varHull <= 0f || !SMC.mainTargetInfo.IsMove)
        {
            return;
        }

        if (SMC.mainTargetInfo.targetOBJ != null)
        {
            SMC.mainTargetInfo.targetPos = SMC.mainTargetInfo.targetOBJ.position;
        }
        Transform body = shipMobilityBody.transform;
        Vector3 target = new Vector3(SMC.mainTargetInfo.targetPos.x, body.position.y, SMC.mainTargetInfo.targetPos.z);
        body.LookAt(target);
        // A ship that follows another holds once it is within range.
        if (SMC.mainTargetInfo.targetOBJ != null && Vector3.Distance(body.position, target) <= SMC.mainTargetInfo.targetRange)
        {
            return;
        }
        body.position = Vector3.MoveTowards(body.position, target, SMC.moveSpeed * Time.deltaTime);
        if (body.position == target)
        {
            SMC.mainTargetInfo.IsMove = false;
        }
    }
}
