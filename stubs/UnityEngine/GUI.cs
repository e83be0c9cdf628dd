// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent, Event):
// each OnGUI pass records what it draws as the screen; a button or toggle returns true on the pass
// after the host clicked its text, a field or slider returns what the host typed or set for it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GUIContent {
		public string text;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		internal static string Of(object content) {
			if (content is GUIContent c) return c.text ?? (c.image != null ? c.image.name : "");
			if (content is Texture t) return t != null ? t.name : "";
			return content as string ?? "";
		}
	}

	public class GUIStyle {
		public string name = "";
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { name = other.name; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; }
		public static implicit operator GUIStyle(string styleName) { return new GUIStyle { name = styleName }; }
	}
	public class GUIStyleState {
		public Color textColor = Color.white;
		public Texture2D background;
	}
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUISkin : Object {
		public GUIStyle box = "box", button = "button", label = "label", textField = "textfield", toggle = "toggle", window = "window";
	}

	public sealed class GUILayoutOption {
		internal float width, height;
	}

	public enum EventType { MouseDown, MouseUp, MouseMove, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout }
	public class Event {
		public EventType type = EventType.Repaint;
		public KeyCode keyCode;
		public static Event current { get; internal set; } = new Event();
	}

	public static class GUI {
		public delegate void WindowFunction(int id);
		public static GUISkin skin = new GUISkin();
		public static Color contentColor = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool enabled = true;
		public static int depth;

		// what the last pass drew, one line a control
		public static readonly List<string> screen = new List<string>();
		static readonly List<string> drawing = new List<string>();
		static string pendingClick;
		static int pendingClickSkip;
		static readonly Dictionary<int, string> pendingFields = new Dictionary<int, string>();
		static readonly Dictionary<int, float> pendingSliders = new Dictionary<int, float>();
		static int fieldCount, sliderCount;
		static string nextControlName, focusedControl = "";

		// the host's side: what the user does for the next pass
		public static void Click(string text) {
			// "TEXT#2" is the second control with that text
			int hash = text.LastIndexOf('#');
			pendingClickSkip = 0;
			if (hash >= 0 && int.TryParse(text.Substring(hash + 1), out int n) && n > 0) {
				pendingClickSkip = n - 1;
				text = text.Substring(0, hash);
			}
			pendingClick = text;
		}
		public static void Type(int field, string text) { pendingFields[field] = text; }
		public static void Slide(int slider, float value) { pendingSliders[slider] = value; }

		internal static void BeginPass() {
			drawing.Clear();
			fieldCount = 0;
			sliderCount = 0;
			Event.current = new Event { type = Input.keyDown.Count > 0 ? EventType.KeyDown : EventType.Repaint, keyCode = Input.keyDown.FirstOrDefault() };
		}
		internal static void EndPass() {
			screen.Clear();
			screen.AddRange(drawing);
			pendingClick = null;
			pendingFields.Clear();
			pendingSliders.Clear();
			Event.current = new Event();
		}

		internal static void Draw(string line) { drawing.Add(line); }
		internal static bool Pressed(string kind, object content) {
			string text = GUIContent.Of(content);
			bool pressed = false;
			if (pendingClick != null && text == pendingClick) {
				if (pendingClickSkip == 0) {
					pressed = true;
					pendingClick = null;
				} else pendingClickSkip--;
			}
			Draw("[" + kind + "] " + text);
			nextControlName = null;
			return pressed && enabled;
		}
		internal static string Field(string kind, string value, int maxLength, bool hidden) {
			int index = fieldCount++;
			if (pendingFields.TryGetValue(index, out string typed)) {
				value = maxLength >= 0 && typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				if (nextControlName != null) focusedControl = nextControlName;
			}
			Draw("[" + kind + " " + index + "] " + (hidden ? new string('*', (value ?? "").Length) : value));
			nextControlName = null;
			return value;
		}
		internal static float Slider(float value, float min, float max) {
			int index = sliderCount++;
			if (pendingSliders.TryGetValue(index, out float set)) value = Mathf.Clamp(set, min, max);
			Draw("[slider " + index + "] " + value.ToString("0.##") + " (" + min + ".." + max + ")");
			return value;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			if (!string.IsNullOrEmpty(text)) Draw("== " + text + " ==");
			func(id);
			return clientRect;
		}
		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
		public static void Label(Rect position, string text) { GUILayout.Label(text); }
		public static void Label(Rect position, string text, GUIStyle style) { GUILayout.Label(text); }
		public static void Label(Rect position, Texture image) { }
		public static bool Button(Rect position, string text) { return Pressed("button", text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed("button", text); }
		public static void Box(Rect position, string text) { GUILayout.Box(text); }
		public static void SetNextControlName(string name) { nextControlName = name; }
		public static void FocusControl(string name) { focusedControl = name; }
		public static string GetNameOfFocusedControl() { return focusedControl; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUILayout {
		public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = height }; }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }

		public static void Label(string text, params GUILayoutOption[] options) { if (!string.IsNullOrEmpty(text)) GUI.Draw(text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Label(text, options); }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static void Label(GUIContent content, params GUILayoutOption[] options) { Label(GUIContent.Of(content), options); }
		public static void Box(string text, params GUILayoutOption[] options) { Label(text, options); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { Label(text, options); }
		public static void Box(Texture image, params GUILayoutOption[] options) { }

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed("button", text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Pressed("button", text); }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return GUI.Pressed("button", image); }
		public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUI.Pressed("button", content); }
		public static bool RepeatButton(string text, params GUILayoutOption[] options) { return GUI.Pressed("button", text); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Pressed(value ? "x" : " ", text) ? !value : value; }
		public static bool Toggle(bool value, Texture image, params GUILayoutOption[] options) { return GUI.Pressed(value ? "x" : " ", image) ? !value : value; }
		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return Toggle(value, text, options); }

		public static string TextField(string text, params GUILayoutOption[] options) { return GUI.Field("field", text, -1, false); }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.Field("field", text, maxLength, false); }
		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Field("field", text, -1, false); }
		public static string PasswordField(string password, char maskChar, params GUILayoutOption[] options) { return GUI.Field("password", password, -1, true); }
		public static string PasswordField(string password, char maskChar, int maxLength, params GUILayoutOption[] options) { return GUI.Field("password", password, maxLength, true); }
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return GUI.Slider(value, leftValue, rightValue); }
	}
}
