// Stand-in for the Unity engine (UnityEngine), which can't run here: no physics, no rendering, only the
// members that the game's scripts and the example's host part call. Engine runs the frames and Unity's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) {}
		internal N.Vector3 n => new N.Vector3(x, y, z);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.n * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion {
		internal N.Quaternion q;
		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };
		public static Vector3 operator *(Quaternion a, Vector3 v) => new Vector3(N.Vector3.Transform(v.n, a.q));
		internal Quaternion inverse => new Quaternion { q = N.Quaternion.Inverse(q) };
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180;
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static int Range(int min, int max) => rng.Next(min, max);
	}

	public static class Time {
		public static float deltaTime, time, fixedDeltaTime = 0.02f;
		public static int captureFramerate;
	}

	public static class Application {
		public static int targetFrameRate;
		public static string openedURL;
		public static bool quitting;
		/// <summary>
		/// Quit only sets quitting here, which the host's read loop checks, while Unity ends the
		/// player.
		/// </summary>
		public static void Quit() => quitting = true;
		/// <summary>
		/// OpenURL only records the address for the status line, while Unity hands it to the system
		/// to open.
		/// </summary>
		public static void OpenURL(string url) => openedURL = url;
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	public enum TouchPhase { Began, Moved }
	public enum KeyCode { Escape = 27 }
	public enum Space { Self = 1 }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static KeyCode? keyDown;
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary, which Engine.Clear empties, while Unity keeps them
		/// on disk across launches.
		/// </summary>
		internal static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => prefs.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => prefs[key] = value;
	}

	public static class GUI {
		public static Vector2? click;
		public static bool Button(Rect position, string text) => click is Vector2 c && position.Contains(c);
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Copies only the original's own components, not its child objects, which Unity clones
		/// along with it. References to the original or its components are redirected to the
		/// copies, as in Unity.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var src = original as GameObject ?? ((Component)original).gameObject;
			var go = new GameObject(src.name + "(Clone)") { active = src.active };
			var map = new Dictionary<Object, Object> { [src] = go, [src.transform] = go.transform };
			foreach (var c in src.components.Skip(1)) {
				var n = c.Copy();
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (var n in go.components)
				foreach (var f in n.GetType().GetFields())
					if (f.GetValue(n) is Object o && map.TryGetValue(o, out var v))
						f.SetValue(n, v);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return map[original];
		}

		/// <summary>
		/// A component passed here fails the cast to GameObject, while Unity's Destroy also removes
		/// single components.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.Destroy((GameObject)obj, t);
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool dead;
		public bool active = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => active && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value) {
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Send(b, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component {
		Transform p;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get => p;
			set { var (a, r) = (position, rotation); p = value; position = a; rotation = r; }
		}

		public Vector3 position {
			get => p == null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p == null ? value : p.rotation.inverse * (value - p.position);
		}

		public Quaternion rotation {
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : p.rotation.inverse * value;
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += rotation * translation;

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void LookAt(Transform target) {
			var d = (target.position - position).n;
			rotation = Quaternion.Euler(-MathF.Asin(d.Y / d.Length()) / Mathf.Deg2Rad, MathF.Atan2(d.X, d.Z) / Mathf.Deg2Rad, 0);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			var q = new Quaternion { q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), angle * Mathf.Deg2Rad) };
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal override Component Copy() { var b = (MonoBehaviour)base.Copy(); b.started = false; return b; }
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}

	public class AnimationState {
		public float speed = 1, length = 1;
	}

	// A clip plays for its length divided by its speed, then the queued clip takes over; with none queued it goes on.
	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string clip, next;
		float end;

		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

		public string current {
			get {
				if (next != null && Time.time >= end) Play(next);
				return clip;
			}
		}

		public void Play(string animation) {
			clip = animation;
			next = null;
			end = Time.time + this[animation].length / this[animation].speed;
		}

		/// <summary>
		/// CrossFade switches at once here, while Unity blends over a fade length.
		/// </summary>
		public void CrossFade(string animation) => Play(animation);
		public void CrossFadeQueued(string animation) => next = animation;
		public bool IsPlaying(string animation) => current == animation;
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public static List<string> played = new List<string>();
		public void PlayOneShot(AudioClip clip) => played.Add(clip.name);
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Material : Object {}

	public class Skybox : Component {
		public Material material;
	}

	public class Camera : Component {}

	public class TextMesh : Component {
		public string text;
	}

	// The host's frame loop: Main and Start once, then Update, coroutines, OnGUI, and the delayed destroys.
	public static class Engine {
		class Routine {
			public MonoBehaviour b;
			public IEnumerator e;
			public int frame;
			public float until;
		}

		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<(float t, GameObject go)> doomed = new List<(float, GameObject)>();
		static int frame;

		public static void Clear() {
			objects.Clear(); routines.Clear(); doomed.Clear(); PlayerPrefs.prefs.Clear(); AudioSource.played.Clear();
			(Time.time, Time.captureFramerate, Application.openedURL, Application.quitting) = (0, 0, null, false);
			(Input.touches, Input.keyDown, GUI.click) = (new Touch[0], null, null);
		}

		public static void Frame() {
			frame++;
			// Each frame advances a fixed step unless captureFramerate is set, while Unity outside
			// capture mode uses the measured frame time.
			Time.deltaTime = Time.captureFramerate > 0 ? 1f / Time.captureFramerate : Time.fixedDeltaTime;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours()) {
				if (!b.started) {
					b.started = true;
					Send(b, "Main");
					Send(b, "Start");
				}
				if (b.gameObject.activeInHierarchy) Send(b, "Update");
			}
			foreach (var r in routines.ToArray())
				if (!r.b.gameObject.activeInHierarchy || r.frame < frame && Time.time >= r.until && !Step(r))
					routines.Remove(r);
			foreach (var b in Behaviours()) Send(b, "OnGUI");
			foreach (var d in doomed.ToArray())
				if (Time.time >= d.t) {
					doomed.Remove(d);
					Destroy(d.go, 0);
				}
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.gameObject.activeInHierarchy);

		internal static void Send(MonoBehaviour b, string message, params object[] args) {
			if (b.GetType().GetMethod(message)?.Invoke(b, args) is IEnumerator e) Run(b, e);
		}

		internal static void Run(MonoBehaviour b, IEnumerator e) {
			var r = new Routine { b = b, e = e };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r) {
			if (!r.e.MoveNext()) return false;
			r.frame = frame;
			r.until = r.e.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		internal static void Destroy(GameObject go, float t) {
			if (t > 0) {
				doomed.Add((Time.time + t, go));
				return;
			}
			// A zero delay removes the object and its children from the scene at once, while Unity
			// waits until the current frame's update loop ends.
			go.dead = true;
			objects.RemoveAll(o => Under(o.transform, go));
		}

		static bool Under(Transform t, GameObject go) => t != null && (t.gameObject == go || Under(t.parent, go));
	}
}
