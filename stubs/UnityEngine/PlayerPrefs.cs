// Stand-in for the Unity engine: PlayerPrefs, kept in a text file (one "type<TAB>key<TAB>value" line each, escaped), written through.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine;

public static class PlayerPrefs
{
	static string path = "PlayerPrefs.txt";
	static Dictionary<string, (char type, string value)> data;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	internal static void Load(string file)
	{
		path = file;
		data = new Dictionary<string, (char, string)>();
		if (!File.Exists(path)) return;
		foreach (string line in File.ReadAllLines(path))
		{
			string[] p = line.Split('\t');
			if (p.Length == 3 && p[0].Length == 1) data[Unescape(p[1])] = (p[0][0], Unescape(p[2]));
		}
	}

	static Dictionary<string, (char type, string value)> Data
	{
		get { if (data == null) Load(path); return data; }
	}

	static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

	static string Unescape(string s)
	{
		StringBuilder b = new StringBuilder();
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			if (c == '\\' && i + 1 < s.Length)
			{
				c = s[++i];
				c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
			}
			b.Append(c);
		}
		return b.ToString();
	}

	static void Set(string key, char type, string value)
	{
		Data[key] = (type, value);
		// Each SetInt or SetString rewrites the whole file at once here. Unity keeps changes in
		// memory and writes them to disk only on PlayerPrefs.Save or when the application quits.
		Save();
	}

	static string Get(string key, char type) => Data.TryGetValue(key, out var e) && e.type == type ? e.value : null;

	public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(Inv));
	public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, Inv) : defaultValue;
	public static void SetString(string key, string value) => Set(key, 's', value ?? "");
	public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
	public static bool HasKey(string key) => Data.ContainsKey(key);

	public static void Save()
	{
		List<string> lines = new List<string>();
		foreach (var e in Data) lines.Add(e.Value.type + "\t" + Escape(e.Key) + "\t" + Escape(e.Value.value));
		File.WriteAllLines(path, lines);
	}
}
