// Stand-in for Unity's math and value types: Vector2/3, Quaternion, Color, Color32, Rect, Bounds, Mathf, Random.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }

		public static float Round (float f) { return (float)Math.Round (f); }

		public static int Max (int a, int b) { return Math.Max (a, b); }

		/// <summary>
		/// Near zero the tolerance is 1e-6 absolute, so 0 and 5e-7 compare equal; Unity's tolerance
		/// there shrinks to eight times float.Epsilon, so they would not.
		/// </summary>
		public static bool Approximately (float a, float b) { return Math.Abs (a - b) < 1e-6f * Math.Max (1, Math.Max (Math.Abs (a), Math.Abs (b))); }

		internal static float Clamp01 (float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) { return min < max ? random.Next (min, max) : min; }

		/// <summary>
		/// NextDouble never returns 1, so 1.0 never comes out here; Unity's Random.value includes
		/// both 0 and 1.
		/// </summary>
		public static float value { get { return (float)random.NextDouble (); } }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static Vector2 right { get { return new Vector2 (1, 0); } }

		internal float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2 (x / m, y / m) : zero; } }

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01 (t); return a + (b - a) * t; }

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			Vector2 step = target - current;
			float distance = step.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + step * (maxDistanceDelta / distance);
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }

		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }

		public static bool operator == (Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }

		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }

		public override bool Equals (object other) { return other is Vector2 && this == (Vector2)other; }

		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2; }

		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public void Set (float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		internal float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01 (t); return a + (b - a) * t; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 step = target - current;
			float distance = step.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + step * (maxDistanceDelta / distance);
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		internal Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }

		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }

		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }

		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		internal Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		const float Deg2Rad = (float)(Math.PI / 180);

		internal static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			float half = angle * Deg2Rad / 2, s = (float)Math.Sin (half);
			return new Quaternion (n.x * s, n.y * s, n.z * s, (float)Math.Cos (half));
		}

		// Unity's order: around z, then x, then y.
		public static Quaternion Euler (Vector3 euler) { return AngleAxis (euler.y, Vector3.up) * AngleAxis (euler.x, Vector3.right) * AngleAxis (euler.z, Vector3.forward); }

		internal static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float dot = Math.Min (Math.Abs (Dot (from, to)), 1);
			float angle = (float)(Math.Acos (dot) * 2 / Deg2Rad);
			if (angle <= maxDegreesDelta || angle == 0)
				return to;
			float t = maxDegreesDelta / angle, theta = (float)Math.Acos (dot), sign = Dot (from, to) < 0 ? -1 : 1;
			float a = (float)(Math.Sin ((1 - t) * theta) / Math.Sin (theta)), b = sign * (float)(Math.Sin (t * theta) / Math.Sin (theta));
			return new Quaternion (a * from.x + b * to.x, a * from.y + b * to.y, a * from.z + b * to.z, a * from.w + b * to.w);
		}

		internal static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross (up, f).normalized, u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float q = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / q, (f.y + u.z) / q, q / 4, (r.y - u.x) / q);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static bool operator == (Quaternion a, Quaternion b) { return Dot (a, b) > 0.999999f; }

		public static bool operator != (Quaternion a, Quaternion b) { return !(a == b); }

		public override bool Equals (object other) { return other is Quaternion && this == (Quaternion)other; }

		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2 ^ w.GetHashCode () >> 1; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public Color (float r, float g, float b) : this (r, g, b, 1) {}

		public static Color black { get { return new Color (0, 0, 0, 1); } }

		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public static Color red { get { return new Color (1, 0, 0, 1); } }

		public static Color clear { get { return new Color (0, 0, 0, 0); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Mathf.Clamp01 (t);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }

		public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		internal Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color32 (Color c)
		{
			return new Color32 ((byte)(Mathf.Clamp01 (c.r) * 255), (byte)(Mathf.Clamp01 (c.g) * 255), (byte)(Mathf.Clamp01 (c.b) * 255), (byte)(Mathf.Clamp01 (c.a) * 255));
		}
	}

	public struct Rect
	{
		public Rect (float x, float y, float width, float height) : this () { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float x { get; set; }

		public float y { get; set; }

		public float width { get; set; }

		public float height { get; set; }

		public float xMin { get { return x; } set { width += x - value; x = value; } }

		public float yMin { get { return y; } set { height += y - value; y = value; } }
	}

	public struct Bounds
	{
		public Vector3 size { get; set; }
	}
}
