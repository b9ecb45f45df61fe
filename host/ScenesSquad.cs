// Scene builder of the squad battles (scenes named 1...).
using UnityEngine;

public static partial class Scenes
{
	static bool Squad(string name)
	{
		return false;
	}
}
