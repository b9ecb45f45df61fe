// Stand-in for NGUI's TypewriterEffect as the game modified it: setting the public mText types it
// into the UILabel on the same object over frames; EndCheck turns true once the whole text shows;
// setting SkipCheck shows the rest at once.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;
	public string mText = "";
	public bool EndCheck;
	public bool SkipCheck;
	string typing = "";
	float shown;

	void Update()
	{
		UILabel label = GetComponent<UILabel>();
		if (mText != typing)
		{
			typing = mText ?? "";
			shown = 0f;
			label.text = "";
		}
		if (typing.Length == 0) return;
		if (SkipCheck) { shown = typing.Length; SkipCheck = false; }
		else if (shown < typing.Length) shown += charsPerSecond * Time.unscaledDeltaTime;
		int n = Mathf.Min(typing.Length, (int)shown);
		label.text = typing.Substring(0, n);
		if (n == typing.Length && shown <= typing.Length + 1f) { EndCheck = true; shown = typing.Length + 2f; }
	}
}
