// A stand-in for the Unity engine, not Unity: the members that the scripts call and the few that drive them.
// Sound and animation are not rebuilt: an AudioSource and an Animator keep what was asked of them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Quaternion {
		/// <summary>
		/// Keeps the angles exactly as given, so Euler(0, 0, -50) reads back as -50; Unity stores a
		/// rotation and returns eulerAngles in the 0 to 360 range, here 310.
		/// </summary>
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float unscaledDeltaTime;
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	public enum KeyCode { Return, Space, Mouse0 }

	public static class Input {
		// what goes down in this frame: the engine fills it, and empties it when the frame ends
		public static List<KeyCode> down = new List<KeyCode>();
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return down.Contains(KeyCode.Mouse0 + button); }
	}

	public class GameObject {
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public Transform transform;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add(this);
		}
		public static GameObject Find (string name) { return live.Find(o => o.name == name); }
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T>();
			foreach (GameObject o in GameObject.live)
				if (found == null && o.transform.parent == transform) found = o.transform.GetComponentInChildren<T>();
			return found;
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 position {
			// Adds only the parent's position; Unity also applies the parent's rotation and scale
			// to the local position.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public void Translate (Vector3 translation) { position += translation; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		// the scripts' methods are private: the engine calls them by name
		internal void Send (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class SpriteRenderer : Behaviour { }

	public class Collider2D : Behaviour { }

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Animator : Behaviour {
		public List<string> triggers = new List<string>();
		public void SetTrigger (string name) { triggers.Add(name); }
	}

	public static class Application {
		public static int loadedLevel;
		// the engine's side: the levels by number, as the build settings list the scenes
		public static List<Action> levels = new List<Action>();
		static int toLoad = -1;
		public static void LoadLevel (int level) { toLoad = level; }

		// the engine's side: one frame of the loop, with the pairs of objects that touch in it
		public static void Frame (float seconds, params GameObject[][] touching) {
			Time.unscaledDeltaTime = seconds;
			MonoBehaviour[] scripts = GameObject.live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour script in scripts)
				if (script.enabled && !script.started) {
					script.started = true;
					script.Send("Start");
				}
			foreach (GameObject[] pair in touching)
				if (pair[0].GetComponent<Collider2D>() != null && pair[1].GetComponent<Collider2D>() != null) {
					Touch(pair[0], pair[1]);
					Touch(pair[1], pair[0]);
				}
			foreach (MonoBehaviour script in scripts)
				if (script.enabled) script.Send("Update");
			Input.down.Clear();
			if (toLoad >= 0) {
				GameObject.live.Clear();
				loadedLevel = toLoad;
				toLoad = -1;
				levels[loadedLevel]();
			}
		}

		static void Touch (GameObject a, GameObject b) {
			foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour>().ToArray())
				script.Send("OnTriggerEnter2D", b.GetComponent<Collider2D>());
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
