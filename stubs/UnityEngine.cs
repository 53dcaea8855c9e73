// Stand-in for the Unity engine: a plain version of the parts of UnityEngine that the game's
// scripts, the start and the tests call. Unity itself is not rebuilt; Engine plays its frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>
	/// Base of everything in a scene. It reads as false once null or destroyed.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj) {
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Clones a GameObject, with copies of its components, into the running scene.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components) {
				copy.components.Add (component.CopyTo (copy));
			}
			return copy;
		}

		/// <summary>
		/// Destroys obj at the end of the frame in which t seconds of game time have passed.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) {
			double due = Engine.time + t;
			double set;
			if (!Engine.pending.TryGetValue (obj, out set) || set > due) {
				Engine.pending [obj] = due;
			}
		}
	}

	/// <summary>
	/// An object in the scene: a name, a transform, components, and whether it is active.
	/// </summary>
	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			transform.gameObject = this;
			Engine.Objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Attach (new T ());
		}

		/// <summary>
		/// Adds the component whose class has the given name, from any loaded assembly.
		/// </summary>
		public Component AddComponent (string className) {
			Type type = AppDomain.CurrentDomain.GetAssemblies ().SelectMany (a => a.GetTypes ())
				.First (t => t.Name == className && typeof (Component).IsAssignableFrom (t));
			return Attach ((Component)Activator.CreateInstance (type));
		}

		Component Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage (methodName, null, options);
		}

		/// <summary>
		/// Calls the named method on each component that has one, passing value when it takes one.
		/// </summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					received = true;
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new object[] { value });
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver on " + name + "!");
			}
		}

		/// <summary>
		/// The active object of that name in the running scene, or null.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			MonoBehaviour behaviour = copy as MonoBehaviour;
			if (behaviour != null) {
				behaviour.started = false;
			}
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// A script: the frame calls its Start once, then its Update, while it is enabled and active.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	/// <summary>
	/// Position and rotation. Children move with their parent; a new parent keeps the world position.
	/// </summary>
	public class Transform : Component {
		Vector3 place;
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return place; }
			set {
				Vector3 moved = value - place;
				place = value;
				foreach (Transform child in children) {
					child.position += moved;
				}
			}
		}

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public Transform parent {
			get { return up; }
			set {
				if (up != null) {
					up.children.Remove (this);
				}
				up = value;
				if (up != null) {
					up.children.Add (this);
				}
			}
		}

		public Vector3 forward {
			get {
				float pitch = eulerAngles.x * Mathf.Deg2Rad, yaw = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3 (Mathf.Sin (yaw) * Mathf.Cos (pitch), -Mathf.Sin (pitch), Mathf.Cos (yaw) * Mathf.Cos (pitch));
			}
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		public void LookAt (Vector3 target) {
			Vector3 way = target - place;
			if (way.magnitude > 0) {
				eulerAngles = new Vector3 (-Mathf.Asin (way.y / way.magnitude) * Mathf.Rad2Deg, Mathf.Atan2 (way.x, way.z) * Mathf.Rad2Deg, 0);
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return Mathf.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString () {
			return "(" + x.ToString ("F2") + ", " + y.ToString ("F2") + ", " + z.ToString ("F2") + ")";
		}
	}

	/// <summary>
	/// A rotation, kept as the Euler angles that Transform works in.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Asin (float f) { return (float)Math.Asin (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public Vector3 velocity;
	}

	/// <summary>
	/// A sphere around transform.position + center, so that the frame can find overlaps.
	/// </summary>
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center;
		public float radius = 0.5f;
	}

	public static class Physics {
		public static void IgnoreCollision (Collider collider1, Collider collider2) {
			Engine.ignored.Add (Tuple.Create (collider1, collider2));
			Engine.ignored.Add (Tuple.Create (collider2, collider1));
		}
	}

	public class AnimationState {
		public float speed = 1;
	}

	/// <summary>
	/// Plays one named clip at a time; a clip plays until another is played.
	/// </summary>
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name)) {
					states [name] = new AnimationState ();
				}
				return states [name];
			}
		}

		public void Play (string name) {
			playing = name;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioListener : Behaviour {
	}

	public class Material : Object {
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	public class AsyncOperation {
	}

	/// <summary>
	/// Saved choices, kept as key=value lines in PlayerPrefs.txt in the working directory.
	/// </summary>
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (FileName)) {
						foreach (string line in File.ReadAllLines (FileName)) {
							string[] pair = line.Split ('=');
							values [pair [0]] = int.Parse (pair [1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key) {
			int value;
			Values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Values [key] = value;
			File.WriteAllLines (FileName, Values.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			values = new Dictionary<string, int> ();
			File.Delete (FileName);
		}
	}

	public static class Application {
		public static void OpenURL (string url) {
			Console.WriteLine ("Opening " + url);
		}

		public static void Quit () {
			Console.WriteLine ("Quitting");
			Engine.quit = true;
		}

		public static AsyncOperation LoadLevelAsync (int index) {
			Console.WriteLine ("Loading level " + index);
			Engine.levelToLoad = index;
			return new AsyncOperation ();
		}
	}

	public static class Input {
		public static bool GetKey (string name) {
			return Engine.Keys.Contains (name);
		}
	}

	/// <summary>
	/// A simulated clock of 1/60 s frames; game time is scaled by timeScale, real time is not.
	/// </summary>
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float realtimeSinceStartup { get { return Engine.frames / 60f; } }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine ("Debug.Log: " + message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Debug.LogError: " + message);
		}
	}

	/// <summary>
	/// The host's side of the engine: the running scene, the keys held, and the frame.
	/// </summary>
	public static class Engine {
		public static List<GameObject> Objects = new List<GameObject> ();
		public static HashSet<string> Keys = new HashSet<string> ();
		/// <summary>Builds the scene of the given build index when a level is loaded.</summary>
		public static Action<int> LoadLevel;
		public static int loadedLevel;
		public static bool quit;
		internal static int levelToLoad = -1, frames;
		internal static double time;
		internal static Dictionary<Object, double> pending = new Dictionary<Object, double> ();
		internal static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>> (), touching = new HashSet<Tuple<Collider, Collider>> ();

		/// <summary>
		/// Empties the scene and restarts the clock, as a new launch of the game does.
		/// </summary>
		public static void Reset () {
			Clear ();
			loadedLevel = frames = 0;
			time = 0;
			quit = false;
			Time.timeScale = 1;
			RenderSettings.skybox = null;
			PlayerPrefs.values = null;
		}

		static void Clear () {
			foreach (GameObject gone in Objects.ToArray ()) {
				Remove (gone);
			}
			pending.Clear ();
			ignored.Clear ();
			touching.Clear ();
			levelToLoad = -1;
		}

		public static void Frame () {
			frames++;
			time += Time.deltaTime;
			List<GameObject> live = Objects.Where (o => o.activeInHierarchy).ToList ();
			List<MonoBehaviour> scripts = live.SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.enabled).ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s && s.gameObject.activeInHierarchy)) {
				Call (script, "Update");
			}
			foreach (Rigidbody body in live.Select (o => o.rigidbody).Where (b => b)) {
				if (body.useGravity) {
					body.velocity += new Vector3 (0, -9.81f, 0) * Time.deltaTime;
				}
				body.transform.position += body.velocity * Time.deltaTime;
			}
			Collider[] colliders = live.Select (o => o.collider).Where (c => c && c.gameObject.activeInHierarchy).ToArray ();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders [i], b = colliders [j];
					Tuple<Collider, Collider> pair = Tuple.Create (a, b);
					bool touch = (a.isTrigger || b.isTrigger) && !ignored.Contains (pair)
						&& Vector3.Distance (a.transform.position + a.center, b.transform.position + b.center) <= a.radius + b.radius;
					if (!touch) {
						touching.Remove (pair);
					} else if (touching.Add (pair)) {
						a.gameObject.SendMessage ("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage ("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			foreach (KeyValuePair<Object, double> due in pending.Where (p => p.Value <= time).ToArray ()) {
				pending.Remove (due.Key);
				Remove (due.Key);
			}
			if (levelToLoad >= 0) {
				loadedLevel = levelToLoad;
				Clear ();
				LoadLevel (loadedLevel);
			}
		}

		static void Call (MonoBehaviour script, string methodName) {
			MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke (script, null);
			}
		}

		static void Remove (Object obj) {
			obj.destroyed = true;
			GameObject gone = obj as GameObject;
			if (gone != null) {
				foreach (Transform child in gone.transform.children.ToArray ()) {
					Remove (child.gameObject);
				}
				gone.transform.parent = null;
				gone.components.ForEach (c => c.destroyed = true);
				Objects.Remove (gone);
			}
		}
	}
}
