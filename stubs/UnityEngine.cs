// Stand-in for the Unity engine, which no registry serves: not Unity, only the members these
// scripts call. It plays their lifecycle (Awake, OnEnable, Start, Update, Invoke, coroutines,
// timed Destroy) on a virtual clock of fixed frames; physics and rendering are not simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The host's side, not Unity's: scene builders, the clock and key presses.
	/// </summary>
	public static class Host {
		public const float Step = 0.02f;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour mb, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		static readonly List<(MonoBehaviour mb, IEnumerator it, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)> ();
		internal static double now;
		internal static string scene, next;
		internal static bool loading;
		internal static KeyCode? key;

		public static IEnumerable<GameObject> All { get { return objects; } }
		public static void AddScene (string name, Action build) { builders[name] = build; }
		public static void Press (KeyCode k) { key = k; }

		/// <summary>
		/// Runs frames for the given seconds, at least one; a scene asked for meanwhile loads first.
		/// </summary>
		public static void Run (float seconds) {
			if (next != null) Load ();
			for (; seconds > 1e-4f; seconds -= Step) Frame ();
		}

		static void Frame () {
			Time.deltaTime = Step * Time.timeScale;
			now += Time.deltaTime;
			foreach (var mb in Live ().Where (m => !m.startCalled)) { mb.startCalled = true; mb.Call ("Start"); }
			foreach (var mb in Live ().Where (m => m.startCalled)) mb.Call ("Update");
			foreach (var i in invokes.Where (i => i.due <= now + 1e-6).ToList ())
				if (invokes.Remove (i) && i.mb && !i.mb.Call (i.method))
					Debug.Log ("Trying to Invoke method: " + i.mb.GetType ().Name + "." + i.method + " couldn't be called.");
			foreach (var r in routines.Where (r => r.due <= now + 1e-6).ToList ())
				if (routines.Remove (r) && r.mb && r.mb.gameObject.activeInHierarchy) Resume (r.mb, r.it);
			foreach (var d in destroys.Where (d => d.due <= now + 1e-6).ToList ())
				if (destroys.Remove (d)) Kill (d.obj);
			key = null;
			if (next != null) Load ();
		}

		static List<MonoBehaviour> Live () {
			return objects.SelectMany (g => g.comps.OfType<MonoBehaviour> ()).Where (m => m.live).ToList ();
		}

		static void Load () {
			string name = next;
			next = null;
			if (!builders.ContainsKey (name)) {
				Debug.Log ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var g in objects.ToList ()) Kill (g);
			invokes.Clear (); routines.Clear (); destroys.Clear ();
			scene = name;
			loading = true;
			builders[name] ();
			loading = false;
			foreach (var g in objects.ToList ()) g.Refresh ();
		}

		internal static void Resume (MonoBehaviour mb, IEnumerator it) {
			if (it.MoveNext ()) routines.Add ((mb, it, now + ((it.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Later (Object obj, float t) { destroys.Add ((obj, now + t)); }

		/// <summary>
		/// Destroying calls no OnDestroy, whereas Unity calls it on each script that has woken.
		/// </summary>
		static void Kill (Object o) {
			o.destroyed = true;
			if (o is Component c) { c.gameObject.comps.Remove (c); return; }
			var g = (GameObject) o;
			foreach (var t in g.transform.children.ToList ()) Kill (t.gameObject);
			g.transform.parent?.children.Remove (g.transform);
			foreach (var k in g.comps) k.destroyed = true;
			objects.Remove (g);
		}
	}

	public class Object {
		string _name;
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }
		/// <summary>
		/// False for null and for a destroyed object, as in Unity.
		/// </summary>
		public static implicit operator bool (Object o) { return o is not null && !o.destroyed; }
		public static void Destroy (Object obj, float t = 0f) { Host.Later (obj, t); }
	}

	public class GameObject : Object {
		internal readonly List<Component> comps = new List<Component> ();
		bool self = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject (string name) {
			this.name = name;
			transform = Attach (new Transform ());
			Host.objects.Add (this);
		}

		T Attach<T> (T c) where T : Component { c.gameObject = this; comps.Add (c); return c; }

		public void SetActive (bool value) { self = value; Refresh (); }

		public T AddComponent<T> () where T : Component, new () {
			T c = Attach (new T ());
			Refresh ();
			return c;
		}

		public T GetComponent<T> () where T : class { return comps.OfType<T> ().FirstOrDefault (); }

		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage (string method, object arg = null) {
			bool any = false;
			foreach (var mb in comps.OfType<MonoBehaviour> ().ToList ()) any |= mb.Call (method, arg);
			if (!any) Debug.Log ("SendMessage " + method + " has no receiver!");
		}

		/// <summary>
		/// Brings each script below here in step with whether it is active: Awake once and
		/// OnEnable at each activation. Nothing runs while a scene is being built.
		/// </summary>
		internal void Refresh () {
			if (Host.loading) return;
			foreach (var mb in comps.OfType<MonoBehaviour> ().ToList ()) mb.Toggle (activeInHierarchy);
			foreach (var t in transform.children.ToList ()) t.gameObject.Refresh ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, live, startCalled;

		internal void Toggle (bool on) {
			if (on == live || destroyed) return;
			live = on;
			// Deactivation only marks the script as not live; OnDisable is never called here,
			// unlike Unity, which calls it each time a script is disabled or its object goes
			// inactive.
			if (!on) return;
			if (!awoken) { awoken = true; Call ("Awake"); }
			Call ("OnEnable");
		}

		/// <summary>
		/// Calls the script's method by name, as Unity's messages do; an exception in it is
		/// printed and the frame goes on. False when the class has no such method.
		/// </summary>
		internal bool Call (string method, object arg = null) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.Log (e.InnerException); }
			return true;
		}

		public void Invoke (string method, float time) { Host.invokes.Add ((this, method, Host.now + time)); }
		public void CancelInvoke (string method) { Host.invokes.RemoveAll (i => i.mb == this && i.method == method); }
		/// <summary>
		/// Returns nothing and starts even on an inactive object, whereas Unity's StartCoroutine
		/// returns a Coroutine and refuses an inactive object with an error.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Host.Resume (this, routine); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3 (1, 1, 1);
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// World position and angles only add the parent's values, ignoring its rotation and scale,
		/// whereas Unity transforms through the parent's full rotation and scale.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 eulerAngles {
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		/// <summary>
		/// The local position is kept, so the world position shifts with the new parent; Unity's
		/// one-argument SetParent keeps the world position instead.
		/// </summary>
		public void SetParent (Transform p) {
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			gameObject.Refresh ();
		}

		public Transform GetChild (int index) { return children[index]; }
		public Transform Find (string n) { return children.FirstOrDefault (c => c.name == n); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
	}

	public class Collider : Component { }

	public class Rigidbody : Component {
		public bool useGravity;
		public float mass;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		/// <summary>
		/// Prints the clip's name, so sounds show in the output.
		/// </summary>
		public void Play () { if (clip) Debug.Log ("sound: " + clip.name); }
		/// <summary>
		/// Empty here; in Unity it stops the source playing.
		/// </summary>
		public void Stop () { }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static string GetString (string key, string def = "") { return prefs.TryGetValue (key, out var v) && v is string s ? s : def; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static int GetInt (string key, int def = 0) { return prefs.TryGetValue (key, out var v) && v is int i ? i : def; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Only Escape exists, unlike Unity's KeyCode, which names every key.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode k) { return Host.key == k; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
	public class Image : Component { public Color color = new Color { r = 1, g = 1, b = 1, a = 1 }; }
	public class Button : Component { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public string name; }

	public static class SceneManager {
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadScene (string name) { Host.next = name; }
		public static Scene GetActiveScene () { return new Scene { name = Host.scene }; }
	}
}
