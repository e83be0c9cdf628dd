// Stand-in for the PlayerIO servers that the game talks to: the sign-in service's kept users, the
// rooms that exist, the BigDB tables and their indexes, and what each connection sent. It holds
// the state and runs no game logic; the host fills it (room, db) and reads it (sent). Callbacks
// reach the game on the frame after a call, as PlayerIO hands them to the main thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PlayerIOClient {
	public static class GameServer {
		public class User {
			public string username, password, email;
		}
		public class Room {
			public string id, roomType;
			public Dictionary<string, string> data = new Dictionary<string, string>();
			public readonly List<Connection> connections = new List<Connection>();
		}
		class Index {
			public string property;
			public bool descending;
		}

		public static readonly Dictionary<string, User> users = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
		public static readonly List<Room> rooms = new List<Room>();
		public static readonly Dictionary<string, Dictionary<string, DatabaseObject>> tables = new Dictionary<string, Dictionary<string, DatabaseObject>>();
		static readonly Dictionary<string, Index> indexes = new Dictionary<string, Index>();
		// what the client sent since the host last read it
		public static readonly List<string> sent = new List<string>();
		static readonly Queue<Action> callbacks = new Queue<Action>();
		static MonoBehaviour dispatcher;
		static Coroutine pump;

		// --- the host's side ---
		public static Room AddRoom(string roomType, string id, Dictionary<string, string> data) {
			Room room = rooms.FirstOrDefault(r => r.id == id && r.roomType == roomType);
			if (room == null) {
				room = new Room { id = id, roomType = roomType };
				rooms.Add(room);
			}
			foreach (KeyValuePair<string, string> pair in data) room.data[pair.Key] = pair.Value;
			return room;
		}
		public static DatabaseObject Table(string table, string key) {
			if (!tables.TryGetValue(table, out Dictionary<string, DatabaseObject> objects)) tables[table] = objects = new Dictionary<string, DatabaseObject>();
			if (!objects.TryGetValue(key, out DatabaseObject o)) objects[key] = o = new DatabaseObject { Key = key, Table = table };
			return o;
		}
		// an index of a table orders its objects by one property
		public static void AddIndex(string table, string index, string property, bool descending) {
			indexes[table + "/" + index] = new Index { property = property, descending = descending };
		}

		// --- the client's side ---
		internal static void Dispatch(MonoBehaviour passedDispatcher) {
			if (dispatcher == passedDispatcher && pump != null && !IsDone(pump)) return;
			dispatcher = passedDispatcher;
			pump = passedDispatcher.StartCoroutine(Pump());
		}
		static bool IsDone(Coroutine c) { return c.done; }
		static IEnumerator Pump() {
			while (true) {
				int count = callbacks.Count;
				for (int i = 0; i < count; i++) callbacks.Dequeue()();
				yield return null;
			}
		}
		internal static void Later(Action action) { callbacks.Enqueue(action); }

		internal static DatabaseObject Find(string table, string key) {
			return tables.TryGetValue(table, out Dictionary<string, DatabaseObject> objects) && objects.TryGetValue(key, out DatabaseObject o) ? o : null;
		}
		internal static DatabaseObject[] Range(string table, string index, object start, object stop, int limit) {
			if (!indexes.TryGetValue(table + "/" + index, out Index ix)) throw new PlayerIOError(ErrorCode.UnknownIndex, "Unknown index " + index + " on table " + table);
			IEnumerable<DatabaseObject> found = tables.TryGetValue(table, out Dictionary<string, DatabaseObject> objects) ? objects.Values : Enumerable.Empty<DatabaseObject>();
			found = found.Where(o => o.Contains(ix.property)
				&& (start == null || Compare(o.Get(ix.property), start) >= 0)
				&& (stop == null || Compare(o.Get(ix.property), stop) <= 0));
			found = ix.descending ? found.OrderByDescending(o => o.Get(ix.property), Comparer<object>.Create(Compare)) : found.OrderBy(o => o.Get(ix.property), Comparer<object>.Create(Compare));
			return found.Take(limit > 0 ? limit : int.MaxValue).ToArray();
		}
		static int Compare(object a, object b) {
			if (a is string || b is string) return string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
			if (a is DateTime da && b is DateTime db) return da.CompareTo(db);
			return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
		}
	}
}
