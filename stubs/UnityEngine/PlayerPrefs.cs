// Stand-in for Unity's PlayerPrefs: kept in a file in Application.persistentDataPath, written by
// Save() and on quit, read at start.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null) Reload();
				return s_values;
			}
		}

		internal static void Reload()
		{
			s_values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			var stored = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath));
			foreach (var pair in stored)
			{
				string type = pair.Value[0], text = pair.Value[1];
				s_values[pair.Key] = type == "i" ? int.Parse(text, CultureInfo.InvariantCulture)
					: type == "f" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
			}
		}

		public static void Save()
		{
			var stored = new Dictionary<string, string[]>();
			foreach (var pair in Values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				stored[pair.Key] = new[] { type, System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture) };
			}
			File.WriteAllText(FilePath, JsonSerializer.Serialize(stored));
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
	}
}
