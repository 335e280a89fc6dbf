// A stand-in for the Unity engine, not Unity: the built-in components and assets that the game's
// scripts use, holding their values in the plainest form.
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		/// <summary>Each frame the host moves the object by this, per second.</summary>
		public Vector3 velocity;

		/// <summary>Pushes a unit mass away from the explosion, less with distance, none beyond the radius.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - explosionPosition + Vector3.up * upwardsModifier;
			if (away.magnitude < explosionRadius)
				velocity += away.normalized * explosionForce * (1 - away.magnitude / explosionRadius) * Time.deltaTime;
		}
	}

	public class Collider : Component
	{
	}

	public class Light : Behaviour
	{
		float lightIntensity = 1;

		public float intensity {
			get => lightIntensity;
			set => EngineHost.Log (name + " intensity " + (lightIntensity = value));
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			EngineHost.Log ("Play " + name);
		}

		public void Stop ()
		{
			if (isPlaying)
				EngineHost.Log ("Stop " + name);
			isPlaying = false;
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectsWithTag ("MainCamera").Select (go => go.camera).FirstOrDefault (c => c != null && c.enabled);

		/// <summary>An orthographic view along z from the camera's position, orthographicSize units up from the centre.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = position - transform.position;
			float pixelsPerUnit = Screen.height / (2 * orthographicSize);
			return new Vector3 (Screen.width / 2f + p.x * pixelsPerUnit, Screen.height / 2f + p.y * pixelsPerUnit, p.z);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
		}
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle GetStyle (string styleName) => new GUIStyle { name = styleName };
	}

	public class GUIStyle
	{
		public string name;
	}
}
