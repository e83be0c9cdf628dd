// Stand-in for PlayerIO's BigDB (BigDB, DatabaseObject, DatabaseArray): objects kept in GameServer's
// tables by key, loaded by key, by an index's range, or as the player's own object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PlayerIOClient {
	public class BigDB {
		readonly Client client;
		internal BigDB(Client passedClient) { client = passedClient; }

		public void Load(string table, string key, Callback<DatabaseObject> successCallback) { Load(table, key, successCallback, null); }
		/// <summary>
		/// The errorCallback is never called here, even for a table that does not exist; PlayerIO
		/// reports such failures through it.
		/// </summary>
		public void Load(string table, string key, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback) {
			DatabaseObject found = GameServer.Find(table, key);
			GameServer.Later(() => successCallback(found));
		}
		public void LoadMyPlayerObject(Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback) {
			DatabaseObject found = GameServer.Table("PlayerObjects", client.ConnectUserId);
			GameServer.Later(() => successCallback(found));
		}
		/// <summary>
		/// indexPath is ignored, so only the index's single property is ranged on; in PlayerIO it
		/// fixes the leading properties of a compound index.
		/// </summary>
		public void LoadRange(string table, string index, object[] indexPath, object start, object stop, int limit, Callback<DatabaseObject[]> successCallback, Callback<PlayerIOError> errorCallback) {
			DatabaseObject[] found;
			try {
				found = GameServer.Range(table, index, start, stop, limit);
			} catch (PlayerIOError error) {
				if (errorCallback != null) GameServer.Later(() => errorCallback(error));
				return;
			}
			GameServer.Later(() => successCallback(found));
		}
	}

	public class DatabaseObject {
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public string Key { get; internal set; }
		public string Table { get; internal set; }

		public DatabaseObject Set(string property, object value) { properties[property] = value; return this; }
		public bool Contains(string property) { return properties.ContainsKey(property); }
		internal object Get(string property) { return properties[property]; }
		public string GetString(string property) { return Convert.ToString(properties[property], CultureInfo.InvariantCulture); }
		public int GetInt(string property) { return Convert.ToInt32(properties[property], CultureInfo.InvariantCulture); }
		public long GetLong(string property) { return Convert.ToInt64(properties[property], CultureInfo.InvariantCulture); }
		public float GetFloat(string property) { return Convert.ToSingle(properties[property], CultureInfo.InvariantCulture); }
		public bool GetBool(string property) { return Convert.ToBoolean(properties[property], CultureInfo.InvariantCulture); }
		public DateTime GetDateTime(string property) { return Convert.ToDateTime(properties[property], CultureInfo.InvariantCulture); }
		public DatabaseArray GetArray(string property) { return (DatabaseArray)properties[property]; }
	}

	public class DatabaseArray {
		readonly List<object> values = new List<object>();
		public int Count { get { return values.Count; } }
		public DatabaseArray Set(int index, object value) {
			while (values.Count <= index) values.Add(null);
			values[index] = value;
			return this;
		}
		public object this[int index] { get { return values[index]; } }
		public DatabaseObject GetObject(int index) { return (DatabaseObject)values[index]; }
	}
}
