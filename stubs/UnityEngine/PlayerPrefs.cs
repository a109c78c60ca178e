// Stand-in for UnityEngine.PlayerPrefs: ints and strings kept in a JSON file at PlayerPrefs.path, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	// Not Unity: `path` (settable; setting it loads that file) and `Reload()` (re-reads the file, as a restarted game would).
	public static class PlayerPrefs
	{
		static string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Game-PlayerPrefs.json");
		// key -> [type ("i", "f" or "s"), value]
		static Dictionary<string, string[]> data;

		public static string path
		{
			get { return file; }
			set { file = value; data = null; }
		}


		static Dictionary<string, string[]> Load()
		{
			if (data != null) return data;
			data = new Dictionary<string, string[]>();
			if (File.Exists(file))
			{
				string json = File.ReadAllText(file);
				if (json.Trim().Length > 0) data = JsonSerializer.Deserialize<Dictionary<string, string[]>>(json);
			}
			return data;
		}

		public static void Save()
		{
			string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file));
			Directory.CreateDirectory(dir);
			File.WriteAllText(file, JsonSerializer.Serialize(Load()));
		}

		static void Set(string key, string type, string value) { Load()[key] = new[] { type, value }; Save(); }
		static string Get(string key, string type)
		{
			string[] e;
			return Load().TryGetValue(key, out e) && e[0] == type ? e[1] : null;
		}

		public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, "i");
			return v != null ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, "s") ?? defaultValue;
		}

		public static bool HasKey(string key) { return Load().ContainsKey(key); }
		public static void DeleteKey(string key) { if (Load().Remove(key)) Save(); }
	}
}
