// Stand-in for Unity's engine (UnityEngine): time, input, screen, PlayerPrefs, resources, levels and
// logging. Written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	// A simulated clock: each frame lasts Engine.FrameTime.
	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float smoothDeltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return (float)Engine.sTime; } }
		/// <summary>
		/// Follows the simulated clock here; Unity's value counts real seconds, apart from frames.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Engine.sTime; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.sPointer; } }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.sButton; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.sButtonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.sButtonUp; }
		public static bool GetKeyDown(KeyCode key) { return Engine.sKeysDown.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 in this stub; Unity reports the actual screen or window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string loadedLevelName = "";
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// The level loads at the end of the frame: the scene's objects go and its builder runs.
		public static void LoadLevel(string name)
		{
			if (!Engine.sScenes.ContainsKey(name)) throw new ArgumentException("No scene named " + name);
			Engine.sPendingLevel = name;
		}
	}

	public static class QualitySettings
	{
		public static int antiAliasing;
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which switches the quality level.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
	}

	public static class Resources
	{
		// What the host registered under the path; any other path gives a blank texture named after it.
		public static Object Load(string path)
		{
			Object asset;
			if (Engine.sResources.TryGetValue(path, out asset)) return asset;
			// Unity returns null where no asset exists at the path.
			return new Texture2D(1, 1) { name = path };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in memory; Save writes them to the file Engine.Reset named (none: memory only), one
	// "type<TAB>key<TAB>value" line each, with backslashes and line breaks escaped.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues = new Dictionary<string, object>();
		static string sFile;

		internal static void Open(string file)
		{
			sValues.Clear();
			sFile = file;
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] part = line.Split('\t');
				if (part.Length < 3) continue;
				string value = part[2].Replace("\\n", "\n").Replace("\\\\", "\\");
				if (part[0] == "int") sValues[part[1]] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (part[0] == "float") sValues[part[1]] = float.Parse(value, CultureInfo.InvariantCulture);
				else sValues[part[1]] = value;
			}
		}

		public static void Save()
		{
			if (sFile == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in sValues)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\n", "\\n");
				lines.Add(type + "\t" + pair.Key + "\t" + value);
			}
			File.WriteAllLines(sFile, lines);
		}

		public static void SetInt(string key, int value) { sValues[key] = value; }
		public static void SetFloat(string key, float value) { sValues[key] = value; }
		public static void SetString(string key, string value) { sValues[key] = value; }
		public static int GetInt(string key) { object v; return sValues.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return sValues.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static string GetString(string key) { object v; return sValues.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void DeleteAll() { sValues.Clear(); }
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();
		static int sSeed;

		public static int seed { get { return sSeed; } set { sSeed = value; sRandom = new System.Random(value); } }
		// The upper bound is excluded.
		public static int Range(int min, int max) { return max <= min ? min : sRandom.Next(min, max); }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
	}
}
