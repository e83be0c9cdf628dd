// Stand-in for UnityEngine.PlayerPrefs: saved keys kept in a file (PLAYERPREFS_FILE, else
// PlayerPrefs.txt in the working folder), one "key<TAB>value" line each, so they survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, string> values;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }
		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		public static void Save() { File.WriteAllLines(FilePath, Values.Select(v => v.Key + "\t" + v.Value)); }
		static void Set(string key, string value) {
			Values[key] = value;
			// Every set rewrites the whole file at once, while Unity keeps changes in memory until
			// Save or quit.
			Save();
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		/// <summary>
		/// Newlines become spaces so each entry stays on one line of the file, while Unity stores
		/// the string unchanged.
		/// </summary>
		public static void SetString(string key, string value) { Set(key, value.Replace("\n", " ")); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
	}
}
