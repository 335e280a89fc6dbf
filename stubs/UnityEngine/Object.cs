// A stand-in for the Unity engine, not Unity: the objects of one scene, their components, and
// Instantiate, Destroy and the finders, in the plainest form that the game's scripts need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString () => name + " (" + GetType ().FullName + ")";

		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be copied here, as the cast throws otherwise; Unity's
			// Instantiate also copies a component with its object, or any other asset.
			Transform t = ((GameObject)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		/// <summary>
		/// Copies the object with its children; public fields keep their values, and references
		/// into the copied hierarchy point at the copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Clone ((GameObject)original, null, map);
			copy.name += "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields (c, (Component)pair.Value, map);
			EngineHost.Log ("Instantiate " + copy.name);
			foreach (GameObject go in copy.Tree ())
				EngineHost.Add (go);
			copy.Refresh ();
			return copy;
		}

		static GameObject Clone (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject (original.name, false) { tag = original.tag, active = original.active };
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Skip (1))
				map[c] = go.Add ((Component)Activator.CreateInstance (c.GetType ()));
			foreach (Transform child in original.transform.children)
				Clone (child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b)
				((Behaviour)to).isEnabled = b.isEnabled;
			for (Type t = from.GetType (); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || t.Assembly == typeof(Object).Assembly)
						f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object copy))
				return copy;
			if (!(value is Array array))
				return value;
			array = (Array)array.Clone ();
			for (int i = 0; i < array.Length; i++)
				array.SetValue (Remap (array.GetValue (i), map), i);
			return array;
		}

		/// <summary>
		/// Takes only GameObjects, as the cast throws for anything else, where Unity's Destroy also
		/// removes a single component or an asset.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) => EngineHost.destroys.Add (((GameObject)obj, EngineHost.time + t));

		public static void DontDestroyOnLoad (Object target)
		{
			if (target is GameObject go)
				go.keep = true;
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			Component[] found = EngineHost.Active ().SelectMany (go => go.components).Where (type.IsInstanceOfType).ToArray ();
			var result = Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, inScene, keep;
		public string tag = "Untagged";

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform> ();
			if (inScene)
				EngineHost.Add (this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Light light => GetComponent<Light> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public Camera camera => GetComponent<Camera> ();
		public GUITexture guiTexture => GetComponent<GUITexture> ();

		public T AddComponent<T> () where T : Component, new() => (T)Add (new T ());

		internal Component Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			(component as Behaviour)?.Refresh ();
			return component;
		}

		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () where T : Component => components.OfType<T> ().ToArray ();
		public T GetComponentInChildren<T> () where T : Component =>
			Tree ().Where (go => go == this || go.activeInHierarchy).SelectMany (go => go.components).OfType<T> ().FirstOrDefault ();

		public T GetComponentInParent<T> () where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T> () is T found)
					return found;
			return null;
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			EngineHost.Log (name + (value ? " activated" : " deactivated"));
			Refresh ();
		}

		internal IEnumerable<GameObject> Tree () => new[] { this }.Concat (transform.children.SelectMany (c => c.gameObject.Tree ()));

		internal void Refresh ()
		{
			foreach (Behaviour b in Tree ().SelectMany (go => go.components).OfType<Behaviour> ().ToList ())
				b.Refresh ();
		}

		string Path () => (transform.parent == null ? "" : transform.parent.gameObject.Path ()) + "/" + name;

		/// <summary>"A/B" finds B under A; a leading "/" starts from a root.</summary>
		public static GameObject Find (string name) =>
			EngineHost.Active ().FirstOrDefault (go => name[0] == '/' ? go.Path () == name : go.Path ().EndsWith ("/" + name));

		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
		public static GameObject[] FindGameObjectsWithTag (string tag) => EngineHost.Active ().Where (go => go.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public T[] GetComponents<T> () where T : Component => gameObject.GetComponents<T> ();
		public T GetComponentInChildren<T> () where T : Component => gameObject.GetComponentInChildren<T> ();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// There is no scale: the world position is the parent's plus its rotated local offset,
			// where Unity also applies the parents' scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;

		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/'))
				if ((t = t.children.FirstOrDefault (c => c.name == part)) == null)
					break;
			return t;
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true, running, awake, started;

		public bool enabled {
			get => isEnabled;
			set {
				isEnabled = value;
				Refresh ();
			}
		}

		/// <summary>Sends Awake the first time, then OnEnable or OnDisable when it starts or stops running.</summary>
		internal void Refresh ()
		{
			// Awake waits until the behaviour is also enabled, while Unity sends Awake once the
			// object is active in the scene even if the script is disabled.
			bool now = isEnabled && gameObject.inScene && gameObject.activeInHierarchy;
			if (now == running)
				return;
			running = now;
			if (now && !awake) {
				awake = true;
				EngineHost.Send (this, "Awake");
			}
			EngineHost.Send (this, now ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) => EngineHost.invokes.Add ((this, methodName, EngineHost.time + time));
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject, new()
		{
			T instance = new T ();
			EngineHost.Send (instance, "Awake");
			EngineHost.Send (instance, "OnEnable");
			return instance;
		}
	}
}
