// A plain stand-in for the Unity engine, which can't be had here: only the members the game's
// scripts call, and a small frame loop (Engine) that runs the scenes src/Program.cs builds.
// Nothing is rendered: GUI calls and sounds are kept or printed as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			// Only whole objects can be destroyed here. Passing a component throws an
			// InvalidCastException, while Unity removes just that component.
			Engine.destroyed.Add((GameObject)obj);
		}

		/// <summary>Copies the object of a component, each component and material with it, into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name) { tag = from.tag };
			copy.components = from.components.Select(c => c.CopyTo(copy)).ToList();
			// The rotation argument is ignored here, while Unity applies it to the copy.
			copy.transform.position = position;
			return copy.components[from.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		/// <summary>A new object is in the scene at once.</summary>
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			foreach (RequireComponent r in typeof(T).GetCustomAttributes<RequireComponent>()) {
				if (!components.Any(r.type.IsInstanceOfType)) {
					Attach((Component)Activator.CreateInstance(r.type));
				}
			}
			return (T)Attach(new T());
		}

		Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		internal Component CopyTo(GameObject o) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = o;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) {
			Console.WriteLine(message);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add((this, methodName, Engine.time + time, repeatRate));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		/// <summary>Nothing in the game is turned before it moves, so its own axes are the world's.</summary>
		public void Translate(float x, float y, float z) {
			// This always moves along world axes, while Unity's Translate moves along the object's
			// own axes by default.
			position = position + new Vector3(x, y, z);
		}

		public void Translate(Vector3 translation, Space relativeTo) {
			// relativeTo is ignored here, so Space.Self also moves along world axes, unlike Unity.
			position = position + translation;
		}

		public void Rotate(Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}
	}

	public enum Space { World, Self }

	/// <summary>Every body is a unit cube scaled by its transform.</summary>
	public struct Bounds {
		public Vector3 center, size;

		public bool Intersects(Bounds b) {
			// The test is strict, so boxes that only share a face do not intersect. Unity's
			// Bounds.Intersects also counts touching edges.
			return Math.Abs(center.x - b.center.x) * 2 < size.x + b.size.x
				&& Math.Abs(center.y - b.center.y) * 2 < size.y + b.size.y
				&& Math.Abs(center.z - b.center.z) * 2 < size.z + b.size.z;
		}
	}

	public struct Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material material;
		public Bounds bounds { get { return new Bounds { center = transform.position, size = transform.localScale }; } }
	}

	public class Collider : Component {
		public Bounds bounds { get { return new Bounds { center = transform.position, size = transform.localScale }; } }
	}

	public class Camera : Component {
		public float orthographicSize;
		/// <summary>
		/// This gives the first camera in the scene whatever its tag, while Unity looks for the
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play() {
			Console.WriteLine("sound: " + clip.name);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type requiredComponent) {
			type = requiredComponent;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 up = new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + string.Join(", ", new[] { x, y, z }.Select(f => f.ToString("0.##"))) + ")"; }
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1, 1), black = new Color(0, 0, 0, 1), red = new Color(1, 0, 0, 1);
		public static readonly Color green = new Color(0, 1, 0, 1), yellow = new Color(1, 1, 0, 1);

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color c && c == this; }
		public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
		public override string ToString() { return "RGBA(" + string.Join(", ", new[] { r, g, b, a }.Select(f => f.ToString("0.##"))) + ")"; }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>Leaves out max.</summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		/// <summary>From min up to max.</summary>
		public static float Range(float min, float max) {
			// NextDouble is below 1, so this never returns max, while Unity's float Range can
			// return max.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time {
		public static readonly float deltaTime = .02f;
	}

	public static class Screen {
		public static readonly int width = 1024, height = 768;
	}

	public static class Input {
		public static bool GetKeyDown(string name) {
			return Engine.down.Contains(name);
		}

		public static float GetAxis(string axisName) {
			// The axis jumps straight to -1, 0 or 1 with no smoothing, unlike Unity's keyboard
			// axes.
			return axisName == "Horizontal" ? Held("d", "right") - Held("a", "left") : Held("w", "up") - Held("s", "down");
		}

		static int Held(string key, string arrow) {
			return Engine.held.Contains(key) || Engine.held.Contains(arrow) ? 1 : 0;
		}
	}

	public static class Application {
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			Engine.next = name;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName) {
			return Array.Find(customStyles, s => s.name == styleName);
		}
	}

	/// <summary>Keeps each box and label of the frame as its kind, colour and text.</summary>
	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white, backgroundColor = Color.white;

		public static void Box(Rect position, string text) {
			Engine.gui.Add("Box " + backgroundColor + " " + text);
		}

		public static void Label(Rect position, string text) {
			Engine.gui.Add("Label " + color + " " + text);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			// The style is ignored here.
			Label(position, text);
		}
	}

	/// <summary>
	/// The frame loop: scenes by name, the objects of the loaded one, the keys held and pressed.
	/// </summary>
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> gui = new List<string>();
		public static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		public static string scene, next;
		public static bool quit;
		public static double time;
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static List<(MonoBehaviour behaviour, string method, double due, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Clears the scene and builds the one of that name.</summary>
		public static void Load(string name) {
			objects.Clear();
			invokes.Clear();
			touching.Clear();
			scene = name;
			Console.WriteLine("scene: " + name);
			scenes[name]();
		}

		/// <summary>Runs one frame; says whether it loaded a scene at its end.</summary>
		public static bool Frame() {
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours()) {
				Call(b, "Update");
			}
			Collider[] colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
			foreach (Collider a in colliders) {
				foreach (Collider b in colliders.Where(b => b != a)) {
					if (!a.bounds.Intersects(b.bounds)) {
						touching.Remove((a, b));
					} else if (touching.Add((a, b))) {
						foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>()) {
							Call(m, "OnTriggerEnter", b);
						}
					}
				}
			}
			for (int i = 0; i < invokes.Count; i++) {
				var v = invokes[i];
				if (time >= v.due) {
					invokes[i] = (v.behaviour, v.method, v.due + v.rate, v.rate);
					Call(v.behaviour, v.method);
				}
			}
			gui.Clear();
			foreach (MonoBehaviour b in Behaviours()) {
				Call(b, "OnGUI");
			}
			objects.RemoveAll(destroyed.Contains);
			invokes.RemoveAll(v => destroyed.Contains(v.behaviour.gameObject));
			destroyed.Clear();
			time += Time.deltaTime;
			down.Clear();
			string load = next;
			next = null;
			if (load != null) {
				Load(load);
			}
			return load != null;
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Call(MonoBehaviour b, string method, params object[] args) {
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
		}
	}
}
