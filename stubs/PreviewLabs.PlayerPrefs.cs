// Stands in for PreviewLabs.PlayerPrefs: cached in memory; Flush writes playerprefs.txt under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string file;
		static CultureInfo inv = CultureInfo.InvariantCulture;

		// Cached per file; a line is: escaped key, tab, escaped value.
		static Dictionary<string, string> Prefs
		{
			get
			{
				string f = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
				if (f != file)
				{
					file = f;
					prefs = File.Exists(f) ? File.ReadAllLines(f).Select(l => l.Split('\t')).ToDictionary(kv => Uri.UnescapeDataString(kv[0]), kv => Uri.UnescapeDataString(kv[1])) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		static string Str(float f)
		{
			return f.ToString("R", inv);
		}

		static float Flt(string s)
		{
			return float.Parse(s, inv);
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
		}

		public static void Flush()
		{
			var lines = Prefs.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, lines);
		}

		public static string GetString(string key, string def = "")
		{
			return HasKey(key) ? prefs[key] : def;
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
		}

		public static int GetInt(string key, int def = 0)
		{
			return HasKey(key) ? int.Parse(prefs[key], inv) : def;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value.ToString(inv);
		}

		public static float GetFloat(string key, float def = 0)
		{
			return HasKey(key) ? Flt(prefs[key]) : def;
		}

		public static void SetFloat(string key, float value)
		{
			Prefs[key] = Str(value);
		}

		public static bool GetBool(string key, bool def = false)
		{
			return HasKey(key) ? prefs[key] == "1" : def;
		}

		public static void SetBool(string key, bool value)
		{
			Prefs[key] = value ? "1" : "0";
		}

		public static Color GetColor(string key, Color def = default)
		{
			if (!HasKey(key))
				return def;
			float[] c = prefs[key].Split(' ').Select(Flt).ToArray();
			return new Color(c[0], c[1], c[2], c[3]);
		}

		public static void SetColor(string key, Color value)
		{
			Prefs[key] = string.Join(" ", new[] { value.r, value.g, value.b, value.a }.Select(Str));
		}
	}
}
