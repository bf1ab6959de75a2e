// Stand-in for the Unity engine, not Unity itself: the classes and members that the game's scripts
// call, written from those calls. Nothing is drawn; a sound only prints a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;

		public override string ToString () { return name; }

		// Copies the object with its components' values and its children into the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		/// <summary>
		/// The object is taken out at once, unlike Unity, which destroys it after the current
		/// Update loop. Only a GameObject may be passed here, whereas Unity also takes components.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = (GameObject)obj;
			Engine.Forget(go);
			go.transform.parent = null;
		}

		public static Object[] FindObjectsOfType (Type type) {
			List<Component> found = new List<Component>();
			foreach (GameObject go in Engine.objects)
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && go.activeInHierarchy) found.Add(c);
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		bool active = true;

		// As in Unity, a RectTransform among the types becomes the object's transform.
		public GameObject (string name, params Type[] types) {
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.objects.Add(this);
			foreach (Type type in types)
				if (type != typeof(RectTransform)) AddComponent(type);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (value == active) return;
			if (value) {
				active = true;
				Engine.Wake(this);
			} else {
				Engine.Sleep(this);
				active = false;
			}
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour b) Engine.WakeOne(b);
			return c;
		}

		void Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = new List<Component>();
			foreach (Component c in components) copy.Attach(c.Copy());
			copy.transform = (Transform)copy.components[0];
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			copy.inScene = true;
			Engine.objects.Add(copy);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}

		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		internal Component Copy () {
			Component copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour b) b.awoken = b.on = b.started = false;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 up {
			get {
				double angle = localRotation.eulerAngles.z * Math.PI / 180;
				return new Vector3((float)-Math.Sin(angle), (float)Math.Cos(angle), 0f);
			}
		}

		public void Rotate (Vector3 axis, float angle) {
			localRotation = Quaternion.Euler(0f, 0f, localRotation.eulerAngles.z + axis.z * angle);
		}

		/// <summary>
		/// Only the exact name of a direct child matches here; Unity also follows a path such as
		/// a/b.
		/// </summary>
		public Transform FindChild (string name) {
			foreach (Transform child in children)
				if (child.gameObject.name == name) return child;
			return null;
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public class MonoBehaviour : Component {
		internal bool awoken, on, started;

		public Coroutine StartCoroutine (string methodName) {
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine(this, routine, null);
		}

		public void StopCoroutine (string methodName) {
			Engine.StopCoroutines(this, methodName);
		}

		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Invocation { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate });
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy);
			if (distance <= maxDistanceDelta || distance == 0f) return target;
			return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
		}

		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	// Only turns about Z are used, so the angle about Z is all that is kept.
	public struct Quaternion {
		float z;

		public static Quaternion identity { get { return new Quaternion(); } }
		public Vector3 eulerAngles { get { return new Vector3(0f, 0f, z); } }

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { z = (z % 360f + 360f) % 360f };
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts exactly Engine.step, 0.02 s, so deltaTime always equals
		/// fixedDeltaTime, unlike Unity, where deltaTime follows the real frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.step; } }
		public static float fixedDeltaTime { get { return Engine.step; } }
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState (int seed) { generator = new System.Random(seed); }

		// The max is left out.
		public static int Range (int min, int max) { return min < max ? generator.Next(min, max) : min; }

		// Both ends may come out, and min may be above max.
		public static float Range (float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Input {
		public static Vector3 mousePosition;
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;

		// The load takes place at the end of the frame.
		public static void LoadLevel (string name) { Engine.LoadLater(name); }
		public static void LoadLevel (int index) { Engine.LoadLater(Engine.SceneName(index)); }
	}

	public static class Resources {
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static void Add (GameObject prefab) { prefabs[prefab.name] = Engine.Prefab(prefab); }

		/// <summary>
		/// The type argument is ignored, and only prefabs given to Add are found, unlike Unity,
		/// which loads assets of that type from Resources folders.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) {
			GameObject prefab;
			return prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}
	}

	// Kept in one text file, a line a key: its type, the key and the value, split by tabs.
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static void UseFile (string file) {
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] part = line.Split('\t');
				if (part.Length < 3) continue;
				if (part[0] == "int") values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
				else if (part[0] == "float") values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
				else values[part[1]] = part[2];
			}
		}

		static void Save () {
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add((kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}

		static T Get<T> (string key, T missing) {
			object value;
			return values.TryGetValue(key, out value) && value is T found ? found : missing;
		}

		/// <summary>
		/// Each change rewrites the whole file at once, unlike Unity, which writes prefs to disk on
		/// quit or on PlayerPrefs.Save.
		/// </summary>
		static void Set (string key, object value) {
			values[key] = value;
			Save();
		}

		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static int GetInt (string key) { return Get(key, 0); }
		public static float GetFloat (string key) { return Get(key, 0f); }
		public static string GetString (string key) { return Get(key, ""); }
		public static void SetInt (string key, int value) { Set(key, value); }
		public static void SetFloat (string key, float value) { Set(key, value); }
		public static void SetString (string key, string value) { Set(key, value); }

		public static void DeleteKey (string key) {
			values.Remove(key);
			Save();
		}

		public static void DeleteAll () {
			values.Clear();
			Save();
		}
	}

	public class Camera : Component {
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// A hundred screen pixels to a unit, from the camera's place.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return transform.position + new Vector3(position.x / 100f, position.y / 100f, position.z);
		}
	}

	public class Sprite : Object { }

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioSource : Component {
		public bool mute;

		public void Play () {
			if (!mute) Console.WriteLine("sound: " + gameObject.name);
		}
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public class Rigidbody2D : Component {
		/// <summary>
		/// The body jumps to the new place at once, unlike Unity, which moves it during the next
		/// physics step.
		/// </summary>
		public void MovePosition (Vector2 position) { transform.position = position; }
	}

	// A circle.
	public class Collider2D : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}
