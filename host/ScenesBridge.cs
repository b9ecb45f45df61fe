// Scene builder of the Bridge (04_Bridge, 04_Bridge Tutorial).
using UnityEngine;

public static partial class Scenes
{
	static bool Bridge()
	{
		return false;
	}
}
