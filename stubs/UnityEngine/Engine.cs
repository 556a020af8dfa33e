// Stand-in for the Unity engine: the small engine types and services the game's scripts call.
// Not Unity's code; no sound, rendering or Android runtime.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Sprite : Object { }

	/// <summary>There is no sound device: Play only marks the source playing.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
		public static string deviceModel { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values = new Dictionary<string, string>();
		public static string GetString(string key) { return values.GetValueOrDefault(key, ""); }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	/// <summary>Public fields only, as Unity's serializer.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	/// <summary>Assets are what the host registered under a path; Load gives null for any other path, as Unity.</summary>
	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Stand-in only: makes the asset loadable; a prefab leaves the scene.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject prefab)
				foreach (GameObject g in prefab.Tree())
					GameObject.All.Remove(g);
			assets[path] = asset;
		}

		public static Object Load(string path, Type type)
		{
			return assets.TryGetValue(path, out Object asset) && type.IsInstanceOfType(asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	/// <summary>There is no Android runtime here: making one throws.</summary>
	public class AndroidJavaObject
	{
		public AndroidJavaObject() { throw new PlatformNotSupportedException("No Android runtime"); }
		public T Call<T>(string method, params object[] args) { return default; }
		public T GetStatic<T>(string field) { return default; }
		public T CallStatic<T>(string method, params object[] args) { return default; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
