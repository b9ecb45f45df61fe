using UnityEngine;

/// <summary>
/// 궤도 카메라
/// Keeps the main camera on an orbit around its anchor: the selected ship, or a point the player
/// slides over the field. Dragging the pointer turns the orbit, or slides the point in slide mode.
/// </summary>
public class MouseOrbitV2 : MonoBehaviour
{
    public Transform anchorTarget;
    public bool useAnchor;                  // anchorTarget를 따라감 (아니면 슬라이드 위치)
    public bool isSlide;                    // 드래그로 위치 이동
    public bool slideLock;
    public bool zoomLock;
    public bool uiCheck;                    // UI 위의 입력: 카메라 조작 없음
    public bool inputLock;                  // 포인터를 뗄 때까지 조작 없음
    public bool EnforcementRotate;          // rotX / rotY 고정
    public float minDistance = 35f;
    public float rotX = 0f;
    public float rotY = 70f;
    public float slideX = 0f;
    public float slideY = 0f;
    public float rotateSpeed = 0.5f;

    private Vector3 lastPointer;

    void LateUpdate()
    {
        Vector3 pointer = Input.mousePosition;
        if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && !inputLock && !uiCheck)
        {
            Vector3 delta = pointer - lastPointer;
            if (isSlide && !useAnchor)
            {
                if (!slideLock)
                {
                    slideX -= delta.x;
                    slideY -= delta.y;
                }
            }
            else if (!EnforcementRotate)
            {
                rotX += delta.x * rotateSpeed;
                rotY = Mathf.Clamp(rotY - delta.y * rotateSpeed, 10f, 90f);
            }
        }
        // Releasing the pointer ends what held the input back.
        if (Input.GetMouseButtonUp(0))
        {
            inputLock = false;
            uiCheck = false;
        }
        lastPointer = pointer;

        Camera cam = Camera.main;
        if (cam == null)
        {
            return;
        }
        Vector3 center = (useAnchor && anchorTarget != null) ? anchorTarget.position : new Vector3(slideX, 0f, slideY);
        Quaternion rotation = Quaternion.Euler(rotY, rotX, 0f);
        cam.transform.rotation = rotation;
        cam.transform.position = center + rotation * new Vector3(0f, 0f, -minDistance);
    }
}
