// Stand-in of the Unity engine: only the members that the scripts in src/ and the example call,
// doing their plain work (objects, components, coroutines, PlayerPrefs in a file, levels by name).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public class Object {
		static int lastId;
		readonly int id = ++lastId;
		internal bool destroyed;
		public virtual string name { get; set; }
		public int GetInstanceID() { return id; }

		/// <summary>
		/// Unity delays destruction until after the current Update loop; this stub marks the object
		/// destroyed and drops it from the object list at once.
		/// </summary>
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			Engine.objects.Remove(obj as GameObject);
		}

		/// <summary>
		/// Unity copies the original with its components and applies the rotation; this stub makes
		/// a new object with only a Transform, sets its local position and ignores the rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.localPosition = position;
			return clone;
		}
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>Adds the component and calls its Awake at once.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				Engine.notStarted.Add(behaviour);
				Engine.Call(behaviour, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localScale = Vector3.one;
		public Vector3 localPosition;
	}

	public class MonoBehaviour : Component {
		/// <summary>Runs the routine to its first yield at once; frames run the rest.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, steps = routine }); }
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Sprite : Object { }

	public class Animator : Component {
		/// <summary>The state last played, for the host to show.</summary>
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>The art is missing: every asset is a blank placeholder named after its path.</summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		/// <summary>
		/// Unity gives null for a path with no asset; this stub never does and makes a blank asset
		/// for any path.
		/// </summary>
		public static Object Load(string path, System.Type type) {
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject)) {
				GameObject prefab = new GameObject(name);
				Engine.objects.Remove(prefab);
				return prefab;
			}
			Object asset = (Object)System.Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
	}

	/// <summary>Kept in a file outside the work tree, so a setting survives a restart.</summary>
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");

		static Dictionary<string, int> Read() {
			if (!File.Exists(file)) return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Unity keeps changes in memory until they are saved or the application quits; this stub
		/// rewrites the file on each call.
		/// </summary>
		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application {
		/// <summary>The level that the host must load next; quitRequested, whether to end.</summary>
		public static string levelToLoad;
		public static bool quitRequested;
		public static string openedURL;

		public static void LoadLevel(string name) { levelToLoad = name; }

		public static void Quit() {
			quitRequested = true;
			System.Console.WriteLine("Application.Quit");
		}

		/// <summary>
		/// Unity hands the URL to the system to open; this stub only records and prints it.
		/// </summary>
		public static void OpenURL(string url) {
			openedURL = url;
			System.Console.WriteLine("Application.OpenURL " + url);
		}
	}

	/// <summary>
	/// The host's loop: one frame calls Start once on each new behaviour, then steps each running
	/// coroutine whose wait is over. The clock moves one second a frame.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> notStarted = new List<MonoBehaviour>();
		static List<Routine> running = new List<Routine>();
		static float time;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
		}

		internal static void Call(object target, string method) {
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) info.Invoke(target, null);
		}

		internal static void Step(Routine routine) {
			if (!routine.steps.MoveNext()) return;
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wakeAt = time + (wait != null ? wait.seconds : 0);
			running.Add(routine);
		}

		public static void Frame() {
			time += 1;
			MonoBehaviour[] starting = notStarted.ToArray();
			notStarted.Clear();
			foreach (MonoBehaviour behaviour in starting) {
				if (!behaviour.gameObject.destroyed) Call(behaviour, "Start");
			}
			List<Routine> stepping = running;
			running = new List<Routine>();
			foreach (Routine routine in stepping) {
				if (routine.owner.gameObject.destroyed) continue;
				if (time >= routine.wakeAt) Step(routine); else running.Add(routine);
			}
		}
	}
}

namespace UnityEngine.UI {
	public struct SpriteState {
		public Sprite pressedSprite, disabledSprite;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
		public SpriteState spriteState;
	}

	public class Text : Component {
		public string text;
	}
}
