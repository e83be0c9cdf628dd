// Stand-in for UnityEngine.Input, Time and Debug: keys that the host sets for one frame, no button or
// axis held; game time that advances by a fixed step each frame; log lines printed to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { None, Tab, Return, Escape, F }

	public static class Input {
		internal static readonly HashSet<KeyCode> keyDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static int touchCount;

		// the host's side: down for the next frame
		public static void PressKey(KeyCode key) { keyDown.Add(key); }
		internal static void EndFrame() {
			keyDown.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return keyDown.Contains(key); }
		public static bool GetKeyDown(string keyName) { return Enum.TryParse(keyName, true, out KeyCode key) && keyDown.Contains(key); }
		public static bool GetButton(string buttonName) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
	}

	public static class Time {
		public const float frameStep = 0.02f;
		public static float time { get; private set; }
		public static float deltaTime { get { return frameStep; } }
		public static float fixedDeltaTime = frameStep;
		internal static void Advance() {
			time += frameStep;
		}
	}

	public static class Debug {
		// the host prints each line; tests read them
		public static Action<string> logged = Console.WriteLine;
		public static void Log(object message) { logged(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { logged("Error: " + message); }
		public static void LogException(Exception exception) { logged("Exception: " + exception); }
	}
}
