// Stand-in for the Unity engine, not the real one: only the members that the scripts in src/, the
// start in example/ and the tests call, and a plain player loop (Frames.Run) with a clock of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) {} }
	public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) {} }
	public class HideInInspectorAttribute : Attribute {}

	public class GameObject
	{
		public string name;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Frames.Objects.Add (this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		// A Transform, such as a RectTransform, takes the place of the one the object has.
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			if (component is Transform) {
				transform = component as Transform;
			} else {
				components.Add (component);
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T) return (T)(object)component;
			}
			return default(T);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform parent)
		{
			this.parent = parent;
			parent.children.Add (this);
		}
	}

	public class RectTransform : Transform {}

	public class Coroutine {}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Frames.Resume (routine);
			return new Coroutine ();
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		public void Play ()
		{
			Console.WriteLine ("(sound) " + gameObject.name);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit ()
		{
			if (quitting != null) quitting ();
		}
	}

	// The player loop: each frame of Step seconds calls Awake, then Start, once for each behaviour of
	// an object active in the hierarchy, then Update, then resumes the coroutines that are due.
	public static class Frames
	{
		public const float Step = 0.01f;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		static List<KeyValuePair<IEnumerator, int>> waiting = new List<KeyValuePair<IEnumerator, int>> ();
		static int frame;

		public static void Run (float seconds)
		{
			for (int n = (int)Math.Round (seconds / Step); n > 0; n--) {
				frame++;
				List<MonoBehaviour> live = new List<MonoBehaviour> ();
				foreach (GameObject o in Objects.ToArray ()) {
					if (o.activeInHierarchy) live.AddRange (o.components.OfType<MonoBehaviour> ());
				}
				foreach (MonoBehaviour b in live) {
					if (!b.awoken) { b.awoken = true; Call (b, "Awake"); }
				}
				foreach (MonoBehaviour b in live) {
					if (!b.started) { b.started = true; Call (b, "Start"); }
				}
				foreach (MonoBehaviour b in live) Call (b, "Update");
				foreach (KeyValuePair<IEnumerator, int> routine in waiting.ToArray ()) {
					if (routine.Value <= frame && waiting.Remove (routine)) Resume (routine.Key);
				}
			}
		}

		// Runs a coroutine up to its next yield: a WaitForSeconds resumes it after that many seconds
		// of the loop's clock, anything else on the next frame.
		internal static void Resume (IEnumerator routine)
		{
			if (!routine.MoveNext ()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			int frames = wait == null ? 1 : Math.Max (1, (int)Math.Round (wait.seconds / Step));
			waiting.Add (new KeyValuePair<IEnumerator, int> (routine, frame + frames));
		}

		internal static void Clear ()
		{
			Objects.Clear ();
			waiting.Clear ();
		}

		static void Call (MonoBehaviour behaviour, string name)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	// Scenes are registered by name with the code that builds their objects.
	public static class SceneManager
	{
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		public static void Register (string name, Action build)
		{
			scenes [name] = build;
		}

		public static void LoadScene (string name)
		{
			Frames.Clear ();
			scenes [name] ();
		}
	}
}
