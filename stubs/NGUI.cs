// Stands in for the NGUI user-interface plug-in: widgets keep their state, the grid lays out its
// children, tweens start, and NGUITools.AddChild copies a prefab under a parent.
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
	// Places the active children left to right, one cell of 200 apart.
	public void Reposition () {
		int i = 0;
		foreach (Transform t in transform) {
			if (!t || !t.gameObject.activeSelf)
				continue;
			t.localPosition = new Vector3(i * 200f, 0f, t.localPosition.z);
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

// A tween runs from its start to its end; the game sets neither, so both are the widget's own state and playing it
// changes nothing.
public class TweenAlpha : MonoBehaviour {
	public void PlayForward () {
	}
}

public class TweenScale : MonoBehaviour {
	public void PlayForward () {
	}
}
