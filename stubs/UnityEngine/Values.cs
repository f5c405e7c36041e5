// Stand-in for the Unity engine's value types and static services that the game's scripts call:
// Vector3, Quaternion, Color, Mathf, Random, Debug, PlayerPrefs (kept in memory), Time, AudioListener,
// Application (the device would open the URL), WWW (URL escaping), WaitForSeconds, RequireComponent.
using System;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one {
			get { return new Vector3 (1f, 1f, 1f); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1f }; }
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b) : this (r, g, b, 1f)
		{
		}

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Max (0f, Math.Min (1f, t));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		/// <summary>
		/// Both ends are included.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (max - min) * (random.Next (0, 16777217) / 16777216f);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	/// <summary>
	/// The device's saved preferences, kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static string GetString (string key, string defaultValue)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static int GetInt (string key, int defaultValue)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	/// <summary>
	/// time and deltaTime are scaled: a timeScale of 0 stops both.
	/// </summary>
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Application
	{
		/// <summary>
		/// The last URL handed to the device.
		/// </summary>
		public static string lastOpenedURL;

		public static void OpenURL (string url)
		{
			lastOpenedURL = url;
			Console.WriteLine ("[Device] open " + url);
		}
	}

	public static class WWW
	{
		/// <summary>
		/// Escapes for a URL, a space as '+'.
		/// </summary>
		public static string EscapeURL (string s)
		{
			return WebUtility.UrlEncode (s);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}
}
