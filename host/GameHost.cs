// The start: does Unity's part and no more. It builds the scene, runs the engine loop and, between
// frames, carries out the typed commands of the README's table, printing what they show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using PlayerIOClient;
using UnityEngine;

public class GameHost {
	/// <summary>
	/// Every printed line goes to this sink, including Debug log output, which the constructor
	/// routes here too.
	/// </summary>
	readonly Action<string> output;
	/// <summary>
	/// Set by the quit command, or when the application starts quitting while frames run.
	/// </summary>
	public bool quit { get; private set; }

	public GameHost(Action<string> passedOutput) {
		output = passedOutput;
		Scene.Build();
		Debug.logged = passedOutput;
	}

	// one command line; false once the run is over
	public bool Run(string line) {
		line = line.Trim();
		// Blank lines and lines starting with # are skipped without changing the run state.
		if (line.Length == 0 || line.StartsWith("#")) return !quit;
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// rest is everything after the command word and serves commands whose argument may contain
		// spaces.
		string rest = line.Substring(words[0].Length).Trim();
		// an object name with spaces is quoted: send "SB: bob/button" OnClick
		if (rest.StartsWith("\"") && rest.IndexOf('"', 1) > 0) {
			string quoted = rest.Substring(1, rest.IndexOf('"', 1) - 1);
			// For example, send "SB: bob/button" OnClick gives the words send, SB: bob/button and
			// OnClick; the +2 skips the two quote marks.
			words = new[] { words[0], quoted }.Concat(rest.Substring(quoted.Length + 2).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
			rest = quoted + rest.Substring(quoted.Length + 2);
		}
		try {
			switch (words[0]) {
			case "frames": Frames(int.Parse(words[1])); break;
			// Seconds are turned into whole frames, rounding up. With a frame step of 0.02, wait
			// 0.05 runs 3 frames.
			case "wait": Frames((int)Math.Ceiling(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.frameStep)); break;
			case "screen": Screen(); break;
			case "click": GUI.Click(rest); break;
			case "type": GUI.Type(int.Parse(words[1]), rest.Substring(words[1].Length).Trim()); break;
			case "slide": GUI.Slide(int.Parse(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
			case "move": VehicleManager.currentFPSPlayer.transform.position = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture)); break;
			case "send": Send(words[1], words[2], words.Skip(3).ToArray()); break;
			case "set": Set(words[1], rest.Substring(words[1].Length).Trim()); break;
			case "msg": Msg(int.Parse(words[1]), words[2], words.Skip(3).ToArray()); break;
			case "room": GameServer.AddRoom(words[1], words[2], Pairs(words.Skip(3)).ToDictionary(p => p.Key, p => p.Value)); break;
			// Each name=value pair is set on the object GameServer.Table returns for the second
			// and third words. Values are typed by Value, and dotted names reach into arrays.
			case "db": foreach (KeyValuePair<string, string> p in Pairs(words.Skip(3))) Db(GameServer.Table(words[1], words[2]), p.Key.Split('.'), Value(p.Value)); break;
			// The list is cleared after printing, so each sent command shows only messages since
			// the last one.
			case "sent": foreach (string s in GameServer.sent) output("sent " + s); GameServer.sent.Clear(); break;
			case "quit": quit = true; break;
			default: output("unknown command: " + words[0]); break;
			}
		} catch (Exception e) when (!(e is TargetInvocationException)) {
			output("error: " + e.Message);
		}
		return !quit;
	}

	void Frames(int count) {
		// Stops early once a frame makes the application quit, which also ends the run.
		for (int i = 0; i < count && !Application.isQuitting; i++) Engine.RunFrame();
		if (Application.isQuitting) quit = true;
	}

	void Screen() {
		foreach (string line in GUI.screen) output("| " + line);
		// Prints the full path of every active object with its label, input or toggle value; empty
		// labels are left out.
		foreach (GameObject go in Engine.AllObjects().Where(go => go.activeInHierarchy)) {
			UILabel label = go.GetComponent<UILabel>();
			UIInput input = go.GetComponent<UIInput>();
			UIToggle toggle = go.GetComponent<UIToggle>();
			if (label != null && label.text != string.Empty) output("  " + Path(go) + " [label] " + label.text);
			if (input != null) output("  " + Path(go) + " [input] " + input.value);
			if (toggle != null) output("  " + Path(go) + " [toggle] " + toggle.value);
		}
	}

	static string Path(GameObject go) {
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	static GameObject Find(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	// what an NGUI button does: the named method on the object's components, arguments converted
	void Send(string objectName, string methodName, string[] args) {
		bool found = false;
		// Every component with a matching method is called, not only the first.
		foreach (MonoBehaviour b in Find(objectName).GetComponents<MonoBehaviour>()) {
			MethodInfo method = null;
			// Walks up the base types with DeclaredOnly, so private methods of base classes are
			// found too. The most derived match by name and argument count is the one used.
			for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null) continue;
			found = true;
			object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
			try {
				// A method that returns IEnumerator is started as a coroutine on the same
				// component rather than discarded.
				if (method.Invoke(b, values) is IEnumerator routine) b.StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				// The inner exception is logged, so the error shown is the method's own rather
				// than the reflection wrapper.
				Debug.LogException(e.InnerException);
			}
		}
		if (!found) output("no method " + methodName + " with " + args.Length + " arguments on " + objectName);
	}

	static object Convert(string text, Type type) {
		// Enum names match in any case. Other types parse with the invariant culture, so decimals
		// always use a dot.
		if (type.IsEnum) return Enum.Parse(type, text, true);
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	void Set(string objectName, string value) {
		GameObject go = Find(objectName);
		UIInput input = go.GetComponent<UIInput>();
		UIToggle toggle = go.GetComponent<UIToggle>();
		// An input takes the text as it is. A toggle needs true or false, and any other text
		// throws.
		if (input != null) input.value = value;
		else if (toggle != null) toggle.value = bool.Parse(value);
		else output(objectName + " is no input or toggle");
	}

	void Msg(int room, string type, string[] args) {
		Connection connection = GameManager.instance.netRooms[room].connection;
		// Messages are fed only to a room whose connection exists and is connected.
		if (connection == null || !connection.Connected) {
			output("room " + room + " is not joined");
			return;
		}
		connection.Receive(new Message(type, args.Select(Value).ToArray()));
	}

	// a value by its form; l: and s: force a long or a string
	static object Value(string text) {
		// The order decides the type: 5 becomes an int, 5.5 a float, true a bool, l:5 a long, and
		// s:5 the text 5.
		if (text.StartsWith("s:")) return text.Substring(2);
		if (text.StartsWith("l:")) return long.Parse(text.Substring(2), CultureInfo.InvariantCulture);
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		if (bool.TryParse(text, out bool b)) return b;
		return text;
	}

	// FIELD.N.INNER sets a field of the N-th object of an array field
	static void Db(DatabaseObject target, string[] path, object value) {
		if (path.Length == 1) {
			target.Set(path[0], value);
			return;
		}
		// Missing arrays and slots are created on the way. On an empty row, a.2.b makes array a
		// with an object at index 2 and sets its field b.
		if (!target.Contains(path[0])) target.Set(path[0], new DatabaseArray());
		DatabaseArray array = target.GetArray(path[0]);
		int index = int.Parse(path[1]);
		if (index >= array.Count || array[index] == null) array.Set(index, new DatabaseObject());
		Db(array.GetObject(index), path.Skip(2).ToArray(), value);
	}

	static IEnumerable<KeyValuePair<string, string>> Pairs(IEnumerable<string> words) {
		foreach (string word in words) {
			int equals = word.IndexOf('=');
			// Words with no = or starting with = are skipped. Only the first = splits, so k=a=b
			// gives key k and value a=b.
			if (equals > 0) yield return new KeyValuePair<string, string>(word.Substring(0, equals), word.Substring(equals + 1));
		}
	}
}
