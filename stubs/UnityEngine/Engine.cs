// Stand-in for the Unity player loop: the scene list, the component life cycle (Awake, OnEnable,
// Start, OnDisable, OnDestroy), messages by reflection, Invoke, coroutines, Instantiate's clone and
// Destroy at the end of the frame. RunFrame() runs one frame; the host calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class PendingInvoke {
			public MonoBehaviour owner;
			public string methodName;
			public float time;
		}

		// a prefab is an asset: out of the scene, its scripts asleep, until it is instantiated
		public static void MakeAsset(GameObject go) {
			go.isAsset = true;
			objects.Remove(go);
		}

		internal static IEnumerable<GameObject> Roots() { return objects.Where(go => !go.destroyed && go.transform.parent == null).ToArray(); }
		public static IEnumerable<GameObject> AllObjects() { return objects.Where(go => !go.destroyed && !go.transform.root.gameObject.isAsset).ToArray(); }

		// --- one frame ---
		public static void RunFrame() {
			Time.Advance();
			FinishLevelLoads();
			MonoBehaviour[] live = LiveBehaviours();
			foreach (MonoBehaviour b in live) if (!started.Contains(b) && Live(b)) { started.Add(b); StartRoutine(b, Call(b, "Start", null, false)); }
			// FixedUpdate runs exactly once a frame here, one fixed step for each frame step,
			// whereas Unity runs it zero or more times a frame, once for each fixed step that fits
			// in the elapsed time.
			foreach (MonoBehaviour b in live) if (Live(b)) Call(b, "FixedUpdate", null, false);
			foreach (MonoBehaviour b in live) if (Live(b)) Call(b, "Update", null, false);
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour b in live) if (Live(b)) Call(b, "LateUpdate", null, false);
			GUI.BeginPass();
			// OnGUI gets one pass a frame here, after LateUpdate, whereas Unity may call it
			// several times a frame, once for each GUI event such as layout, repaint and each
			// input event.
			foreach (MonoBehaviour b in LiveBehaviours()) if (Live(b) && started.Contains(b)) Call(b, "OnGUI", null, false);
			GUI.EndPass();
			Input.EndFrame();
			RunDestroys();
		}

		// --- level loads: done on the next frame, when the host adds the level's objects; then
		// OnLevelWasLoaded reaches every script ---
		public static Action<string> levelBuilder;
		static readonly List<KeyValuePair<string, AsyncOperation>> levelLoads = new List<KeyValuePair<string, AsyncOperation>>();
		internal static AsyncOperation LoadLevel(string levelName) {
			AsyncOperation operation = new AsyncOperation { isDone = false, progress = 0f };
			levelLoads.Add(new KeyValuePair<string, AsyncOperation>(levelName, operation));
			return operation;
		}
		static void FinishLevelLoads() {
			if (levelLoads.Count == 0) return;
			foreach (KeyValuePair<string, AsyncOperation> load in levelLoads.ToArray()) {
				levelBuilder?.Invoke(load.Key);
				load.Value.isDone = true;
				load.Value.progress = 1f;
			}
			levelLoads.Clear();
			// Every script gets 1 as the level argument, whatever level was loaded, whereas Unity
			// passes the loaded level's index. This method also destroys none of the old scene's
			// objects, which Unity's LoadLevel does unless they are marked DontDestroyOnLoad.
			foreach (MonoBehaviour b in LiveBehaviours()) Call(b, "OnLevelWasLoaded", 1, true);
		}

		static MonoBehaviour[] LiveBehaviours() {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour b && b.enabled && !b.destroyed) found.Add(b);
			return found.ToArray();
		}
		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		// --- life cycle ---
		internal static void Added(Component c) {
			if (c is MonoBehaviour b && c.gameObject.activeInHierarchy) Wake(b);
		}
		static void Wake(MonoBehaviour b) {
			if (awoken.Add(b)) StartRoutine(b, Call(b, "Awake", null, false));
			if (b.enabled && !b.destroyed) Call(b, "OnEnable", null, false);
		}
		internal static void ActiveChanged(GameObject go, bool was) {
			bool now = go.activeInHierarchy;
			if (was == now || go.destroyed) return;
			foreach (MonoBehaviour b in Hierarchy(go).Where(g => g.activeInHierarchy == now).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()) {
				if (now) Wake(b);
				else if (awoken.Contains(b) && b.enabled) {
					Call(b, "OnDisable", null, false);
					StopCoroutines(b);
				}
			}
		}
		internal static void EnabledChanged(Behaviour behaviour) {
			if (!(behaviour is MonoBehaviour b) || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(b);
			else if (awoken.Contains(b)) Call(b, "OnDisable", null, false);
		}
		static IEnumerable<GameObject> Hierarchy(GameObject go) {
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Hierarchy(child.gameObject)) yield return g;
		}

		// --- destroy ---
		internal static void ScheduleDestroy(Object obj, float time) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, time)); }
		static void RunDestroys() {
			foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray()) {
				if (entry.Value > Time.time) continue;
				destroyQueue.Remove(entry);
				DestroyNow(entry.Key);
			}
		}
		internal static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool wasActive = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) EndComponent(c, wasActive);
				go.destroyed = true;
				objects.Remove(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			} else if (obj is Component c) {
				EndComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			} else obj.destroyed = true;
		}
		static void EndComponent(Component c, bool wasActive) {
			if (c is MonoBehaviour b) {
				if (wasActive && b.enabled && awoken.Contains(b)) Call(b, "OnDisable", null, false);
				if (awoken.Contains(b)) Call(b, "OnDestroy", null, false);
				StopCoroutines(b);
				invokes.RemoveAll(i => i.owner == b);
				awoken.Remove(b);
				started.Remove(b);
			}
			c.destroyed = true;
		}

		// --- messages ---
		static MethodInfo Find(Type type, string methodName, int argumentCount) {
			string key = type.FullName + ":" + methodName + ":" + argumentCount;
			if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(Instance | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == argumentCount);
			methodCache[key] = found;
			return found;
		}
		static object Call(MonoBehaviour b, string methodName, object value, bool hasValue) {
			MethodInfo m = hasValue ? Find(b.GetType(), methodName, 1) ?? Find(b.GetType(), methodName, 0) : Find(b.GetType(), methodName, 0) ?? Find(b.GetType(), methodName, 1);
			if (m == null) return null;
			object[] args = new object[0];
			if (m.GetParameters().Length == 1) {
				Type p = m.GetParameters()[0].ParameterType;
				if (value == null ? p.IsValueType : !p.IsInstanceOfType(value)) {
					Debug.LogError("Failed to call function " + methodName + " of class " + b.GetType().Name + "\nCalling function " + methodName + " with " + (value == null ? "no parameters" : "a parameter of type " + value.GetType().Name) + " but the function requires a " + p.Name + ".");
					return null;
				}
				args = new object[] { value };
			}
			try {
				return m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
				return null;
			}
		}
		internal static bool Deliver(GameObject go, string methodName, object value) {
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) {
				if (b.destroyed || (Find(b.GetType(), methodName, 0) == null && Find(b.GetType(), methodName, 1) == null)) continue;
				received = true;
				StartRoutine(b, Call(b, methodName, value, value != null));
			}
			return received;
		}

		// --- Invoke ---
		internal static void AddInvoke(MonoBehaviour b, string methodName, float delay) {
			invokes.Add(new PendingInvoke { owner = b, methodName = methodName, time = Time.time + delay });
		}
		static void RunInvokes() {
			foreach (PendingInvoke i in invokes.ToArray()) {
				if (i.time > Time.time + 1e-4f || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				// an Invoke fires on an inactive object too, as in Unity
				if (!i.owner.destroyed) StartRoutine(i.owner, Call(i.owner, i.methodName, null, false));
			}
		}

		// --- coroutines ---
		class Wait {
			public float until;
			public Coroutine inner;
			public AsyncOperation operation;
		}
		static readonly Dictionary<Coroutine, Wait> waits = new Dictionary<Coroutine, Wait>();
		static void StartRoutine(MonoBehaviour b, object result) { if (result is IEnumerator routine) StartCoroutine(b, routine); }
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = b, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour b) {
			foreach (Coroutine c in coroutines.Where(c => c.owner == b)) c.done = true;
		}

		static void RunCoroutines() {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done) continue;
				if (waits.TryGetValue(c, out Wait w)) {
					if (w.until > Time.time + 1e-4f || (w.inner != null && !w.inner.done) || (w.operation != null && !w.operation.isDone)) continue;
					waits.Remove(c);
				}
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}
		static void Step(Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogException(e);
				more = false;
			}
			if (!more) { c.done = true; return; }
			object current = c.routine.Current;
			if (current is WaitForSeconds s) waits[c] = new Wait { until = Time.time + s.seconds };
			else if (current is Coroutine inner) waits[c] = new Wait { inner = inner };
			else if (current is IEnumerator nested) waits[c] = new Wait { inner = StartCoroutine(c.owner, nested) };
			else if (current is AsyncOperation operation) waits[c] = new Wait { operation = operation };
		}

		// --- Instantiate ---
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneHierarchy(original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component source && !(source is Transform)) CopyFields(source, pair.Value, map);
			foreach (GameObject go in Hierarchy(copy).ToArray())
				foreach (Component c in go.components.ToArray()) Added(c);
			return copy;
		}
		static GameObject CloneHierarchy(GameObject original, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.activeFlag = original.activeFlag;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				if (c is Transform || c.destroyed) continue;
				Component clone = (Component)Activator.CreateInstance(c.GetType());
				clone.gameObject = copy;
				if (c is Behaviour b) ((Behaviour)clone).SetEnabledQuietly(b.enabled);
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children) {
				if (child.destroyed) continue;
				GameObject childCopy = CloneHierarchy(child.gameObject, map);
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
				childCopy.transform.SetParent(copy.transform, false);
			}
			return copy;
		}
		static void CopyFields(object source, object target, Dictionary<Object, Object> map) {
			for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(Instance | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !f.IsPublic) continue;
					f.SetValue(target, CopyValue(f.GetValue(source), map));
				}
			}
		}
		static object CopyValue(object value, Dictionary<Object, Object> map) {
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
			if (value is Array array) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false) && value.GetType().GetConstructor(Type.EmptyTypes) != null) {
				object copy = Activator.CreateInstance(value.GetType());
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}
}
