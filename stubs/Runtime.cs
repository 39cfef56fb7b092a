// Stand-in for the engine's runtime statics (Time, Input, KeyCode, Application, PlayerPrefs,
// Screen): not the engine. The host sets what the player would: keys, axes, touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		/// <summary>Scales time, deltaTime, waits, invokes and fixed steps.</summary>
		public static float timeScale = 1;
	}

	/// <summary>The keys the scripts and scenes name ("space" among them), and None for no key.</summary>
	public enum KeyCode { None, Space, Alpha1, Alpha2 }

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static readonly Dictionary<int, Vector2> touches = new Dictionary<int, Vector2>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		/// <summary>True during the one frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode k) && GetKeyDown(k);

		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Loads the named scene at the end of this frame.</summary>
		public static void LoadLevel(string name) => Host.pendingLoad = name;
		public static void Quit() => Host.Quit();
	}

	public static class Screen
	{
		public static int width => 1024;
		public static int height => 768;
	}

	/// <summary>Key-value store kept in a file, so that high scores outlive a run. Missing keys give
	/// 0 or "".</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string file = "PlayerPrefs.txt";

		/// <summary>The file the values are kept in; setting it reads that file.</summary>
		public static string path { get => file; set { file = value; values = null; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						values[p[0]] = p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
					}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			if (Values.TryGetValue(key, out object old) && old.Equals(value)) return;
			values[key] = value;
			File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is float ? "f" : "s")
				+ "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}

		public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
	}
}
