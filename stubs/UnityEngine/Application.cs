// Stand-in for UnityEngine.Application, Screen, SystemInfo, QualitySettings, RenderSettings, Shader,
// Physics and Resources: plain holders of the values the scripts set and read. Quit ends the host's
// run; Raycast hits nothing; Resources.Load reads from the game's Resources/ folder, else null (a
// clip is a blank one).
using System;
using System.IO;

namespace UnityEngine {
	public static class Application {
		public static bool isQuitting { get; internal set; }
		public static int targetFrameRate = -1;
		public static void Quit() {
			isQuitting = true;
			Debug.Log("Application.Quit");
		}
		// the scenes ship with the game here: the load is done on the next frame
		public static AsyncOperation LoadLevelAsync(string levelName) {
			return Engine.LoadLevel(levelName);
		}
		public static void ExternalEval(string script) { }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static float dpi = 96f;
		public static bool fullScreen;
		public static bool lockCursor;
		public static int sleepTimeout;
		public static void SetResolution(int passedWidth, int passedHeight, bool passedFullscreen) {
			width = passedWidth;
			height = passedHeight;
			fullScreen = passedFullscreen;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class SystemInfo {
		public static string deviceModel = "PC";
		public static string graphicsDeviceVendor = "Host";
		public static int processorCount = Environment.ProcessorCount;
	}

	public static class QualitySettings {
		static int level = 0;
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int antiAliasing;
		public static int masterTextureLimit;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
	}

	public static class RenderSettings {
		public static Color ambientLight = Color.gray;
		public static Color fogColor = Color.gray;
	}

	public static class Shader {
		public static int globalMaximumLOD = int.MaxValue;
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}
	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
	}

	public static class StaticBatchingUtility {
		public static void Combine(GameObject[] gameObjects, GameObject staticBatchRoot) { }
	}

	public class AsyncOperation : YieldInstruction {
		public bool isDone = true;
		public float progress = 1f;
	}

	public static class Resources {
		// the folder the game ships its resources in, copied beside the program
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path) {
			string file = Path.Combine(folder, path + ".txt");
			return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
		}
		// no sound ships: a clip asked for is a blank one named after it
		public static Object Load(string path, Type type) {
			Object loaded = Load(path);
			if (loaded == null && type == typeof(AudioClip)) return new AudioClip { name = path };
			return type.IsInstanceOfType(loaded) ? loaded : null;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class TextAsset : Object {
		public string text = "";
	}
}
