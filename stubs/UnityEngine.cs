// Stand-in for the Unity engine: only the members that MenuAI, the example host and the tests call.
// There is no scene or player loop: the host creates the objects, runs Start and lets time pass (Time.Pass).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {
}

namespace UnityEngine.Advertisements {
}

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
	}

	public class Transform {
		public Vector3 position;
	}

	public class GameObject {
		public readonly Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public void SetActive(bool value) {
			activeSelf = value;
		}

		// Creates the component and runs its Awake at once, as Unity does.
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			component.Call("Awake");
			return component;
		}

		// Runs the method of that name, private ones too, on each component of this object.
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour component in components.ToArray()) {
				component.Call(methodName);
			}
		}
	}

	public class MonoBehaviour {
		public GameObject gameObject { get; internal set; }

		// Runs the method later, on the engine's clock.
		public void Invoke(string methodName, float time) {
			Time.invokes.Add((Time.time + time, this, methodName));
		}

		internal void Call(string methodName) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time { get; private set; }
		internal static readonly List<(float due, MonoBehaviour target, string methodName)> invokes = new List<(float, MonoBehaviour, string)>();

		// The host's part: lets seconds pass, scaled by timeScale, and runs the invokes that fall due, in order.
		public static void Pass(float seconds) {
			float end = time + seconds * timeScale;
			while (invokes.Any(i => i.due <= end)) {
				var next = invokes.Where(i => i.due <= end).OrderBy(i => i.due).First();
				invokes.Remove(next);
				time = next.due;
				next.target.Call(next.methodName);
			}
			time = end;
		}
	}

	// A key-value save, kept in a file in the working directory: loaded at first use, written by Save.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0]) {
						int split = line.IndexOf('=');
						values[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
				return values;
			}
		}

		// 0 for a missing key.
		public static int GetInt(string key) {
			int.TryParse(GetString(key), out int value);
			return value;
		}

		public static string GetString(string key) {
			return Values.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		public static void DeleteAll() {
			Values.Clear();
		}

		public static void Save() {
			File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application {
		// Tells the host that the game asked to quit; the process goes on.
		public static event Action quitting;

		// There is no browser: the URL is written on the console.
		public static void OpenURL(string url) {
			Console.WriteLine(url);
		}

		public static void Quit() {
			quitting?.Invoke();
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}
