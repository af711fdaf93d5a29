// Stand-in for the Unity engine, not the engine itself: time, input, scenes, stored settings, the
// log, the raycast and the Android bridge. The members marked stand-in only are the host's way
// in: a tap or a key for the next frame, an axis, the platform.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		internal static float time { get; private set; }

		internal static void Advance(float seconds) {
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}
	}

	public enum KeyCode { Escape, Space }

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> releasedNext = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool tapped, tappedNext;

		public static Vector3 mousePosition { get; private set; }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }

		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		/// <summary>Stand-in only: a tap at this screen point in the next frame.</summary>
		public static void Tap(float x, float y) {
			mousePosition = new Vector3(x, y, 0);
			tappedNext = true;
		}

		/// <summary>Stand-in only: the key comes up in the next frame.</summary>
		public static void ReleaseKey(KeyCode key) { releasedNext.Add(key); }

		/// <summary>Stand-in only: the key is held down, or let go.</summary>
		public static void HoldKey(KeyCode key, bool down) {
			if (down) held.Add(key); else held.Remove(key);
		}

		/// <summary>Stand-in only: the value that GetAxis gives from now on.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void NextFrame() {
			tapped = tappedNext;
			tappedNext = false;
			released.Clear();
			released.UnionWith(releasedNext);
			releasedNext.Clear();
		}
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public static class Application {
		static bool loadAsked;
		static int levelAsked;
		static string nameAsked;

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }
		/// <summary>Settable here, so the host can play the Android build.</summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitAsked;

		/// <summary>The scene changes at the end of the frame: the objects of the scene left are
		/// destroyed, and the host builds the next one.</summary>
		public static void LoadLevel(int index) { AskLoad(index, null); }
		public static void LoadLevel(string name) { AskLoad(-1, name); }

		static void AskLoad(int index, string name) {
			loadAsked = true;
			levelAsked = index;
			nameAsked = name;
		}

		internal static void EndFrame() {
			if (!loadAsked) return;
			loadAsked = false;
			Engine.Clear();
			loadedLevel = levelAsked;
			loadedLevelName = nameAsked;
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL " + url);
			openedURLs.Add(url);
		}

		public static void Quit() {
			Debug.Log("Quit");
			quitAsked = true;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key) {
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		internal static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Physics {
		/// <summary>The nearest enabled BoxCollider of an active object on the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.scene) {
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !go.activeInHierarchy) continue;
				float d = box.Distance(ray);
				if (d >= 0 && d < nearest) {
					nearest = d;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>No Java here: each call is printed and remembered in calls.</summary>
	public class AndroidJavaObject {
		public static readonly List<string> calls = new List<string>();
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Remember(methodName); }

		protected void Remember(string methodName) {
			Debug.Log("Android call " + className + "." + methodName);
			calls.Add(className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject {
			Remember(methodName);
			return (T)new AndroidJavaObject(className);
		}
	}
}
