// Stand-in of the Unity engine, not Unity's code: the value types, maths and static services that
// the game's scripts call (Vector2/3, Quaternion, Color, Mathf, Random, Time, Debug, Application,
// WWW).
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0f)
		{
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Gives the struct's default value, whose four components would all be zero, unlike Unity,
		/// whose identity has w = 1; this stub has no fields to read or set.
		/// </summary>
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		public static Color yellow
		{
			get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); }
		}
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}

		public static float Clamp01(float value)
		{
			return Math.Clamp(value, 0f, 1f);
		}
	}

	public static class Random
	{
		static readonly System.Random s_random = new System.Random();

		/// <summary>An int in [min, max): the top is excluded, as in the engine.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : s_random.Next(min, max);
		}
	}

	public static class Time
	{
		static readonly Stopwatch s_clock = Stopwatch.StartNew();

		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		public static float timeScale = 1f;

		public static float realtimeSinceStartup
		{
			get { return (float)s_clock.Elapsed.TotalSeconds; }
		}

		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Restart()
		{
			time = 0f;
			deltaTime = 0f;
			timeScale = 1f;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine("Exception: " + exception);
		}
	}

	public static class Application
	{
		/// <summary>The scene last asked for through LoadLevel; scenes themselves are not part of the stand-in.</summary>
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Only records the name and logs it; no scene is loaded or left, unlike Unity, which
		/// replaces the current scene.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel: " + name);
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		public static string UnEscapeURL(string s)
		{
			return Uri.UnescapeDataString(s);
		}
	}
}
