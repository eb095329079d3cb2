// Stand-in for Anti-Cheat Toolkit (CodeStage): ObscuredPrefs, PlayerPrefs values XOR-ed with the crypto key and Base64-coded.
using System;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		static byte[] cryptoKey = Encoding.UTF8.GetBytes("obscured");

		public static void SetNewCryptoKey(string key) { cryptoKey = Encoding.UTF8.GetBytes(key); }

		static byte[] Xor(byte[] data)
		{
			for (int i = 0; i < data.Length; i++) data[i] ^= cryptoKey[i % cryptoKey.Length];
			return data;
		}

		/// <summary>
		/// Stores the value under the plain key name, whereas Anti-Cheat Toolkit's ObscuredPrefs
		/// also encrypts the key.
		/// </summary>
		static void Set(string key, string value) { PlayerPrefs.SetString(key, Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(value)))); }

		static string Get(string key)
		{
			return PlayerPrefs.HasKey(key) ? Encoding.UTF8.GetString(Xor(Convert.FromBase64String(PlayerPrefs.GetString(key)))) : null;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return int.TryParse(Get(key), out v) ? v : defaultValue;
		}

		public static void SetBool(string key, bool value) { Set(key, value ? "1" : "0"); }

		public static bool GetBool(string key, bool defaultValue)
		{
			string s = Get(key);
			return s == null ? defaultValue : s == "1";
		}
	}
}
