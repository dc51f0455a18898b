// Stand-in for the Unity engine's loop: what the engine does to run the scripts, for a host to drive.
// The host builds each scene through build, then runs frames and trigger contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> build;
		public static bool quit;
		internal static string level;
		static int frame;
		static List<GameObject[]> contacts = new List<GameObject[]>();
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int at;
		}

		// Destroys the scene that is there and builds the named one.
		public static void Load (string name) {
			foreach (GameObject g in objects.ToArray()) Object.Destroy(g);
			routines.Clear();
			Input.down.Clear();
			level = null;
			Console.WriteLine("level " + name);
			build(name);
		}

		// One frame: Start where it is due, OnTriggerStay for each contact, Update, the coroutines
		// whose wait is over; then the keys that went down in it are cleared.
		public static void Frame (params KeyCode[] keys) {
			Input.down.UnionWith(keys);
			frame++;
			foreach (MonoBehaviour b in Behaviours()) Send(b, null);
			foreach (GameObject[] pair in contacts.ToArray()) {
				Message(pair[0], "OnTriggerStay", pair[1]);
				Message(pair[1], "OnTriggerStay", pair[0]);
			}
			foreach (MonoBehaviour b in Behaviours()) Send(b, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.at <= frame) Step(r);
			}
			Input.down.Clear();
			Settle();
		}

		public static void Enter (GameObject trigger, GameObject other) {
			contacts.Add(new[] { trigger, other });
			Message(trigger, "OnTriggerEnter", other);
			Message(other, "OnTriggerEnter", trigger);
			Settle();
		}

		public static void Exit (GameObject trigger, GameObject other) {
			if (contacts.RemoveAll(p => p[0] == trigger && p[1] == other) == 0) return;
			Message(trigger, "OnTriggerExit", other);
			Message(other, "OnTriggerExit", trigger);
			Settle();
		}

		internal static void Remove (GameObject gameObject) {
			objects.Remove(gameObject);
			contacts.RemoveAll(p => p.Contains(gameObject));
		}

		// Runs the coroutine to its first wait, as StartCoroutine does.
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			Step(new Routine { owner = owner, steps = steps });
		}

		static void Step (Routine r) {
			routines.Remove(r);
			if (r.owner == null || !r.steps.MoveNext()) return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.at = frame + (wait == null ? 1 : Math.Max(1, (int)Math.Round(wait.seconds / Time.deltaTime)));
			routines.Add(r);
		}

		static void Settle () {
			if (level != null) Load(level);
		}

		static MonoBehaviour[] Behaviours () {
			return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
		}

		static void Message (GameObject gameObject, string message, GameObject other) {
			foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().ToArray()) {
				Send(b, message, other.GetComponent<Collider>());
			}
		}

		// Start goes first, once, before any other message; the scripts' private methods are found
		// by name. Inactive and destroyed objects get nothing.
		static void Send (MonoBehaviour b, string message, params object[] args) {
			if (b == null || !b.gameObject.activeSelf) return;
			if (!b.started) {
				b.started = true;
				Call(b, "Start");
			}
			if (message != null) Call(b, message, args);
		}

		static void Call (MonoBehaviour b, string message, params object[] args) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(b, args);
		}
	}
}
