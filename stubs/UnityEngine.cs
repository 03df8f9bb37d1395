// Stand-in for the part of the Unity engine that the game's scripts call; it is not the engine.
// Engine is the host's part: the scene's objects, the frame loop and taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		public static void Destroy(Object obj) {
			// Removal is immediate here, and a component passed in is ignored, whereas Unity
			// destroys after the current frame and can destroy single components.
			if (obj is GameObject gameObject) Engine.objects.Remove(gameObject);
		}
		public static void DontDestroyOnLoad(Object target) => ((GameObject) target).kept = true;
	}
	public class GameObject : Object {
		public bool active = true;
		internal bool kept;
		public readonly List<Component> components = new List<Component>();
		public GameObject(string name) {
			this.name = name;
			Add(typeof(Transform));
			Engine.objects.Add(this);
		}
		public Transform transform => (Transform) GetComponent(typeof(Transform));
		public AudioSource audio => (AudioSource) GetComponent(typeof(AudioSource));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T AddComponent<T>() where T : Component => (T) Add(typeof(T));
		Component Add(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) Add(required.type);
			var component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		/// <summary>
		/// A slash in the name is matched literally here, where Unity treats it as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.active && g.name == name);
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
	}
	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
	public class Camera : Component {
		public float orthographicSize;
		/// <summary>
		/// This returns the first active camera, with no check of the MainCamera tag that Unity
		/// uses.
		/// </summary>
		public static Camera main => Engine.objects.Where(g => g.active).Select(g => (Camera) g.GetComponent(typeof(Camera))).FirstOrDefault(c => c != null);
		// An orthographic camera looking along +z.
		public Vector3 ScreenToWorldPoint(Vector3 point) {
			Vector3 at = transform.position;
			return new Vector3(at.x + (2 * point.x / Screen.width - 1) * orthographicSize * Screen.width / Screen.height, at.y + (2 * point.y / Screen.height - 1) * orthographicSize, at.z + point.z);
		}
	}
	public static class Screen {
		public static int width = 1920, height = 1080;
	}
	public static class Time {
		public static float deltaTime, timeScale = 1;
	}
	public static class Random {
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float) random.NextDouble() * (max - min);
	}
	public class AudioClip : Object {
	}
	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}
	public static class AudioListener {
		public static bool pause;
	}
	public class TextMesh : Component {
		public string text;
	}
	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute {
		internal readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}
	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}
	// Kept in PlayerPrefs.txt in the working folder, one key=value a line.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> Read() => File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		public static string GetString(string key) => Read().GetValueOrDefault(key, "");
		public static int GetInt(string key) {
			int.TryParse(GetString(key), out int value);
			return value;
		}
		public static void SetString(string key, string value) {
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
	}
	public static class Application {
		// The levels in build order, registered by the host: a name and a builder each.
		public static List<(string name, Action build)> levels = new List<(string name, Action build)>();
		public static int loadedLevel;
		public static void LoadLevel(string name) => LoadLevel(levels.FindIndex(l => l.name == name));
		public static void LoadLevel(int index) {
			Engine.objects.RemoveAll(g => !g.kept);
			int kept = Engine.objects.Count;
			loadedLevel = index;
			levels[index].build();
			// Awake runs here only for scripts on active objects the level built, so components
			// added later get no Awake, unlike Unity, which calls it from AddComponent.
			foreach (MonoBehaviour script in Engine.Scripts(Engine.objects.Skip(kept))) Engine.Call(script, "Awake");
		}
	}
	// The frame loop: scripts' Start, Update, Awake and OnMouseDown are found by name, as the engine does.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}
		static readonly List<Routine> routines = new List<Routine>();
		internal static List<MonoBehaviour> Scripts(IEnumerable<GameObject> from) => from.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		internal static object Call(MonoBehaviour script, string method) => script.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(script, null);
		internal static void Run(MonoBehaviour owner, IEnumerator body) {
			var routine = new Routine { owner = owner, body = body };
			if (Step(routine)) routines.Add(routine);
		}
		static bool Step(Routine routine) {
			if (!routine.body.MoveNext()) return false;
			routine.wait = (routine.body.Current as WaitForSeconds)?.seconds ?? 0;
			return true;
		}
		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			List<Routine> waiting = routines.ToList();
			foreach (MonoBehaviour script in Scripts(objects).Where(s => !s.started)) {
				script.started = true;
				if (Call(script, "Start") is IEnumerator body) Run(script, body);
			}
			foreach (MonoBehaviour script in Scripts(objects)) Call(script, "Update");
			foreach (Routine routine in waiting)
				if (!objects.Contains(routine.owner.gameObject) || (routine.wait -= Time.deltaTime) <= 0 && !Step(routine)) routines.Remove(routine);
		}
		public static void Click(GameObject gameObject) {
			if (gameObject != null && gameObject.active) foreach (MonoBehaviour script in Scripts(new[] { gameObject })) Call(script, "OnMouseDown");
		}
	}
}
