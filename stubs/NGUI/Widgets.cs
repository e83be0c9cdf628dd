// Stand-in for NGUI (a UI library): widgets that hold their values (UIWidget, UILabel, UISprite,
// UIInput, UIToggle, UIButton, UIScrollView, UIProgressBar, UIPopupList, UITweener, UIRoot), and
// UICamera, NGUITools, Localization and RealTime as the scripts call them. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
}

public class UIInput : MonoBehaviour {
	public string value = "";
}

public class UIToggle : MonoBehaviour {
	public static UIToggle current;
	public int group;
	bool valueFlag;
	public bool value {
		get { return valueFlag; }
		set {
			valueFlag = value;
			// a toggle in a group turns the others of its group off
			if (value && group != 0)
				foreach (GameObject go in Engine.AllObjects())
					foreach (UIToggle other in go.GetComponents<UIToggle>())
						if (other != this && other.group == group) other.valueFlag = false;
		}
	}
}

public class UIButton : MonoBehaviour {
	public Color defaultColor = Color.white;
}

public class UIScrollView : MonoBehaviour {
	public void ResetPosition() { }
}

public class UIProgressBar : MonoBehaviour {
	public static UIProgressBar current;
	public float value;
}

public class UIPopupList : MonoBehaviour {
	public static UIPopupList current;
	public string value = "";
}

public class UITweener : MonoBehaviour {
	public float duration = 1f;
}

public class UIRoot : MonoBehaviour {
}

public class UICamera : MonoBehaviour {
	public enum ClickNotification { None, Always }
	public class MouseOrTouch {
		public ClickNotification clickNotification = ClickNotification.Always;
	}
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	// NGUI handles each frame's input with the UI camera: the clicks it hands on see it as the
	// currentCamera
	void Update() {
		currentCamera = GetComponent<Camera>();
	}
}

public static class NGUITools {
	public static Camera FindCameraForLayer(int layer) {
		foreach (GameObject go in Engine.AllObjects()) {
			Camera c = go.GetComponent<Camera>();
			if (c != null && (c.cullingMask & (1 << layer)) != 0) return c;
		}
		return null;
	}
}

public static class Localization {
	// no localisation data ships: a key stands for its text
	public static string language = "English";
	public static string Get(string key) { return key; }
}

public static class RealTime {
	public static float deltaTime { get { return Time.deltaTime; } }
}
