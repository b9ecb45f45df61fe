using UnityEngine;

// The squad battle's manager on the main camera.
public class GameMng : MonoBehaviour {

	public bool SlowCheck;					// slow-motion overlay shown
	public bool CameraMovingCheck = true;	// camera may be dragged
}
