// Stand-in for the Unity engine, which can't be had here: a plain replacement holding only the members
// that the game's scripts call, so that they build and run without Unity. Engine.cs runs its loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Here the object is marked destroyed and leaves the scene at once. Unity's Destroy waits
		/// until the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj == null) return;
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if ((object)gameObject != null) {
				foreach (Component c in gameObject.components) c.destroyed = true;
				Engine.Remove(gameObject);
			}
		}
		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	// No parenting: the local position is the position.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		/// <summary>
		/// Runs the routine up to its first yield straight away and returns nothing, whereas
		/// Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public class Collider : Component {}

	public enum LightType { Spot, Directional, Point }

	public class Light : Component {
		public LightType type;
		public float range = 10;
		public float intensity = 1;
	}

	public class Animation : Component {
		/// <summary>
		/// Plays nothing; it only writes the object's name, unlike Unity's Animation.Play.
		/// </summary>
		public void Play () { Console.WriteLine("animation " + name); }
	}

	public class Animator : Component {
		public void SetTrigger (string trigger) { Console.WriteLine("animator " + name + " " + trigger); }
	}

	// A source without a clip plays its own object's sound.
	public class AudioSource : Component {
		public AudioClip clip;
		/// <summary>
		/// Plays nothing; it only writes the clip's name.
		/// </summary>
		public void Play () { Console.WriteLine("sound " + ((object)clip != null ? clip.name : name)); }
	}

	public class AudioClip : Object {}

	public class Sprite : Object {}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// The rotation math is System.Numerics'.
	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		Quaternion (System.Numerics.Quaternion q) : this(q.X, q.Y, q.Z, q.W) {}
		System.Numerics.Quaternion numerics { get { return new System.Numerics.Quaternion(x, y, z, w); } }
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			System.Numerics.Vector3 v = System.Numerics.Vector3.Normalize(new System.Numerics.Vector3(axis.x, axis.y, axis.z));
			return new Quaternion(System.Numerics.Quaternion.CreateFromAxisAngle(v, angle * (float)Math.PI / 180));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion(a.numerics * b.numerics); }
	}

	/// <summary>
	/// Only these five keys exist here, and their numeric values differ from Unity's KeyCode.
	/// </summary>
	public enum KeyCode { Backspace, Tab, Return, Escape, E }

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
	}

	public static class Time {
		// A fixed step: 50 frames a second of game time.
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static float value { get { return (float)random.NextDouble(); } }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	// A level loads at the end of the frame, or of the trigger contact, that asks for it.
	public static class Application {
		public static void LoadLevel (string name) { Engine.level = name; }
		public static void Quit () { Engine.quit = true; }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
	}
}
