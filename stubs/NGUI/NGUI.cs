// Stand-in for the NGUI UI kit: widgets hold what they would draw, and tweens move a position,
// scale or alpha from `from` to `to` as frames pass, then call onFinished.
using UnityEngine;

/// <summary>A drawn widget: its colour and its depth in the draw order.</summary>
public class UIWidget : MonoBehaviour {
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int depth;
}

/// <summary>A sprite of an atlas, by name.</summary>
public class UISprite : UIWidget {
	public string spriteName;
}

/// <summary>A text.</summary>
public class UILabel : UIWidget {
	public string text;
}

/// <summary>A sprite atlas.</summary>
public class UIAtlas : MonoBehaviour { }

/// <summary>Moves a value over duration seconds while enabled; duration is read each frame.</summary>
public abstract class UITweener : MonoBehaviour {
	public enum Style { Once }
	public Style style;
	public float duration = 1f;
	/// <summary>Called when the tween reaches its end.</summary>
	public System.Action onFinished;
	float fFactor;

	/// <summary>Back to `from`.</summary>
	public void ResetToBeginning() {
		fFactor = 0f;
		sample(0f);
	}

	/// <summary>Plays forward from where it is.</summary>
	public void Play() => enabled = true;
	public void PlayForward() => Play();

	protected void Update() {
		fFactor = duration > 0f ? fFactor + Time.deltaTime / duration : 1f;
		if (fFactor < 1f) {
			sample(fFactor);
			return;
		}
		sample(1f);
		enabled = false;
		onFinished?.Invoke();
	}

	/// <summary>Sets the value at f, 0 for `from` to 1 for `to`.</summary>
	protected abstract void sample(float f);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void sample(float f) => transform.localPosition = from * (1f - f) + to * f;
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void sample(float f) => transform.localScale = from * (1f - f) + to * f;
}

/// <summary>Fades the widget on its object.</summary>
public class TweenAlpha : UITweener {
	public float from = 1f, to = 1f;
	protected override void sample(float f) => GetComponent<UIWidget>().color.a = from + (to - from) * f;
}
