// Stands in for the NGUI user-interface plug-in: widgets keep their state, the grid lays out its
// children, tweens run over time, and NGUITools.AddChild copies a prefab under a parent.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int width = 100, height = 100;
	public float alpha = 1f;

	public void SetDimensions (int w, int h) {
		width = w;
		height = h;
	}

	// Stretches the widget over the target's rectangle, each edge moved by its offset in pixels.
	public void SetAnchor (GameObject target, int left, int bottom, int right, int top) {
		UIWidget w = target.GetComponent<UIWidget>();
		width = (w != null ? w.width : 0) + right - left;
		height = (w != null ? w.height : 0) + top - bottom;
		transform.position = target.transform.position + new Vector3((left + right) / 2f, (bottom + top) / 2f, 0f);
	}
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour {
	float v;
	public float value {
		get { return v; }
		set { v = Math.Clamp(value, 0f, 1f); }
	}
}

public class UIButton : MonoBehaviour {
	public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
}

public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;

	// Places the active children left to right, maxPerLine to a row (0: one row), rows going down.
	public void Reposition () {
		int i = 0;
		foreach (Transform t in transform) {
			if (!t || !t.gameObject.activeSelf)
				continue;
			int x = maxPerLine > 0 ? i % maxPerLine : i;
			int y = maxPerLine > 0 ? i / maxPerLine : 0;
			t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, t.localPosition.z);
			i++;
		}
	}
}

public static class NGUITools {
	public static GameObject AddChild (GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}
}

// Runs a tween from its start to its end over duration seconds after PlayForward.
public abstract class Tween : MonoBehaviour {
	public float duration = 1f;
	public float factor;
	public bool playing;

	public void PlayForward () {
		factor = 0f;
		playing = true;
		Apply(0f);
	}

	void Update () {
		if (!playing)
			return;
		factor = duration > 0f ? Math.Min(1f, factor + Time.deltaTime / duration) : 1f;
		Apply(factor);
		playing = factor < 1f;
	}

	protected abstract void Apply (float f);
}

public class TweenAlpha : Tween {
	public float from = 1f, to = 1f;

	protected override void Apply (float f) {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.alpha = from + (to - from) * f;
	}
}

public class TweenScale : Tween {
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Apply (float f) {
		transform.localScale = from + (to - from) * f;
	}
}
