// A stand-in for the Unity engine: the members that the scripts in src/ and the example call, on a
// plain frame loop (Engine.Step). No rendering, no sound, no physics beyond moving bodies by their velocity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
public class Object {
	public string name;
	// A destroyed object leaves the scene, so its updates and coroutines stop.
	public static void Destroy (Object obj) { Engine.scene.Remove (obj as GameObject); }
}

public class GameObject : Object {
	public bool activeSelf = true;
	internal bool started;
	List<Component> components = new List<Component> ();
	public Transform transform;

	public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); Engine.scene.Add (this); }
	public T AddComponent<T> () where T : Component, new () { var c = new T { gameObject = this }; components.Add (c); return c; }
	public T GetComponent<T> () where T : Component { foreach (var c in components) if (c is T t) return t; return null; }
	public void SetActive (bool value) { activeSelf = value; }

	// Calls the public method of that name on every component, with the argument where it takes one;
	// a method that returns IEnumerator runs as a coroutine.
	public void SendMessage (string methodName, object value = null) {
		foreach (var c in components.ToArray ()) {
			var method = c.GetType ().GetMethod (methodName);
			var result = method?.Invoke (c, method.GetParameters ().Length > 0 ? new[] { value } : null);
			if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine (routine);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => GetComponent<Rigidbody> ();
	public AudioSource audio => GetComponent<AudioSource> ();
	public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	public void SendMessage (string methodName) => gameObject.SendMessage (methodName);
}

public class MonoBehaviour : Component {
	public void StartCoroutine (IEnumerator routine) { Engine.Resume (this, routine); }
	public void StopAllCoroutines () { Engine.waiting.RemoveAll (w => w.owner == this); }
}

public static class Engine {
	public static List<GameObject> scene = new List<GameObject> ();
	internal static List<(MonoBehaviour owner, IEnumerator routine, double wake)> waiting = new List<(MonoBehaviour, IEnumerator, double)> ();

	internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
		if (routine.MoveNext ())
			waiting.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}

	// Start, once, on each active object that has not had it, as when a scene is loaded.
	public static void StartNew () {
		foreach (var g in scene.ToArray ())
			if (g.activeSelf && !g.started) { g.started = true; g.SendMessage ("Start"); }
	}

	// One frame: Update on each active object, then the coroutines whose wait is over; an object made
	// active in it has its Start at the frame's end, before anything else reaches it (a new scene's
	// objects have theirs from StartNew when it is built).
	public static void Step (float deltaTime) {
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		foreach (var g in scene.ToArray ())
			if (g.activeSelf && scene.Contains (g)) g.SendMessage ("Update");
		foreach (var w in waiting.ToArray ()) {
			if (w.wake > Time.time + deltaTime / 2) continue;
			waiting.Remove (w);
			if (w.owner.gameObject.activeSelf && scene.Contains (w.owner.gameObject)) Resume (w.owner, w.routine);
		}
		StartNew ();
		Input.mouseDown = false;
		Input.touches = new Touch[0];
	}
}

public class Transform : Component {
	Vector3 position_;
	Quaternion rotation_ = new Quaternion (0, 0, 0, 1);
	public Transform parent;

	// Moving a transform moves its children with it.
	public Vector3 position {
		get { return position_; }
		set {
			var delta = value - position_;
			position_ = value;
			foreach (var g in Engine.scene) if (g.transform.parent == this) g.transform.position += delta;
		}
	}
	public Quaternion rotation {
		get { return rotation_; }
		set {
			var n = (float)Math.Sqrt (value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
			rotation_ = new Quaternion (value.x / n, value.y / n, value.z / n, value.w / n);
		}
	}
	public Transform Find (string name) {
		foreach (var g in Engine.scene) if (g.transform.parent == this && g.name == name) return g.transform;
		return null;
	}
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public void AddForce (float x, float y, float z) { velocity += new Vector3 (x, y, z) * Time.deltaTime; }
	// Called each frame like a script's Update: the body moves by its velocity.
	public void Update () { transform.position += velocity * Time.deltaTime; }
}

public class Collider : Component { }
public class GUISkin : Object { }

public class AudioSource : Component {
	public bool isPlaying;
	public void Play () { isPlaying = true; Debug.Log (gameObject.name + " plays its sound"); }
}

public class Animator : Component {
	Dictionary<string, bool> bools = new Dictionary<string, bool> ();
	public void SetBool (string name, bool value) { bools[name] = value; Debug.Log (gameObject.name + " " + name + " = " + value); }
	public bool GetBool (string name) => bools.TryGetValue (name, out var value) && value;
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

public enum TouchPhase { Began }
public struct Touch { public TouchPhase phase; }

// Set by the example for each frame; a mouse press and the touches last one frame.
public static class Input {
	public static HashSet<string> keys = new HashSet<string> ();
	public static bool mouseDown;
	public static Touch[] touches = new Touch[0];
	public static int touchCount => touches.Length;
	public static bool GetKey (string name) => keys.Contains (name);
	public static bool GetMouseButtonDown (int button) => mouseDown;
	public static Touch GetTouch (int index) => touches[index];
}

public static class Mathf {
	public static float Abs (float f) => Math.Abs (f);
}

public static class Time {
	public static float deltaTime;
	public static double time;
}

public static class Debug {
	public static void Log (object message) { Console.WriteLine (message); }
}

// Quit and LoadLevel only record the request; the example acts on it.
public static class Application {
	public static bool quitRequested;
	public static string levelToLoad;
	public static void Quit () { quitRequested = true; }
	public static void LoadLevel (string name) { levelToLoad = name; }
}
}

namespace UnityEngine.UI {
public class Text : Component { public string text; }
}
