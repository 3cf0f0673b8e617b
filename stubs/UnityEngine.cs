// Stand-in for the Unity engine, which is not to be had here: objects, components and their
// Awake/Start/Update, Invoke and coroutines, game time and scene loading, with no renderer, physics
// or sound device. Engine is the host's side: it runs a frame and builds the scenes it is given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject> ();

		public GameObject parent;
		public List<Component> components = new List<Component> ();
		// The transform's local position and angles, which iTween moves.
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		private bool active = true;

		public GameObject (string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			all.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return active && (parent == null || parent.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			component.Call ("Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.Find (c => c is T) as T;
		}

		public void SendMessage (string methodName)
		{
			foreach (Component component in components.ToArray ()) {
				component.Call (methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal void Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke (this, null);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			StartCoroutine (Invoking (methodName, time));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (this, routine);
		}

		private IEnumerator Invoking (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Call (methodName);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random
	{
		private static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer,
		WindowsEditor
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void LoadLevel (string name)
		{
			GameObject.all.Clear ();
			Engine.routines.RemoveAll (r => r.owner != null);
			Engine.scenes[name] ();
		}
	}

	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
		}

		internal static List<Routine> routines = new List<Routine> ();

		/// <summary>
		/// Runs a routine to its first yield; a null owner keeps it across scene loads.
		/// </summary>
		public static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			if (Step (routine)) {
				routines.Add (routine);
			}
		}

		private static bool Step (Routine routine)
		{
			if (!routine.steps.MoveNext ()) {
				return false;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wait = wait == null ? 0 : wait.seconds;
			return true;
		}

		/// <summary>
		/// One frame of the given length: Start and Update of every live, active and enabled
		/// behaviour, then the routines that were waiting before the frame began.
		/// </summary>
		public static void Frame (float seconds)
		{
			Routine[] due = routines.ToArray ();
			Time.deltaTime = seconds * Time.timeScale;
			foreach (GameObject gameObject in GameObject.all.ToArray ()) {
				foreach (Component component in gameObject.components.ToArray ()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.enabled && gameObject.activeInHierarchy && GameObject.all.Contains (gameObject)) {
						if (!behaviour.started) {
							behaviour.started = true;
							behaviour.Call ("Start");
						}
						behaviour.Call ("Update");
					}
				}
			}
			foreach (Routine routine in due) {
				routine.wait -= Time.deltaTime;
				if (routine.wait <= 0 && routines.Contains (routine) && !Step (routine)) {
					routines.Remove (routine);
				}
			}
		}
	}
}
