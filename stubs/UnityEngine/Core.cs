// Stand-in for the Unity engine's core (UnityEngine), not the engine: objects, components and their
// messages, transforms, time, input, random numbers, saved prefs and scene loads, with only the members
// that the scripts in src/, the example and the tests call. Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		/// <summary>
		/// A component's name is its own field here, null unless set, unlike Unity, where a
		/// component's name is that of its GameObject.
		/// </summary>
		public string name;

		/// <summary>
		/// Copies a GameObject with its children and components; fields that point into the copied
		/// hierarchy point at the copy's own objects.
		/// </summary>
		public static Object Instantiate(Object original) {
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied in this stub, since the cast throws for a component,
			// whereas Unity also instantiates a component with its object.
			GameObject copy = ((GameObject)original).Copy(null, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values) {
				for (System.Type t = o.GetType(); o is Component && t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object mine;
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out mine))
							f.SetValue(o, mine);
					}
				}
			}
			copy.Wake();
			return copy;
		}

		public static void Destroy(Object obj) {
			// The cast throws for a component here, though Unity's Destroy also takes a single
			// component.
			Engine.doomed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			// The root of the hierarchy is kept even when the target is a child, unlike Unity,
			// which keeps only root objects and warns for a child.
			g.transform.root.gameObject.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			// Only activeSelf changes here, and no OnEnable or OnDisable is sent, unlike Unity.
			activeSelf = value;
			Wake();
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components) {
				Component k = c.Clone(copy);
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform, map);
			return copy;
		}

		// Awake goes to each component the first time its object is active.
		internal void Wake() {
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray()) {
				if (!c.awoken) {
					c.awoken = true;
					Engine.Send(c, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Wake();
		}
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Clone(GameObject to) {
			var k = (Component)MemberwiseClone();
			k.gameObject = to;
			k.awoken = k.started = false;
			return k;
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		private Transform _parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		// keeps the world position and rotation
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root {
			get { return _parent == null ? this : _parent.root; }
		}

		public void Rotate(Vector3 axis, float angle) {
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}

	public class HeaderAttribute : System.Attribute {
		public HeaderAttribute(string header) { }
	}

	public class HideInInspector : System.Attribute { }

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Input {
		internal static bool down, up;

		/// <summary>
		/// Buttons other than 0 always read false here, unlike Unity, which reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static int seed {
			set { random = new System.Random(value); }
		}

		// both ends included
		public static float Range(float min, float max) {
			return min + (max - min) * (float)(random.Next() / (double)(int.MaxValue - 1));
		}

		// the upper end excluded
		public static int Range(int min, int max) {
			return min < max ? random.Next(min, max) : min;
		}
	}

	/// <summary>
	/// Saved in one plain file in the working directory, read back at the first use of a run.
	/// </summary>
	public static class PlayerPrefs {
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, int> prefs;

		private static Dictionary<string, int> Prefs() {
			if (prefs == null) {
				prefs = new Dictionary<string, int>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						string[] pair = line.Split('=');
						prefs[pair[0]] = int.Parse(pair[1]);
					}
				}
			}
			return prefs;
		}

		public static int GetInt(string key) {
			int value;
			Prefs().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Prefs()[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(file, Prefs().Select(p => p.Key + "=" + p.Value));
		}

		internal static void Forget() {
			prefs = null;
		}
	}

	public static class Application {
		// loads at the end of the frame
		public static void LoadLevel(string name) {
			if (Engine.scenes.ContainsKey(name))
				Engine.sceneToLoad = name;
			else
				Debug.Log("Error: no scene named '" + name + "' to load");
		}

		// no browser here
		public static void OpenURL(string url) {
			Debug.Log("Application.OpenURL: " + url);
		}
	}
}
