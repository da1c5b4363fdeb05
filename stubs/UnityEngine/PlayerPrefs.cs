// Stand-in of the Unity engine, not Unity's code: PlayerPrefs kept in a JSON file (the path in the
// PLAYERPREFS_FILE environment variable, else playerprefs.json in the working folder), written on
// each change so that saves survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store s_store;
		static string s_path;

		static string CurrentPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return Path.GetFullPath(string.IsNullOrEmpty(path) ? "playerprefs.json" : path);
			}
		}

		static Store Data
		{
			get
			{
				string path = CurrentPath;
				if (s_store == null || s_path != path)
				{
					s_path = path;
					s_store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
				}
				return s_store;
			}
		}

		/// <summary>Drops what is held in memory, so the next read loads the file again, as after a restart.</summary>
		public static void Reload()
		{
			s_store = null;
		}

		static void Save()
		{
			File.WriteAllText(s_path, JsonSerializer.Serialize(s_store));
		}

		static void Remove(string key)
		{
			Data.ints.Remove(key);
			s_store.floats.Remove(key);
			s_store.strings.Remove(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Remove(key);
			s_store.ints[key] = value;
			Save();
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Data.floats.TryGetValue(key, out float v) ? v : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Remove(key);
			s_store.floats[key] = value;
			Save();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Remove(key);
			s_store.strings[key] = value;
			Save();
		}

		public static bool HasKey(string key)
		{
			return Data.ints.ContainsKey(key) || s_store.floats.ContainsKey(key) || s_store.strings.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			s_path = CurrentPath;
			s_store = new Store();
			Save();
		}
	}
}
