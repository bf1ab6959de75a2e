// Stand-in for the Unity engine, not Unity itself: the engine's loop. It keeps the objects of the
// loaded scene, runs their lifecycle, frames, coroutines, invokes and simple 2D contacts in game
// time, and builds the scenes that the host registers. No drawing, no sound card.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double until;
		internal bool done;
	}

	class Invocation {
		internal MonoBehaviour owner;
		internal string method;
		internal double at;
		internal float rate;
	}

	public static class Engine {
		public const float step = 0.02f;
		public static double time;
		// The objects of the loaded scene, children too, in the order they were made.
		public static List<GameObject> objects = new List<GameObject>();

		static bool building;
		static string pending;
		static List<string> sceneNames = new List<string>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Scenes keep the order they are first added in: that is their build index.
		public static void AddScene (string name, Action build) {
			if (!scenes.ContainsKey(name)) sceneNames.Add(name);
			scenes[name] = build;
		}

		internal static void LoadLater (string name) { pending = name; }
		internal static string SceneName (int index) { return sceneNames[index]; }

		// Destroys the old scene and builds the new one; Awake and OnEnable run once it is all made.
		public static void Load (string name) {
			foreach (GameObject go in objects.ToArray()) Forget(go);
			contacts.Clear();
			Application.loadedLevel = sceneNames.IndexOf(name);
			Application.loadedLevelName = name;
			Console.WriteLine("scene: " + name);
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b) WakeOne(b);
			StartPending();
		}

		// Takes an object and its children out of the scene, as a prefab that nothing runs.
		public static GameObject Prefab (GameObject go) {
			Forget(go);
			return go;
		}

		public static void Run (double seconds) {
			double end = time + seconds - 1e-6;
			while (time < end) Frame();
		}

		public static void Frame () {
			time += step;
			Each("FixedUpdate");
			Contacts();
			Each("Update");
			foreach (Invocation i in invokes.ToArray()) {
				if (i.at > time + 1e-6 || !invokes.Contains(i)) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Call(i.owner, i.method);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.until <= time + 1e-6) Step(c);
			if (pending != null) {
				string name = pending;
				pending = null;
				Load(name);
			}
			StartPending();
		}

		// Calls a method by name, private ones too, as Unity sends its messages; an error is printed
		// and play goes on.
		internal static object Call (MonoBehaviour b, string name, object arg = null) {
			MethodInfo m;
			if (!methods.TryGetValue((b.GetType(), name), out m))
				methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try {
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		public static void Send (GameObject go, string message, object arg) {
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b) Call(b, message, arg);
		}

		internal static void WakeOne (MonoBehaviour b) {
			if (building || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if (!b.on && b.gameObject.activeInHierarchy) {
				b.on = true;
				Call(b, "OnEnable");
			}
		}

		internal static void Wake (GameObject go) {
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b) WakeOne(b);
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		// Before an object goes inactive: its behaviours stop, and so do their coroutines.
		internal static void Sleep (GameObject go) {
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (c is MonoBehaviour b) {
					b.on = false;
					StopCoroutines(b, null);
				}
			foreach (Transform child in go.transform.children) Sleep(child.gameObject);
		}

		internal static void Forget (GameObject go) {
			Sleep(go);
			objects.Remove(go);
			go.inScene = false;
			invokes.RemoveAll(i => i.owner.gameObject == go);
			foreach (Transform child in go.transform.children) Forget(child.gameObject);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string name) {
			if (routine == null) return null;
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		// Stops the coroutines of b, those started under name only when a name is given.
		internal static void StopCoroutines (MonoBehaviour b, string name) {
			foreach (Coroutine c in coroutines)
				if (c.owner == b && (name == null || c.name == name)) c.done = true;
			coroutines.RemoveAll(c => c.done);
		}

		static void Step (Coroutine c) {
			bool more = false;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
			if (c.done) return;
			if (!more) {
				c.done = true;
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.until = time + (wait == null ? 0 : wait.seconds);
		}

		static List<MonoBehaviour> Live () {
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour b && b.on) live.Add(b);
			return live;
		}

		static void Each (string method) {
			foreach (MonoBehaviour b in Live())
				if (b.on && b.started) Call(b, method);
		}

		static void StartPending () {
			bool more = true;
			while (more) {
				more = false;
				foreach (MonoBehaviour b in Live())
					if (b.on && !b.started) {
						b.started = more = true;
						Call(b, "Start");
					}
			}
		}

		// Two circles that begin to overlap after a fixed step: a trigger when either is one.
		static void Contacts () {
			List<Collider2D> all = new List<Collider2D>();
			foreach (GameObject go in objects) {
				Collider2D c = go.GetComponent<Collider2D>();
				if (c != null && go.activeInHierarchy) all.Add(c);
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all[i], b = all[j];
					float dx = a.transform.position.x - b.transform.position.x;
					float dy = a.transform.position.y - b.transform.position.y;
					if (dx * dx + dy * dy > (a.radius + b.radius) * (a.radius + b.radius)) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b)) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
					if (a.isTrigger || b.isTrigger) {
						Send(a.gameObject, "OnTriggerEnter2D", b);
						Send(b.gameObject, "OnTriggerEnter2D", a);
					} else {
						Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			contacts = now;
		}
	}
}
