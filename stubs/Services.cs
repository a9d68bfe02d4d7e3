// Stand-in for the Unity engine (not Unity): application, log, time, input, screen and prefs.
// The host sets the input, the screen size and the network reachability.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		// The level loads at the end of the frame.
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL " + url);
		}

		public static void Quit() {
			Debug.Log("Application.Quit");
		}

		internal static void Emit(object message, LogType type) {
			var handler = logMessageReceived;
			if (handler != null) handler(message == null ? "Null" : message.ToString(), "", type);
		}
	}

	public static class Debug {
		// The stand-in runs as a release build.
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Application.Emit(message, LogType.Log); }
		public static void LogWarning(object message) { Application.Emit(message, LogType.Warning); }
		public static void LogError(object message) { Application.Emit(message, LogType.Error); }

		public static void LogException(Exception exception) {
			Application.Emit(exception.GetType().Name + ": " + exception.Message, LogType.Exception);
		}

		// There is no editor to pause.
		public static void Break() {
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 1280;
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier = "stand-in-device";
	}

	// The host holds the mouse button (mouseHeld, mousePosition) and presses keys for one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.Portrait;
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static bool held, wasHeld;

		public static void PressKey(KeyCode key) {
			pressed.Add(key);
		}

		internal static void NewFrame() {
			down = pressed;
			pressed = new HashSet<KeyCode>();
			wasHeld = held;
			held = mouseHeld;
		}

		internal static void Reset() {
			pressed.Clear(); down.Clear();
			mouseHeld = held = wasHeld = false;
			deviceOrientation = DeviceOrientation.Portrait;
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
	}

	// Kept in memory; a value read as another type than it was saved gives the default.
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) {
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		// A null default comes back empty, as Unity's native call returns it.
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue ?? ""); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}
}
