// Stand-in for the Unity engine API that src/ calls: a plain scene of objects in memory, the frame
// loop (Engine.Frame) and typed input. It renders, plays and simulates nothing; a component only
// keeps the values that the scripts set, and tells them in ToString for the example's "show".
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine {

	public class Object {
		public string name;

		// As in the engine, a destroyed object equals null, though the reference stays.
		public static bool operator ==(Object a, Object b) {
			bool aGone = a is null || a is GameObject { destroyed: true };
			bool bGone = b is null || b is GameObject { destroyed: true };
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		// A destroyed object leaves the scene at once.
		public static void Destroy(Object o) {
			if (o is GameObject g) {
				g.destroyed = true;
				GameObject.scene.Remove(g);
			}
		}
	}

	public class GameObject : Object {
		// Every object in the scene, in the order it was made.
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string tag;
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal bool destroyed;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

		public void SetActive(bool value) {
			if (destroyed) {
				throw new MissingReferenceException("The object " + name + " has been destroyed.");
			}
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		// Calls the method of that name, private ones too, on every script of this object.
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
				b.Call(methodName, value);
			}
		}

		// Sees active objects only; "A/B" is the object B whose parent is A.
		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.activeInHierarchy && (g.path == name || g.path.EndsWith("/" + name)));
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}
	}

	public class MissingReferenceException : System.Exception {
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		public override string ToString() {
			return GetType().Name + (enabled ? " enabled" : " disabled");
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal void Call(string methodName, object value = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// Positions are plain values, not moved with a parent. The scripts only turn objects about y,
	// so Translate moves along the world axes.
	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform p) {
			parent = p;
			p.children.Add(this);
		}

		public void Rotate(float x, float y, float z) {
			eulerAngles += new Vector3(x, y, z);
		}

		public void Translate(float x, float y, float z) {
			position += new Vector3(x, y, z);
		}

		// Direct children only.
		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}

		public override string ToString() {
			return "position " + position + " rotation " + eulerAngles;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		public override string ToString() {
			return "Renderer " + (enabled ? "on " : "off ") + material;
		}
	}

	public class Material : Object {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value) {
			values[name] = value;
		}

		public float GetFloat(string name) {
			return values.TryGetValue(name, out object v) ? (float)v : 0;
		}

		public void SetTextureOffset(string name, Vector2 offset) {
			values[name + " offset"] = offset;
		}

		public override string ToString() {
			return string.Join(" ", values.Select(p => p.Key + " " + p.Value));
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = new Color(1, 1, 1);
		public float characterSize = 1;

		public override string ToString() {
			return "TextMesh \"" + text + "\" color " + color + " size " + characterSize;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		float vol = 1;

		// The engine keeps a volume within 0 to 1.
		public float volume {
			get { return vol; }
			set { vol = System.Math.Clamp(value, 0f, 1f); }
		}

		public void Play() {
			isPlaying = true;
		}

		public override string ToString() {
			return "AudioSource volume " + volume + (isPlaying ? " playing " : " stopped ") + clip?.name;
		}
	}

	public class ParticleSystem : Component {
		public float emissionRate;
		public int particleCount;

		public void Emit(int count) {
			particleCount += count;
		}

		public override string ToString() {
			return "ParticleSystem emitted " + particleCount + " rate " + emissionRate;
		}
	}

	public enum KeyCode { LeftShift, RightShift }

	// Set by the host for one frame: the key and the mouse button (0 left, 1 right) that go down.
	public static class Input {
		public static KeyCode? keyDown;
		public static int mouseButtonDown = -1;

		public static bool GetKeyDown(KeyCode key) {
			return keyDown == key;
		}

		public static bool GetMouseButtonDown(int button) {
			return mouseButtonDown == button;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static float value => (float)random.NextDouble();

		public static float Range(float min, float max) {
			return min + value * (max - min);
		}
	}

	public static class Mathf {
		public static float Sin(float f) {
			return (float)System.Math.Sin(f);
		}
	}

	public static class Time {
		public static float deltaTime = 1 / 60f;
		public static float time;
	}

	public static class Application {
		public static bool hasQuit;

		public static void Quit() {
			hasQuit = true;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	// The player loop: the host calls Frame once a frame, with the object under the cursor set.
	public static class Engine {
		public static GameObject underCursor;

		public static void Reset() {
			GameObject.scene.Clear();
			underCursor = null;
			Input.keyDown = null;
			Input.mouseButtonDown = -1;
			Time.time = 0;
			Application.hasQuit = false;
		}

		// Start once for each enabled script of an active object, before its first Update; then
		// OnMouseOver under the cursor; then Update. The input lasts this one frame.
		public static void Frame() {
			List<MonoBehaviour> scripts = GameObject.scene.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in scripts) {
				if (!b.started && Runs(b)) {
					b.started = true;
					b.Call("Start");
				}
			}
			if (underCursor != null && underCursor.activeInHierarchy) {
				foreach (MonoBehaviour b in underCursor.GetComponents<MonoBehaviour>().Where(b => b.started && Runs(b))) {
					b.Call("OnMouseOver");
				}
			}
			foreach (MonoBehaviour b in scripts) {
				if (b.started && Runs(b)) {
					b.Call("Update");
				}
			}
			Input.keyDown = null;
			Input.mouseButtonDown = -1;
			Time.time += Time.deltaTime;
		}

		static bool Runs(MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}
	}
}
