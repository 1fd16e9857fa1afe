// Working replacement for PreviewLabs.PlayerPrefs: values live in memory and Flush writes them all to
// one text file, one key a line as "type key = value" (type int, float, string or bool), readable and
// editable by hand. The file is read back on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		/// Where Flush writes; the host sets it from its data folder option.
		public static string FilePath = Path.Combine("save", "PlayerPrefs.txt");

		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values == null) Load();
				return values;
			}
		}

		/// Reads the file again, dropping what was not flushed.
		public static void Load()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath)) {
				int space = line.IndexOf(' '), equals = line.IndexOf(" = ", StringComparison.Ordinal);
				if (space < 0 || equals < space) continue;
				string type = line.Substring(0, space), key = line.Substring(space + 1, equals - space - 1);
				string text = line.Substring(equals + 3);
				switch (type) {
				case "int": values[key] = int.Parse(text, CultureInfo.InvariantCulture); break;
				case "float": values[key] = float.Parse(text, CultureInfo.InvariantCulture); break;
				case "bool": values[key] = bool.Parse(text); break;
				case "string": values[key] = text.Replace("\\n", "\n").Replace("\\\\", "\\"); break;
				}
			}
		}

		public static void Flush()
		{
			StringBuilder sb = new StringBuilder();
			List<string> keys = new List<string>(Values.Keys);
			keys.Sort(StringComparer.Ordinal);
			foreach (string key in keys) sb.Append(Line(key)).Append('\n');
			string folder = Path.GetDirectoryName(FilePath);
			if (folder != "") Directory.CreateDirectory(folder);
			File.WriteAllText(FilePath, sb.ToString());
		}

		/// One stored key as the file writes it.
		public static string Line(string key)
		{
			object v = Values[key];
			if (v is int i) return "int " + key + " = " + i.ToString(CultureInfo.InvariantCulture);
			if (v is float f) return "float " + key + " = " + f.ToString("R", CultureInfo.InvariantCulture);
			if (v is bool b) return "bool " + key + " = " + b;
			return "string " + key + " = " + ((string)v).Replace("\\", "\\\\").Replace("\n", "\\n");
		}

		public static IEnumerable<string> Keys { get { return Values.Keys; } }

		static T Get<T>(string key, T missing) { return Values.TryGetValue(key, out object v) && v is T t ? t : missing; }

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static bool GetBool(string key) { return Get(key, false); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static void SetBool(string key, bool value) { Values[key] = value; }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
	}
}
