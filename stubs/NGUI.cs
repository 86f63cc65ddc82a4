// Stand-in for the UI widget kit the menus are built with (UITweener, TweenAlpha, TweenPosition,
// UILabel, UISlider, UIToggle, UICheckbox, UI2DSprite, TypewriterEffect). Nothing is drawn: each
// widget keeps the state its callers set and read; tweens run over their duration.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UI2DSprite : UIWidget
{
	public Sprite nextSprite;
}

/// <summary>Plays from its start to its end over duration seconds once enabled, then disables itself.</summary>
public class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float tweenFactor;

	public void ResetToBeginning()
	{
		tweenFactor = 0;
		OnUpdate(0);
	}
	public virtual void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + (duration > 0 ? Time.deltaTime / duration : 1));
		OnUpdate(tweenFactor);
		if (tweenFactor >= 1) enabled = false;
	}
	protected virtual void OnUpdate(float factor) { }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	public float value = 1;
	protected override void OnUpdate(float factor)
	{
		value = Mathf.Lerp(from, to, factor);
		var w = GetComponent<UIWidget>();
		if (w != null) w.alpha = value;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
	public void Set(bool state) { value = state; }
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
	public void Set(bool state) { isChecked = state; }
}

/// <summary>Types its label's text out; each Reset starts the typing again (counted in ResetCount).</summary>
public class TypewriterEffect : MonoBehaviour
{
	public int ResetCount;
	public void Reset() { ResetCount++; }
}
