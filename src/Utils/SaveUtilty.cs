using System;
using System.Text.Json;
using UnityEngine;

namespace Utils
{
	/// <summary>
	/// Arrays kept in PlayerPrefs, each under one key. A key that holds nothing reads as an empty
	/// array; a null string is stored as an empty one, as PlayerPrefs stores it.
	/// </summary>
	public static class SaveUtilty
	{
		public static string[] GetStringArray(string key)
		{
			string text = PlayerPrefs.GetString(key);
			return string.IsNullOrEmpty(text) ? new string[0] : JsonSerializer.Deserialize<string[]>(text);
		}

		public static void SetStringArray(string key, string[] value)
		{
			PlayerPrefs.SetString(key, JsonSerializer.Serialize(Array.ConvertAll(value, s => s == null ? string.Empty : s)));
		}

		public static int[] GetIntArray(string key)
		{
			string text = PlayerPrefs.GetString(key);
			return string.IsNullOrEmpty(text) ? new int[0] : JsonSerializer.Deserialize<int[]>(text);
		}

		public static void SetIntArray(string key, int[] value)
		{
			PlayerPrefs.SetString(key, JsonSerializer.Serialize(value));
		}
	}
}
