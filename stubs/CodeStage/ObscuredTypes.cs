// Replacement of the Anti-Cheat Toolkit's obscured types, not its code: each type holds its value
// plainly, with no cipher, and ObscuredPrefs stores plain values in PlayerPrefs under a key space of
// its own, apart from the plain PlayerPrefs keys, as the library's stored keys are.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		readonly int m_value;

		ObscuredInt(int value)
		{
			m_value = value;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.m_value;
		}

		public static ObscuredInt operator ++(ObscuredInt input)
		{
			return new ObscuredInt(input.m_value + 1);
		}

		public override string ToString()
		{
			return m_value.ToString();
		}
	}

	public struct ObscuredFloat
	{
		readonly float m_value;

		ObscuredFloat(float value)
		{
			m_value = value;
		}

		public static implicit operator ObscuredFloat(float value)
		{
			return new ObscuredFloat(value);
		}

		public static implicit operator float(ObscuredFloat value)
		{
			return value.m_value;
		}
	}

	public struct ObscuredBool
	{
		readonly bool m_value;

		ObscuredBool(bool value)
		{
			m_value = value;
		}

		public static implicit operator ObscuredBool(bool value)
		{
			return new ObscuredBool(value);
		}

		public static implicit operator bool(ObscuredBool value)
		{
			return value.m_value;
		}
	}

	public sealed class ObscuredString
	{
		readonly string m_value;

		ObscuredString(string value)
		{
			m_value = value;
		}

		public static implicit operator ObscuredString(string value)
		{
			return value == null ? null : new ObscuredString(value);
		}

		public static implicit operator string(ObscuredString value)
		{
			return value?.m_value;
		}

		public override string ToString()
		{
			return m_value;
		}
	}

	public static class ObscuredPrefs
	{
		const string Space = "ObscuredPrefs.";

		public static int GetInt(string key, int defaultValue = 0)
		{
			return PlayerPrefs.GetInt(Space + key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(Space + key, value);
		}

		public static bool GetBool(string key, bool defaultValue = false)
		{
			return PlayerPrefs.GetInt(Space + key, defaultValue ? 1 : 0) == 1;
		}

		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(Space + key, value ? 1 : 0);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return PlayerPrefs.GetFloat(Space + key, defaultValue);
		}

		public static void SetFloat(string key, float value)
		{
			PlayerPrefs.SetFloat(Space + key, value);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return PlayerPrefs.GetString(Space + key, defaultValue);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(Space + key, value);
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(Space + key);
		}
	}
}
