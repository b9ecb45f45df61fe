// Stand-in for the FOV2D vision cone asset as the game modified it (public eyes, public
// UpdateArea): the cone is not drawn; UpdateArea takes the angle its eyes were given.
using UnityEngine;

public class FOV2DEyes : MonoBehaviour
{
	public int fovAngle = 90;
}

public class FOV2DVisionCone : MonoBehaviour
{
	public FOV2DEyes eyes;
	public int ShownAngle;
	public void UpdateArea() { ShownAngle = eyes.fovAngle; }
}
