// Stand-in for NGUI, the UI asset the menus and HUD are made with: widgets that hold their alpha,
// text and values, and the alpha and position tweens. Button, slider and popup callbacks are scene
// wiring: the host calls the script's method, as NGUI would.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

public class UIPopupList : MonoBehaviour
{
	/// <summary>
	/// The list whose callback is running; the host sets it around the call, as NGUI does.
	/// </summary>
	public static UIPopupList current;
	public string value;
}

/// <summary>
/// Plays from the time it is enabled (after delay) over duration, then disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	float startTime;

	void OnEnable()
	{
		startTime = Time.time + delay;
	}

	void Update()
	{
		if (Time.time < startTime)
		{
			return;
		}
		float factor = duration <= 0f ? 1f : Mathf.Clamp01((Time.time - startTime) / duration);
		Sample(factor);
		if (factor >= 1f)
		{
			enabled = false;
		}
	}

	protected abstract void Sample(float factor);

	protected static T Begin<T>(GameObject go, float duration, float delay) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.delay = delay;
		return tween;
	}

	/// <summary>
	/// With no duration and no delay the end value is set at once.
	/// </summary>
	protected void Play()
	{
		startTime = Time.time + delay;
		if (duration <= 0f && delay <= 0f)
		{
			Sample(1f);
			enabled = false;
		}
		else
		{
			enabled = true;
		}
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	/// <summary>
	/// Tweens the UIWidget alpha on go from its value now to alpha.
	/// </summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration, delay);
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.alpha : alpha;
		tween.to = alpha;
		tween.Play();
		return tween;
	}

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.alpha = Mathf.Lerp(from, to, factor);
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	/// <summary>
	/// Tweens go's localPosition from where it is now to pos.
	/// </summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration, 0f);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.Play();
		return tween;
	}

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
