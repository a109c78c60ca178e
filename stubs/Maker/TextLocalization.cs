// Stand-in for the maker's TextLocalization library: a key -> text table filled from "key=value" language files.
using System;
using System.Collections.Generic;
using System.IO;

namespace TextLocalization
{
	/// <summary>
	/// Language file format (stubs/Maker/Lang/&lt;language&gt;.txt, also what the game server hands out):
	/// one "key=value" per line, split at the first '='; blank lines and lines starting with '#' are
	/// skipped; "\n" in a value is a line break. Appending merges: later values replace earlier ones.
	/// Until something is appended, the first lookup loads the built-in file of SettingData's language.
	/// </summary>
	public static class Language
	{
		static Dictionary<string, string> table = new Dictionary<string, string>();
		static bool loaded;

		/// <summary>Looks the key up; a missing key (or null) gives the key back.</summary>
		public static string text(this string key)
		{
			if(!loaded) appendLanguage(ReadFile(SystemSettings.SettingData.instance.language));
			string value;
			if(key != null && table.TryGetValue(key, out value)) return value;
			return key;
		}

		/// <summary>Merges the content of a language file into the table.</summary>
		public static void appendLanguage(string file)
		{
			loaded = true;
			if(string.IsNullOrEmpty(file)) return;
			foreach(string raw in file.Split('\n'))
			{
				string line = raw.TrimEnd('\r');
				int eq = line.IndexOf('=');
				if(line.Length == 0 || line[0] == '#' || eq < 1) continue;
				table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
			}
		}

		/// <summary>Test hook: empties the table (the next lookup loads the built-in file again).</summary>
		public static void Reset()
		{
			table.Clear();
			loaded = false;
		}

		/// <summary>The built-in language file's content ("en", "zh-tw", "jp"), or null when there is none.</summary>
		public static string ReadFile(string language)
		{
			if(string.IsNullOrEmpty(language) || language.IndexOfAny(new char[] { '/', '\\', '.' }) >= 0) return null;
			string dir = AppContext.BaseDirectory;
			while(dir != null)
			{
				string path = Path.Combine(dir, "stubs", "Maker", "Lang", language + ".txt");
				if(File.Exists(path)) return File.ReadAllText(path);
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			}
			return null;
		}
	}
}
