// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here. It holds
// only what the scripts call, and Engine, the frame loop that the start and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// The copy is always active and holds shallow member-wise copies of the components,
		/// whereas Unity's clone keeps the original's active state.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			foreach (Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.Add (clone);
			}
			return copy;
		}
		/// <summary>
		/// Removes the object and its coroutines at once, while Unity delays destruction until
		/// after the current frame's Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.Scene.Remove ((GameObject)obj);
			Engine.Routines.RemoveAll (r => r.owner.gameObject == obj);
		}
		public static Object FindObjectOfType (Type type) {
			foreach (GameObject g in Engine.Scene) {
				Component c = g.activeSelf ? g.GetComponent (type) : null;
				if (c != null) return c;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		MethodInfo Method (string name) {
			return GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		internal void Call (string method) {
			Method (method)?.Invoke (this, null);
		}
		internal void Wake () {
			if (awoken) return;
			awoken = true;
			Call ("Awake");
		}
		public void StartCoroutine (IEnumerator routine) {
			Routine r = new Routine { owner = this, body = routine };
			Engine.Routines.Add (r);
			Engine.Step (r);
		}
		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Method (methodName).Invoke (this, null));
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;
		public GameObject (string name) {
			this.name = name;
			Engine.Scene.Add (this);
		}
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			Add (c);
			return c;
		}
		internal void Add (Component c) {
			components.Add (c);
			if (activeSelf && c is MonoBehaviour b) b.Wake ();
		}
		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}
		public void SetActive (bool value) {
			activeSelf = value;
			if (value) foreach (Component c in components.ToArray ()) if (c is MonoBehaviour b) b.Wake ();
		}
		public static GameObject Find (string name) {
			return Engine.Scene.Find (g => g.activeSelf && g.name == name);
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Application {
		public static string loadedLevelName;
		/// <summary>
		/// In this stub it only prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine ("Open URL: " + url);
		}
	}

	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		public static int GetInt (string key) {
			string line = Read ().Find (l => l.StartsWith (key + "="));
			return line == null ? 0 : int.Parse (line.Substring (key.Length + 1));
		}
		public static void SetInt (string key, int value) {
			List<string> lines = Read ().FindAll (l => !l.StartsWith (key + "="));
			lines.Add (key + "=" + value);
			File.WriteAllLines (FileName, lines);
		}
		static List<string> Read () {
			return File.Exists (FileName) ? new List<string> (File.ReadAllLines (FileName)) : new List<string> ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public decimal wake;
	}

	/// <summary>
	/// The engine's loop: game time moves by Frame x Time.timeScale a frame.
	/// </summary>
	public static class Engine {
		public const decimal Frame = 0.02m;
		public static decimal Now;
		public static List<GameObject> Scene = new List<GameObject> ();
		internal static List<Routine> Routines = new List<Routine> ();
		public static Action<string> Build;

		public static void Run (decimal seconds) {
			// Each frame adds a fixed Frame times Time.timeScale to Now, unlike Unity's measured
			// frame time; the frame count is seconds / Frame rounded, so 19.9 gives 995 frames.
			for (decimal frames = Math.Round (seconds / Frame); frames > 0; frames--) {
				Now += Frame * (decimal)Time.timeScale;
				foreach (GameObject g in Scene.ToArray ()) {
					if (!g.activeSelf) continue;
					foreach (Component c in g.components.ToArray ()) {
						if (!(c is MonoBehaviour b)) continue;
						if (!b.started) {
							b.started = true;
							b.Call ("Start");
						}
						b.Call ("Update");
					}
				}
				foreach (Routine r in Routines.ToArray ()) if (Routines.Contains (r) && r.wake <= Now) Step (r);
			}
		}
		internal static void Step (Routine r) {
			if (!r.body.MoveNext ()) {
				Routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = Now + (wait == null ? 0 : (decimal)wait.seconds);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Engine.Scene.Clear ();
			Engine.Routines.Clear ();
			Application.loadedLevelName = sceneName;
			Engine.Build (sceneName);
		}
	}
}
