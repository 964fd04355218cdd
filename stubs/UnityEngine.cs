// Stand-in for the Unity engine: the members the game scripts call, doing their work plainly, and
// Engine, the host's part (scene list, frame step) that Unity runs itself. No renderer, no art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;

	public static Object Instantiate(Object original) {
		var g = (GameObject)original;
		return Instantiate(g, g.transform.position, g.transform.rotation);
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var o = (GameObject)original;
		var g = new GameObject(o.name + "(Clone)") { tag = o.tag };
		g.components.AddRange(o.components.Skip(1).Select(c => c.copy(g)));
		g.transform.position = position;
		g.transform.rotation = rotation;
		return g;
	}

	public static void DontDestroyOnLoad(Object target) {
		((GameObject)target).kept = true;
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public bool activeSelf = true;
	internal bool kept;
	internal readonly List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public Transform transform => (Transform)components[0];
	public Camera camera => GetComponent<Camera>();
	/// <summary>
	/// This stub only sets the flag. Unity would also send OnEnable or OnDisable.
	/// </summary>
	public void SetActive(bool value) { activeSelf = value; }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		(c as MonoBehaviour)?.send("Awake");
		return c;
	}

	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

	internal void send(string message, params object[] args) {
		foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.send(message, args);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public new string name => gameObject.name;
	public string tag => gameObject.tag;
	public Transform transform => gameObject.transform;
	public Camera camera => gameObject.camera;
	public Renderer renderer => gameObject.GetComponent<Renderer>();
	public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	public AudioSource audio => gameObject.GetComponent<AudioSource>();

	internal Component copy(GameObject g) {
		var c = (Component)MemberwiseClone();
		c.gameObject = g;
		return c;
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public class MonoBehaviour : Component {
	internal bool started;

	public void StartCoroutine(IEnumerator routine) {
		var c = new Engine.Coroutine { owner = this, routine = routine };
		if (c.step()) Engine.coroutines.Add(c);
	}

	// Unity finds the scripts' private messages by name.
	internal void send(string message, params object[] args) {
		var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try { m?.Invoke(this, args); }
		catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
	}
}

public class Camera : Component {
	// One screen pixel is one world unit, on the plane facing the camera's forward.
	public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0), transform.TransformDirection(Vector3.forward));
}

public class Collider : Component {
	public Vector3 size = new Vector3(1, 1, 1);
	public bool isTrigger;

	// Distance at which a ray enters this box, or -1 where it does not.
	internal float entry(Vector3 origin, Vector3 direction) {
		// The box stays axis-aligned whatever the transform's rotation, unlike Unity's
		// BoxCollider, which turns with its object.
		Vector3 low = transform.position - size * 0.5f, high = transform.position + size * 0.5f;
		float near = float.NegativeInfinity, far = float.PositiveInfinity;
		for (int i = 0; i < 3; i++) {
			float a = (low[i] - origin[i]) / direction[i], b = (high[i] - origin[i]) / direction[i];
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
		}
		return near >= 0 && near <= far ? near : -1;
	}

	internal bool overlaps(Collider other) {
		for (int i = 0; i < 3; i++)
			if (Math.Abs(transform.position[i] - other.transform.position[i]) * 2 >= size[i] + other.size[i]) return false;
		return true;
	}
}

public class Renderer : Component {
	public Material material = new Material();
}

public class Material {
	public Color color;
}

public class Rigidbody : Component {
	/// <summary>
	/// Velocity is only stored here and no frame moves the object, whereas Unity's physics would
	/// move it.
	/// </summary>
	public Vector3 velocity;
}

public class AudioSource : Component {
	public bool mute;
}

public struct RaycastHit {
	public Transform transform;
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public static class Physics {
	public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
		hit = default;
		foreach (var c in Engine.colliders()) {
			float d = c.entry(origin, direction);
			if (d >= 0 && d <= distance) { distance = d; hit.transform = c.transform; }
		}
		return hit.transform != null;
	}
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 forward => new Vector3(0, 0, 1);
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	public float this[int i] => i == 0 ? x : i == 1 ? y : z;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	internal static Vector3 cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		var u = new Vector3(q.x, q.y, q.z);
		var t = Vector3.cross(u, v) * 2;
		return v + t * q.w + Vector3.cross(u, t);
	}
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	public static Color red => new Color(1, 0, 0);
	public static Color green => new Color(0, 1, 0);
	public override string ToString() => $"({r}, {g}, {b})";
}

