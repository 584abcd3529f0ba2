// Stand-in for the Unity engine: time, input, screen, application, player prefs, resources and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static int frameCount { get { return Engine.frame; } }
		static float levelLoadTime;

		internal static void Reset() { time = 0; timeScale = 1; levelLoadTime = 0; }
		internal static void Advance() { time += deltaTime; }
		internal static void LevelLoaded() { levelLoadTime = time; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape, Menu }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		static Vector3 lastPosition;
		static bool escape;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return lastPosition; } }
		public static bool GetMouseButton(int button) { return button == 0 && touches.Count > 0 && touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touches.Count > 0 && touches[0].phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touches.Count > 0 && touches[0].phase == TouchPhase.Ended; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }

		internal static void Reset() { touches.Clear(); escape = false; lastPosition = Vector3.zero; }

		/// <summary>The host's finger, in screen pixels with the origin at the top left as a person reads the screen.</summary>
		internal static void Touch(float x, float y)
		{
			touches.Clear();
			Set(new Touch { fingerId = 0, position = new Vector2(x, Screen.height - y), tapCount = 1, phase = TouchPhase.Began });
		}
		internal static bool Move(float x, float y)
		{
			if (touches.Count == 0) return false;
			Touch t = touches[0];
			Vector2 p = new Vector2(x, Screen.height - y);
			t.deltaPosition = p - t.position;
			t.position = p;
			t.phase = TouchPhase.Moved;
			Set(t);
			return true;
		}
		internal static bool Release()
		{
			if (touches.Count == 0) return false;
			Touch t = touches[0];
			t.phase = TouchPhase.Ended;
			t.deltaPosition = Vector2.zero;
			Set(t);
			return true;
		}
		internal static void Back() { escape = true; }

		static void Set(Touch t)
		{
			t.deltaTime = Time.deltaTime;
			if (touches.Count == 0) touches.Add(t); else touches[0] = t;
			lastPosition = t.position;
		}

		internal static void EndFrame()
		{
			escape = false;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				touches[i] = t;
			}
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 640;
		public static int height { get; private set; } = 960;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate = -1;
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void Quit()
		{
			if (Engine.QuitRequested) return;
			Engine.Broadcast("OnApplicationQuit", null);
			Engine.QuitRequested = true;
		}
	}

	/// <summary>A typed key/value store kept in a text file, a line per key: key, type (i, f or s) and value, tab-separated.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		internal static void Open(string file)
		{
			path = file;
			values = new Dictionary<string, object>();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] f = line.Split('\t');
				if (f.Length < 3) continue;
				string v = string.Join("\t", f.Skip(2));
				if (f[1] == "i" && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) values[f[0]] = i;
				else if (f[1] == "f" && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float x)) values[f[0]] = x;
				else if (f[1] == "s") values[f[0]] = v;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static void DeleteAll() { values.Clear(); }
		public static void Save()
		{
			if (path == null) return;
			File.WriteAllLines(path, values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
				p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
		/// <summary>Every key with its value, for the host's prefs command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(p => p.Key, StringComparer.Ordinal); } }
	}

	public static class Resources
	{
		/// <summary>The asset the host registered for the path, else a blank placeholder named after it.</summary>
		public static Object Load(string path)
		{
			Object asset = Engine.LoadAsset(path);
			if (asset != null) return asset;
			if (path.StartsWith("fonts/", StringComparison.OrdinalIgnoreCase)) return Load(path, typeof(Font));
			return Texture2D.Placeholder(path);
		}
		public static Object Load(string path, Type type)
		{
			Object asset = Engine.LoadAsset(path);
			if (asset is GameObject go && type == typeof(Transform)) return go.transform;
			if (asset != null && type.IsInstanceOfType(asset)) return asset;
			if (type == typeof(GameObject) || type == typeof(Transform))
			{
				GameObject blank = Engine.Cached("GameObject:" + path, () =>
				{
					bool was = Engine.buildingAsset;
					Engine.buildingAsset = true;
					try { return new GameObject(path); } finally { Engine.buildingAsset = was; }
				});
				return type == typeof(Transform) ? (Object)blank.transform : blank;
			}
			if (type == typeof(AudioClip)) return Engine.Cached("AudioClip:" + path, () => new AudioClip { name = path });
			if (type == typeof(Font)) return Engine.Cached("Font:" + path, () => new Font { name = path });
			return Texture2D.Placeholder(path);
		}
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}
}
