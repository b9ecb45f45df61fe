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
	bool done = true;

	// Writes the label only while typing, as NGUI's typewriter does, so a script may clear it after.
	void Update()
	{
		UILabel label = GetComponent<UILabel>();
		if (mText != typing)
		{
			typing = mText ?? "";
			shown = 0f;
			label.text = "";
			done = typing.Length == 0;
		}
		if (done)
		{
			SkipCheck = false;
			if (typing.Length > 0) EndCheck = true;
			return;
		}
		if (SkipCheck) { shown = typing.Length; SkipCheck = false; }
		else shown += charsPerSecond * Time.unscaledDeltaTime;
		int n = Mathf.Min(typing.Length, (int)shown);
		label.text = typing.Substring(0, n);
		if (n == typing.Length) { EndCheck = true; done = true; }
	}
}
