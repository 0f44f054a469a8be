// Stand-in for the Unity engine (UnityEngine, UnityEngine.Events), which is not served here: plain
// objects, components and frames with only what the game's scripts and the start call. Not the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		private UnityAction calls;

		public void AddListener (UnityAction call) { calls += call; }
		public void Invoke () { if (calls != null) calls (); }
	}
}

namespace UnityEngine {
	public class GameObject {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found) return found;
			}
			return default (T);
		}
		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		// The object itself first, then its children, depth first.
		public T GetComponentInChildren<T> () {
			// Inactive children are searched too, unlike Unity, whose GetComponentInChildren skips
			// inactive objects by default.
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children) {
				if (found == null) found = child.GetComponentInChildren<T> ();
			}
			return found;
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 position;

		/// <summary>
		/// Only adds this to the new parent's list; unlike Unity, it is not removed from a former
		/// parent and holds no parent reference.
		/// </summary>
		public void SetParent (Transform parent) { parent.children.Add (this); }
	}

	public class MonoBehaviour : Component {
		internal bool hasStarted;
	}

	public class ParticleSystem : Component {
		public int particleCount;

		public void Emit (int count) { particleCount += count; }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color (0, 1, 0); } }
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public static class Random {
		private static System.Random generator = new System.Random ();

		/// <summary>
		/// Max is never returned here (NextDouble is below 1), while Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}

	public static class Mathf {
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	// The engine's part: runs one frame, Start once before the first Update of each script on an
	// active object, then the tweens.
	public static class Engine {
		public static void runFrame (float deltaTime) {
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in GameObject.all) {
				foreach (Component component in gameObject.components) {
					if (gameObject.activeSelf && component is MonoBehaviour behaviour) behaviours.Add (behaviour);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.hasStarted) {
					behaviour.hasStarted = true;
					send (behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) send (behaviour, "Update");
			DG.Tweening.Tween.advance (deltaTime);
		}

		private static void send (MonoBehaviour behaviour, string message) {
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
