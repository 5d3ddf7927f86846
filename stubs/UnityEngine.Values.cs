// Stand-in for the Unity engine's value types and services (UnityEngine): vectors, colours, time,
// random numbers, saved settings, resources, levels and the log. Not Unity: a plain replacement
// written from the calls in src/. Saved settings live in memory; resources are what the host
// registered (EngineHost.Register).
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>Holds the Euler angles it was made from.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>Set by EngineHost.Step.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random(0);

		public static float value
		{
			get { return Range(0f, 1f); }
		}

		/// <summary>Between min and max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)(generator.Next(0, 1000001) / 1000000.0) * (max - min);
		}

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static float GetFloat(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : 0f;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void Save()
		{
		}
	}

	public static class Resources
	{
		/// <summary>What the host registered under that path, else null.</summary>
		public static Object Load(string path)
		{
			Object asset;
			return EngineHost.resources.TryGetValue(path, out asset) ? asset : null;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene ends at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			EngineHost.pendingLevel = name;
		}
	}

	/// <summary>Writes to EngineHost.log.</summary>
	public static class Debug
	{
		public static bool isDebugBuild
		{
			get { return EngineHost.debugBuild; }
		}

		public static void Log(object message)
		{
			EngineHost.Write("Log", message);
		}

		public static void Log(object message, Object context)
		{
			EngineHost.Write("Log", message);
		}

		public static void LogError(object message)
		{
			EngineHost.Write("Error", message);
		}

		public static void LogError(object message, Object context)
		{
			EngineHost.Write("Error", message);
		}

		public static void LogWarning(object message)
		{
			EngineHost.Write("Warning", message);
		}

		public static void LogWarning(object message, Object context)
		{
			EngineHost.Write("Warning", message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
			EngineHost.Write("DrawLine", start + " " + end);
		}
	}
}
