// Stand-in for the Unity engine's player loop and its static services (Time, Input, PlayerPrefs,
// Application, Handheld, Screen), with the host's side that the example and the tests drive (Engine).
// Written from the game's calls; not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<string> errors = new List<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Timer> invokes = new List<Timer>(), routines = new List<Timer>(), destroys = new List<Timer>();
		internal static int frame;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator steps;
			public Object target;
			public float due, rate;
			public int frame;
		}

		internal static List<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }
		internal static List<T> Live<T>() { return Live().SelectMany(g => g.components.OfType<T>()).ToList(); }
		static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		public static void Step(float seconds = 1f / 60)
		{
			frame++;
			if (Application.pending != null)
			{
				string scene = Application.pending;
				Application.pending = null;
				foreach (GameObject g in objects.ToList())
					Object.Destroy(g);
				Application.loadedLevelName = scene;
				if (scenes.ContainsKey(scene))
					scenes[scene]();
			}
			// Each step advances game time by a fixed amount, 1/60 s by default times timeScale,
			// whereas Unity's deltaTime follows the real frame time.
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Runs(b))
					Call(b, "Update");
			// Rigidbodies move and contacts are sent after every Update here. Unity runs its
			// physics step, with OnTriggerEnter and OnCollisionEnter, before Update.
			Collide();
			foreach (Timer t in invokes.ToList())
				if (t.owner.destroyed)
					invokes.Remove(t);
				else if (t.due <= Time.time)
				{
					if (t.rate > 0)
						t.due += t.rate;
					else
						invokes.Remove(t);
					Call(t.owner, t.method);
				}
			foreach (Timer t in routines.ToList())
				if (t.owner.destroyed || !t.owner.gameObject.activeInHierarchy)
					routines.Remove(t);
				else if (t.frame < frame && t.due <= Time.time)
				{
					routines.Remove(t);
					Run(t);
				}
			foreach (Timer t in destroys.ToList())
				if (t.due <= Time.time)
				{
					destroys.Remove(t);
					Object.Destroy(t.target);
				}
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && Runs(b))
					Call(b, "LateUpdate");
			GUI.controls.Clear();
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && Runs(b))
					Call(b, "OnGUI");
		}

		static void Collide()
		{
			foreach (Rigidbody r in Live<Rigidbody>())
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			List<Collider> colliders = Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius
						|| a.rigidbody == null && b.rigidbody == null)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || a.destroyed || b.destroyed)
						continue;
					// Touching bodies are only reported, never pushed apart or bounced, unlike in
					// Unity's physics.
					bool trigger = a.isTrigger || b.isTrigger;
					Send(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", new object[] { trigger ? b : Hit(b, a) }, false);
					Send(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", new object[] { trigger ? a : Hit(a, b) }, false);
				}
			touching = now;
		}

		static object Hit(Collider other, Collider receiver)
		{
			Vector3 normal = (receiver.transform.position - other.transform.position).normalized;
			var contact = new ContactPoint { normal = normal, point = other.transform.position + normal * other.radius };
			return new Collision { collider = other, gameObject = other.gameObject, contacts = new[] { contact } };
		}

		internal static void Run(Timer t)
		{
			try
			{
				if (!t.steps.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Error(e.ToString());
				return;
			}
			var wait = t.steps.Current as WaitForSeconds;
			t.due = Time.time + (wait == null ? 0 : wait.seconds);
			t.frame = frame;
			routines.Add(t);
		}

		internal static void Send(GameObject g, string method, object[] args, bool required)
		{
			bool found = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				found |= Call(b, method, args);
			if (!found && required)
				Error("SendMessage " + method + " has no receiver!");
		}

		static bool Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null)
				return false;
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException.ToString());
			}
			return true;
		}

		static void Error(string message)
		{
			Console.WriteLine(message);
			errors.Add(message);
		}

		public static void Reset()
		{
			foreach (GameObject g in objects.ToList())
				Object.Destroy(g);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			touching.Clear();
			errors.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
			Application.pending = null;
		}

		public static GameObject MakePrefab(GameObject g)
		{
			objects.Remove(g);
			foreach (Transform child in g.transform.Live())
				MakePrefab(child.gameObject);
			return g;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { A, D, Q, Z, RightAlt, Mouse0 }

	public static class Input
	{
		public static Vector3 acceleration, mousePosition;
		static Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
		public static bool GetKeyDown(KeyCode key) { return held.ContainsKey(key) && held[key] == Engine.frame; }
		public static float GetAxis(string axisName) { return axes.ContainsKey(axisName) ? axes[axisName] : 0; }

		// A key set held between two frames counts as pressed down in the next one.
		public static void SetKey(KeyCode key, bool down)
		{
			if (!down)
				held.Remove(key);
			else if (!held.ContainsKey(key))
				held[key] = Engine.frame + 1;
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Clear()
		{
			acceleration = mousePosition = Vector3.zero;
			held.Clear();
			axes.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		/// <summary>
		/// Only ints are kept, and only in memory, so nothing survives the process. Unity saves
		/// PlayerPrefs between runs.
		/// </summary>
		public static int GetInt(string key) { return values.ContainsKey(key) ? values[key] : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		static List<string> levels = new List<string>();
		internal static string pending;

		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// The index is the order in which names were first passed to LoadLevel, not Unity's
		/// build-settings index. A name never loaded gives -1.
		/// </summary>
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }
		public static string openedURL { get; private set; }

		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
				levels.Add(name);
			pending = name;
		}

		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		public static void OpenURL(string url)
		{
			// Only prints and records the address. Nothing is opened, unlike in Unity.
			Console.WriteLine("OpenURL " + url);
			openedURL = url;
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld
	{
		public static int vibrations;
		public static string moviePath;

		/// <summary>
		/// Counts calls, and no device vibrates.
		/// </summary>
		public static void Vibrate() { vibrations++; }

		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Console.WriteLine("PlayFullScreenMovie " + path);
			moviePath = path;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 screen that nothing resizes.
		/// </summary>
		public static int width = 800, height = 480;
	}
}
