// Scene builder of the ship battle (02_InShip).
using UnityEngine;

public static partial class Scenes
{
	static bool InShip()
	{
		return false;
	}
}