public struct Touch {
	public Vector3 position;
}

// Set by the host: a press makes GetMouseButtonDown(0) true for the next frame.
public static class Input {
	public static Vector3 mousePosition;
	public static bool pressed;
	public static readonly List<Touch> touches = new List<Touch>();
	public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
	public static int touchCount => touches.Count;
	public static Touch GetTouch(int index) => touches[index];
}

public static class Time {
	public static float timeScale = 1;
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	/// <summary>
	/// Draws nothing, where Unity draws the line in the Scene view.
	/// </summary>
	public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
}

public static class Random {
	static readonly System.Random random = new System.Random();
	public static int Range(int min, int max) => random.Next(min, max);
}

// Kept in a plain file, named by PLAYERPREFS_FILE, so progress survives a restart.
public static class PlayerPrefs {
	static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

	static Dictionary<string, int> read() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

	public static int GetInt(string key) => read().GetValueOrDefault(key);

	public static void SetInt(string key, int value) {
		var prefs = read();
		prefs[key] = value;
		// Each set writes the file at once, whereas Unity keeps changes in memory until
		// PlayerPrefs.Save or quit.
		File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
	}
}

public static class Resources {
	public static Object Load(string name) {
		var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
		if (!Directory.Exists(dir) || Directory.GetFiles(dir, name + ".*").Length == 0) return null;
		var asset = new GameObject(name);
		Engine.objects.Remove(asset);
		return asset;
	}
}

public static class Application {
	// The scene builders the host registers, by build index.
	public static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
	public static string loadedLevelName;
	internal static string pending;

	// As in Unity, the load happens at the next frame.
	public static void LoadLevel(string name) { pending = name; }
	public static void LoadLevel(int index) { pending = levels[index].name; }
	/// <summary>
	/// This loads at the next frame in one step, like LoadLevel, whereas Unity spreads an async
	/// load over several frames.
	/// </summary>
	public static void LoadLevelAsync(string name) { pending = name; }
	/// <summary>
	/// Only prints the address, where Unity asks the system to open it.
	/// </summary>
	public static void OpenURL(string url) { Console.WriteLine("open " + url); }
}

// The engine's own part: the scene's objects and the frame step.
public static class Engine {
	public static readonly List<GameObject> objects = new List<GameObject>();
	public const float delta_time = 1 / 16f;
	internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	internal class Coroutine {
		public MonoBehaviour owner;
		public IEnumerator routine;
		public float wait;

		public bool step() {
			if (!routine.MoveNext()) return false;
			wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
			return true;
		}
	}

	internal static IEnumerable<Collider> colliders() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).ToList();

	public static void frame() {
		if (Application.pending != null) {
			Console.WriteLine("load " + Application.pending);
			objects.RemoveAll(g => !g.kept);
			coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));
			touching.Clear();
			Application.loadedLevelName = Application.pending;
			Application.pending = null;
			Application.levels.Find(l => l.name == Application.loadedLevelName).build();
		}
		// A time scale of zero freezes physics.
		if (Time.timeScale > 0) {
			var cols = colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in cols)
				foreach (var b in cols)
					if (a != b && a.isTrigger && a.overlaps(b) && !now.Contains((b, a))) now.Add((a, b));
			foreach (var (a, b) in now) { a.gameObject.send("OnTriggerStay", b); b.gameObject.send("OnTriggerStay", a); }
			foreach (var (a, b) in touching.Except(now)) { a.gameObject.send("OnTriggerExit", b); b.gameObject.send("OnTriggerExit", a); }
			touching = now;
		}
		var behaviours = objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		// Unity sends OnTriggerEnter and needs a Rigidbody for trigger messages. This stub sends
		// only OnTriggerStay and OnTriggerExit, for any trigger pair, with or without a Rigidbody.
		foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; b.send("Start"); }
		foreach (var b in behaviours.Where(b => b.gameObject.activeSelf && objects.Contains(b.gameObject))) b.send("Update");
		foreach (var c in coroutines.ToList()) {
			if (!objects.Contains(c.owner.gameObject) || (c.wait -= delta_time * Time.timeScale) > 0) continue;
			if (!c.step()) coroutines.Remove(c);
		}
		Input.pressed = false;
	}
}

}
