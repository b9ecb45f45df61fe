// Stand-in for the FOV2D vision cone asset as the game modified it (public eyes, public
// UpdateArea): the cone is not drawn, so UpdateArea has nothing to do.
using UnityEngine;

public class FOV2DEyes : MonoBehaviour
{
	public int fovAngle = 90;
}

public class FOV2DVisionCone : MonoBehaviour
{
	public FOV2DEyes eyes;
	public void UpdateArea() { }
}
