// A stand-in for the Unity engine, not Unity: its value types, with real vector and rotation math.
using System;
using SN = System.Numerics;

namespace UnityEngine
{
	public record struct Vector2 (float x, float y);

	public record struct Vector3 (float x, float y, float z)
	{
		internal Vector3 (SN.Vector3 v) : this (v.X, v.Y, v.Z)
		{
		}

		internal SN.Vector3 N => new SN.Vector3 (x, y, z);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public float magnitude => N.Length ();
		/// <summary>
		/// A zero vector gives NaN components here, where Unity's normalized returns the zero
		/// vector for vectors of very small length.
		/// </summary>
		public Vector3 normalized => this / magnitude;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.N + b.N);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.N - b.N);
		public static Vector3 operator * (float d, Vector3 a) => new Vector3 (d * a.N);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (d * a.N);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.N / d);
		public override string ToString () => "(" + x + ", " + y + ", " + z + ")";
	}

	public record struct Quaternion (float x, float y, float z, float w)
	{
		Quaternion (SN.Quaternion q) : this (q.X, q.Y, q.Z, q.W)
		{
		}

		SN.Quaternion N => new SN.Quaternion (x, y, z, w);
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.N * b.N);
		public static Vector3 operator * (Quaternion q, Vector3 v) => new Vector3 (SN.Vector3.Transform (v.N, q.N));
		public static Quaternion Inverse (Quaternion q) => new Quaternion (SN.Quaternion.Inverse (q.N));
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (SN.Quaternion.Slerp (a.N, b.N, Mathf.Clamp01 (t)));

		/// <summary>The rotation that turns Vector3.forward to forward, keeping up upward.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			// A zero forward, or one along the y axis, gives NaN here, while Unity returns a
			// finite rotation for both.
			SN.Vector3 f = SN.Vector3.Normalize (forward.N);
			SN.Vector3 r = SN.Vector3.Normalize (SN.Vector3.Cross (SN.Vector3.UnitY, f));
			SN.Vector3 u = SN.Vector3.Cross (f, r);
			return new Quaternion (SN.Quaternion.CreateFromRotationMatrix (new SN.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}
	}

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color white => new Color (1, 1, 1, 1);
		public static Color black => new Color (0, 0, 0, 1);
		public static Color grey => new Color (.5f, .5f, .5f, 1);
		public static implicit operator Color32 (Color c) => new Color32 (Byte (c.r), Byte (c.g), Byte (c.b), Byte (c.a));
		static byte Byte (float f) => (byte)MathF.Round (Mathf.Clamp01 (f) * 255);
	}

	public record struct Color32 (byte r, byte g, byte b, byte a)
	{
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public record struct Rect (float x, float y, float width, float height);

	public static class Mathf
	{
		public static float Clamp01 (float value) => Math.Clamp (value, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);
	}
}
