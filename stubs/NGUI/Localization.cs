// Stand-in for NGUI: Localization, texts by key from the CSV Resources/Localization.txt (KEY,English,Deutsch,...).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static string[] langs;
	static Dictionary<string, string[]> rows;
	static int col;

	static void Load()
	{
		if (rows != null) return;
		rows = new Dictionary<string, string[]>();
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		List<string[]> lines = asset == null ? new List<string[]>() : Csv(asset.text);
		langs = new string[lines.Count > 0 ? lines[0].Length - 1 : 0];
		for (int i = 0; i < langs.Length; i++) langs[i] = lines[0][i + 1].Trim();
		for (int i = 1; i < lines.Count; i++)
			if (lines[i][0] != "") rows[lines[i][0]] = lines[i];
	}

	static List<string[]> Csv(string s)
	{
		List<string[]> lines = new List<string[]>();
		// Splits on every comma and ignores quotes, unlike NGUI's CSV reader, so a quoted text
		// containing a comma spills into the next column.
		foreach (string line in s.Split('\n')) lines.Add(line.TrimEnd('\r').Split(','));
		return lines;
	}

	public static string[] knownLanguages
	{
		get { Load(); return langs; }
	}

	// Defaults to the first language; a language the CSV does not have is ignored.
	public static string language
	{
		get { Load(); return col < langs.Length ? langs[col] : ""; }
		set { Load(); int i = Array.IndexOf(langs, value); if (i >= 0) col = i; }
	}

	public static string Get(string key)
	{
		Load();
		string[] r;
		return rows.TryGetValue(key, out r) && col + 1 < r.Length ? r[col + 1] : key;
	}
}
