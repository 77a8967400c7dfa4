// Stand-in for NGUI: only the members the game's scripts call. Nothing is drawn and nothing animates:
// a tween jumps to its end (Play) or its start (PlayReverse, ResetToBeginning).
using UnityEngine;

public class UIRect : MonoBehaviour {
	public class AnchorPoint { }

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
}

public class UIWidget : UIRect {
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName = "";
}

public class UIProgressBar : MonoBehaviour {
	/// <summary>
	/// A plain field here that keeps any value set; NGUI's value property clamps it to 0–1.
	/// </summary>
	public float value;
}

public abstract class UITweener : MonoBehaviour {
	public void Play() { Jump(true); }
	public void PlayReverse() { Jump(false); }
	public void ResetToBeginning() { Jump(false); }

	protected abstract void Jump(bool toEnd);
}

public class TweenAlpha : UITweener {
	public float from = 0f;
	public float to = 1f;
	public float value = 1f;

	protected override void Jump(bool toEnd) { value = toEnd ? to : from; }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Jump(bool toEnd) { transform.localScale = toEnd ? to : from; }
}

public class TweenPosition : UITweener {
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.zero;

	protected override void Jump(bool toEnd) { transform.localPosition = toEnd ? to : from; }
}

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
