// The stand-in's own driver, not a Unity API: it holds the scenes (each an action that builds it) and
// the objects, runs frames at 60 a second with fixed steps of 0.02 s, holds the touch, and quits as the
// engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static string sceneToLoad;
		private static bool touch;
		private static double fixedTime;
		private const float frame = 1.0f / 60.0f, fixedStep = 0.02f;

		/// <summary>
		/// Destroys every object not kept across loads, then builds the scene.
		/// </summary>
		public static void Load(string name) {
			sceneToLoad = null;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.kept)
					Remove(g);
			scene = name;
			scenes[name]();
			Debug.Log("Loaded scene " + name);
		}

		// the touch held or not, from the next frame on
		public static void Touch(bool down) {
			Input.down = down && !touch;
			Input.up = !down && touch;
			touch = down;
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds / frame); n > 0; n--) {
				SendAll("Start", false);
				for (fixedTime += frame; fixedTime >= fixedStep; fixedTime -= fixedStep) {
					Time.deltaTime = fixedStep;
					SendAll("FixedUpdate");
					Physics2D.Step(fixedStep);
				}
				Time.deltaTime = frame;
				SendAll("Update");
				Input.down = Input.up = false;
				foreach (GameObject g in doomed.ToArray())
					Remove(g);
				doomed.Clear();
				if (sceneToLoad != null)
					Load(sceneToLoad);
			}
		}

		/// <summary>
		/// OnApplicationQuit to every object, prefs saved, every object destroyed: the next start begins
		/// clean.
		/// </summary>
		public static void Quit() {
			SendAll("OnApplicationQuit");
			PlayerPrefs.Save();
			PlayerPrefs.Forget();
			foreach (GameObject g in objects.ToArray())
				Remove(g);
			doomed.Clear();
			Physics2D.Reset();
			sceneToLoad = scene = null;
			touch = Input.down = Input.up = false;
			fixedTime = 0;
		}

		// to the components of active objects, in the order they were made; Start once before the rest
		private static void SendAll(string message, bool started = true) {
			foreach (GameObject g in objects.ToArray()) {
				foreach (Component c in g.components.ToArray()) {
					if (g.activeInHierarchy && c.awoken && c.started == started) {
						c.started = true;
						Send(c, message);
					}
				}
			}
		}

		internal static void Send(Component c, string message, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null && m.GetParameters().Length == args.Length)
					m.Invoke(c, args);
			}
			catch (TargetInvocationException e) {
				// logged as the engine does, and the frame goes on
				Debug.Log(e.InnerException);
			}
		}

		private static void Remove(GameObject g) {
			if (!objects.Remove(g))
				return;
			g.transform.parent?.children.Remove(g.transform);
			foreach (Component c in g.components)
				if (c.awoken)
					Send(c, "OnDestroy");
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
		}
	}
}
