// Stand-in for NGUI (Tasharen's UI kit): widgets, buttons, sliders, panels and the tweens, holding their state.
// Tweens run from `from` to `to` over `duration` while enabled, on real time as NGUI's do by default.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	float fill = 1f;
	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public Color defaultColor = Color.white;
	public Color disabledColor = Color.gray;
}

public class UISlider : MonoBehaviour
{
	float sliderValue;
	public float value { get { return sliderValue; } set { sliderValue = Mathf.Clamp01(value); } }
}

public class UICenterOnChild : MonoBehaviour
{
	public Transform centeredObject;
	public void CenterOn(Transform target) { centeredObject = target; }
}

public static class NGUITools
{
	// The children leave the parent at once, destroyed.
	public static void DestroyChildren(Transform t)
	{
		foreach (Transform child in t.children.ToArray()) child.gameObject.DestroyNow();
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	protected float factor;

	public void ResetToBeginning()
	{
		factor = 0f;
		Sample(0f);
	}

	void Update()
	{
		factor = duration > 0f ? Mathf.Clamp01(factor + Time.unscaledDeltaTime / duration) : 1f;
		Sample(factor);
		if (factor >= 1f) enabled = false;
	}

	protected abstract void Sample(float t);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	public float value
	{
		get { UIWidget w = gameObject.GetComponent<UIWidget>(); UIPanel p = gameObject.GetComponent<UIPanel>(); return w != null ? w.alpha : p != null ? p.alpha : 1f; }
		set { UIWidget w = gameObject.GetComponent<UIWidget>(); UIPanel p = gameObject.GetComponent<UIPanel>(); if (w != null) w.alpha = value; if (p != null) p.alpha = value; }
	}
	protected override void Sample(float t) { value = Mathf.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void Sample(float t) { value = Vector3.Lerp(from, to, t); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void Sample(float t) { value = Vector3.Lerp(from, to, t); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }
	protected override void Sample(float t) { value = Quaternion.Euler(Vector3.Lerp(from, to, t)); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	public Color value
	{
		get { UIWidget w = gameObject.GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
		set { UIWidget w = gameObject.GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}
	protected override void Sample(float t) { value = Color.Lerp(from, to, t); }
}
