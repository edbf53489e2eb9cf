// A stand-in for the Unity engine: time, input, scenes, saved preferences, the log, and the
// stand-ins for the game's Android activity (with its ads) and for the analytics service.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	/// <summary>Scaled time: a timeScale of 0 freezes it.</summary>
	public static class Time
	{
		internal static double clock, sinceLoad;
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)clock; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
	}

	/// <summary>Set by the host side; a press, release or key counts in the frame after it.</summary>
	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode? key;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return Input.key == key; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Engine.Say("quit");
			Engine.quit = true;
		}
	}

	/// <summary>Kept in playerprefs.txt in the working folder: read on first use, written by Save.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, object> saved;

		static Dictionary<string, object> prefs
		{
			get
			{
				if (saved == null)
				{
					saved = new Dictionary<string, object>();
					foreach (var fields in File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('\t')) : new string[0][])
						if (fields.Length == 3)
							saved[fields[0]] = fields[1] == "int" ? (object)int.Parse(fields[2], CultureInfo.InvariantCulture) : float.Parse(fields[2], CultureInfo.InvariantCulture);
				}
				return saved;
			}
		}

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Say("log: " + message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A stand-in for the game's Android activity and its ad service: no ad is shown.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args)
		{
			Engine.Say("android: " + methodName + " " + string.Join(" ", args) + " (no ad is shown)");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public FieldType GetStatic<FieldType>(string fieldName) { return (FieldType)(object)new AndroidJavaObject(); }
	}
}

namespace UnityEngine.Cloud.Analytics {

	/// <summary>A stand-in for the analytics service: it shows the id and sends nothing.</summary>
	public static class UnityAnalytics
	{
		public static void StartSDK(string appId)
		{
			UnityEngine.Engine.Say("analytics started: " + appId);
		}
	}
}
