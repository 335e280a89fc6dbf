// A stand-in for the Unity engine, not Unity: the host's part, which Unity's player does. It
// registers scenes and assets, loads scenes, runs frames, queues clicks and keeps the screen text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		internal static readonly List<(MonoBehaviour target, string method, double time)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static readonly List<(GameObject target, double time)> destroys = new List<(GameObject, double)> ();
		internal static double time;
		internal static string levelToLoad;
		static string click;

		/// <summary>The lines that the controls of the last frame's OnGUI pass showed.</summary>
		public static readonly List<string> ScreenText = new List<string> ();

		/// <summary>Whether a control answered the click that was queued last.</summary>
		public static bool ClickHandled { get; private set; }

		/// <summary>Empties the scene and forgets the registered scenes and assets.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			scenes.Clear ();
			assets.Clear ();
			levelToLoad = click = null;
		}

		/// <summary>build makes the scene's objects when the scene is loaded.</summary>
		public static void RegisterScene (string name, Action build) => scenes[name] = build;

		/// <summary>A registered prefab leaves the scene: only its copies are found, updated and drawn.</summary>
		public static void RegisterAsset (string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject prefab)
				foreach (GameObject go in prefab.Tree ())
					Remove (go);
		}

		public static void LoadScene (string name)
		{
			Log ("Load scene " + name);
			foreach (GameObject go in objects.Where (go => !Root (go).keep).ToList ())
				Remove (go);
			scenes[name] ();
		}

		static GameObject Root (GameObject go) => go.transform.parent == null ? go : Root (go.transform.parent.gameObject);

		/// <summary>The control showing this label answers it on the next OnGUI pass.</summary>
		public static void Click (string label)
		{
			click = label;
			ClickHandled = false;
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / Time.deltaTime); i++)
				Frame ();
		}

		public static void Frame ()
		{
			time += Time.deltaTime;
			foreach (Behaviour b in Behaviours ())
				if (b.running && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (GameObject go in Active ())
				if (go.rigidbody is Rigidbody body)
					go.transform.position += body.velocity * Time.deltaTime;
			Message ("Update");
			foreach (var call in invokes.Where (call => call.time <= time + 1e-6).ToList ()) {
				invokes.Remove (call);
				if (call.target.gameObject.inScene)
					Send (call.target, call.method);
			}
			Message ("LateUpdate");
			ScreenText.Clear ();
			Message ("OnGUI");
			click = null;
			foreach (var due in destroys.Where (due => due.time <= time + 1e-6).ToList ()) {
				destroys.Remove (due);
				if (due.target.inScene)
					Destroy (due.target);
			}
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				LoadScene (name);
			}
		}

		static void Destroy (GameObject target)
		{
			Log ("Destroy " + target.name);
			target.transform.parent = null;
			foreach (GameObject go in target.Tree ()) {
				Remove (go);
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ())
					Send (b, "OnDestroy");
			}
		}

		static void Message (string method)
		{
			foreach (Behaviour b in Behaviours ())
				if (b.running && b.started)
					Send (b, method);
		}

		static List<Behaviour> Behaviours () => Active ().SelectMany (go => go.components).OfType<Behaviour> ().ToList ();

		internal static IEnumerable<GameObject> Active () => objects.Where (go => go.activeInHierarchy);

		internal static void Add (GameObject go)
		{
			go.inScene = true;
			objects.Add (go);
		}

		static void Remove (GameObject go)
		{
			objects.Remove (go);
			go.inScene = false;
			foreach (Behaviour b in go.components.OfType<Behaviour> ())
				b.Refresh ();
		}

		/// <summary>Calls the target's method of that name, public or not, if it has one.</summary>
		internal static void Send (object target, string method)
		{
			var key = (target.GetType (), method);
			if (!messages.TryGetValue (key, out MethodInfo m))
				messages[key] = m = key.Item1.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			m?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Show (string line) => ScreenText.Add (line);

		internal static bool Clicked (string label)
		{
			if (click != label)
				return false;
			click = null;
			ClickHandled = true;
			return true;
		}

		internal static void Log (string line) => Console.WriteLine (line);
	}
}
