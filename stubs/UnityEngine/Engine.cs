// Stand-in for the Unity engine's static services: frame time, input and the device that the host
// sets, the log, scene loading, prefabs the host registers, and PlayerPrefs kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;

		public static float GetAxis (string axisName)
		{
			axes.TryGetValue(axisName, out float value);
			return value;
		}
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Ends the scene and has the host's builder make the named one.
		/// </summary>
		public static void LoadLevel (string name)
		{
			foreach (GameObject root in Runner.roots.ToArray())
				Object.Destroy(root);
			Runner.sceneBuilder(name);
		}
	}

	public static class Resources
	{
		public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		/// <summary>
		/// The prefab the host registered under the path, else a blank placeholder named path.
		/// </summary>
		public static Object Load (string path)
		{
			return prefabs.TryGetValue(path, out Object prefab) ? prefab : Runner.Prefab(new GameObject(path));
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object value) ? (string)value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear();
		}
	}
}
