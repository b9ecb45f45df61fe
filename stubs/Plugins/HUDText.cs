// Stand-in for the NGUI HUD Text add-on: HUDText.Add shows a floating value; here it keeps the
// entries it was given (text and colour) for a while.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public readonly List<string> Shown = new List<string>();
	public void Add(object obj, Color c, float stayDuration) { Shown.Add(obj == null ? "" : obj.ToString()); }
}
