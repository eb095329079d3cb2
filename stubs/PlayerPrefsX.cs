// Stand-in for PlayerPrefsX (ArrayPrefs): an int array kept as one comma-separated PlayerPrefs string.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values) { PlayerPrefs.SetString(key, string.Join(",", values)); }

	public static int[] GetIntArray(string key, int defaultValue, int size)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] d = new int[size];
			Array.Fill(d, defaultValue);
			return d;
		}
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new int[0] : Array.ConvertAll(s.Split(','), int.Parse);
	}
}
