// Stand-in for NGUI (the Unity UI asset the game is built on): the widgets keep their text, sprite
// and colour, sliders call their onChange handlers with UIProgressBar.current set, tweens move their
// value over their duration once played, and NGUITools.PlaySound plays on a scene audio source.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;
	public EventDelegate(Callback call) { callback = call; }
	public void Execute() { callback(); }
	public static void Execute(List<EventDelegate> list) { foreach (EventDelegate d in list.ToArray()) d.Execute(); }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISpriteData
{
	public string name;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
	public UIAtlas atlas;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float valueField;

	// Setting the value runs the onChange handlers with this bar as UIProgressBar.current, as NGUI does.
	public float value
	{
		get { return valueField; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == valueField) return;
			valueField = v;
			UIProgressBar before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

public class UISlider : UIProgressBar { }
public class UIScrollBar : UISlider { }

public class UIScrollView : MonoBehaviour
{
	public void UpdatePosition() { }
	public void UpdateScrollbars(bool recalculateBounds) { }
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
}

public class UIPlaySound : MonoBehaviour
{
	public float volume = 1f;
}

/// <summary>Moves its value from "from" to "to" over duration seconds (unscaled time) while enabled, and
/// disables itself when done. It starts disabled, as the scenes hold the tweens the scripts play.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	float direction = 1f;

	protected abstract void OnUpdate(float factor);

	protected UITweener() { enabled = false; }

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void ResetToBeginning()
	{
		tweenFactor = direction > 0f ? 0f : 1f;
		OnUpdate(tweenFactor);
	}

	void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + direction * (duration > 0f ? Time.unscaledDeltaTime / duration : 1f));
		OnUpdate(tweenFactor);
		if (tweenFactor == (direction > 0f ? 1f : 0f)) enabled = false;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float f) { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = Mathf.Lerp(from, to, f); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void OnUpdate(float f) { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = Color.Lerp(from, to, f); }
}

public static class NGUITools
{
	static AudioSource source;

	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f); }
	public static AudioSource PlaySound(AudioClip clip, float volume)
	{
		if (source == null)
		{
			GameObject go = new GameObject("NGUI Sound");
			Object.DontDestroyOnLoad(go);
			source = go.AddComponent<AudioSource>();
		}
		source.volume = volume;
		source.PlayOneShot(clip, volume);
		return source;
	}
}
