// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent, Event):
// each OnGUI pass records what it draws as the screen; a button or toggle returns true on the pass
// after the host clicked its text, a field or slider returns what the host typed or set for it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GUIStyle {
		public string name = "";
		public static implicit operator GUIStyle(string styleName) { return new GUIStyle { name = styleName }; }
	}

	public class GUISkin : Object {
		public GUIStyle box = "box";
	}

	public sealed class GUILayoutOption {
	}

	public enum EventType { KeyDown, Repaint }
	public class Event {
		public EventType type = EventType.Repaint;
		public KeyCode keyCode;
		public static Event current { get; internal set; } = new Event();
	}

	public static class GUI {
		public delegate void WindowFunction(int id);
		public static GUISkin skin = new GUISkin();
		public static Color contentColor = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		// what the last pass drew, one line a control
		public static readonly List<string> screen = new List<string>();
		static readonly List<string> drawing = new List<string>();
		static string pendingClick;
		static int pendingClickSkip;
		static readonly Dictionary<int, string> pendingFields = new Dictionary<int, string>();
		static readonly Dictionary<int, float> pendingSliders = new Dictionary<int, float>();
		static int fieldCount, sliderCount;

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
			string text = content is Texture t ? (t != null ? t.name : "") : content as string ?? "";
			bool pressed = false;
			if (pendingClick != null && text == pendingClick) {
				if (pendingClickSkip == 0) {
					pressed = true;
					pendingClick = null;
				} else pendingClickSkip--;
			}
			Draw("[" + kind + "] " + text);
			return pressed;
		}
		internal static string Field(string kind, string value, int maxLength, bool hidden) {
			int index = fieldCount++;
			if (pendingFields.TryGetValue(index, out string typed)) {
				value = maxLength >= 0 && typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			}
			Draw("[" + kind + " " + index + "] " + (hidden ? new string('*', (value ?? "").Length) : value));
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
		/// <summary>
		/// This draws nothing and adds no screen line, whereas Unity draws the texture into the
		/// rectangle.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
		public static void Label(Rect position, string text) { GUILayout.Label(text); }
		public static void SetNextControlName(string name) { }
	}

	public static class GUILayout {
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		/// <summary>
		/// The scroll position comes back unchanged because no scrolling is simulated, whereas
		/// Unity returns the position the user scrolled to.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void Space(float pixels) { }

		public static void Label(string text, params GUILayoutOption[] options) { if (!string.IsNullOrEmpty(text)) GUI.Draw(text); }
		public static void Box(string text, params GUILayoutOption[] options) { Label(text, options); }

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed("button", text); }
		/// <summary>
		/// This returns true only on the one pass after a click, like Button, whereas Unity's
		/// RepeatButton returns true on every frame while the button is held down.
		/// </summary>
		public static bool RepeatButton(string text, params GUILayoutOption[] options) { return GUI.Pressed("button", text); }
		public static bool Toggle(bool value, Texture image, params GUILayoutOption[] options) { return GUI.Pressed(value ? "x" : " ", image) ? !value : value; }

		public static string TextField(string text, params GUILayoutOption[] options) { return GUI.Field("field", text, -1, false); }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.Field("field", text, maxLength, false); }
		/// <summary>
		/// The mask character is ignored and the screen line always masks with '*', whereas Unity
		/// draws maskChar.
		/// </summary>
		public static string PasswordField(string password, char maskChar, int maxLength, params GUILayoutOption[] options) { return GUI.Field("password", password, maxLength, true); }
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return GUI.Slider(value, leftValue, rightValue); }
	}
}
