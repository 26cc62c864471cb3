// Stands in for Unity: vectors, rotations and the small math the scripts call.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator * (float f, Vector3 a) { return a * f; }
		public static Vector3 operator / (Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
		/// <summary>
		/// Exact equality here, unlike Unity, whose == treats vectors that differ by a tiny amount
		/// as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public static Vector3 Normalize (Vector3 v) {
			float m = v.magnitude;
			// Only an exactly zero vector gives zero here. Unity also gives zero for very small
			// magnitudes.
			return m == 0 ? zero : v / m;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Max(0, Mathf.Min(1, t));
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		internal static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public Vector2 (float x, float y) {
			this.x = x; this.y = y;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		internal static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal Quaternion (float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		// Turns about z, then x, then y, as Unity does
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}

		internal static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }

		internal static Quaternion AngleAxis (float angle, Vector3 axis) {
			Vector3 a = Vector3.Normalize(axis) * (float)Math.Sin(angle * Math.PI / 360);
			return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(angle * Math.PI / 360));
		}

		// Turns forward (0, 0, 1) towards the direction, keeping the world's up
		internal static Quaternion Look (Vector3 d) {
			d = Vector3.Normalize(d);
			return Euler((float)(-Math.Asin(d.y) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		internal static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
				double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (double radians) {
			float d = (float)(radians * 180 / Math.PI);
			d = d < 0 ? d + 360 : d;
			return d >= 360 ? 0 : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public static float Min (float a, float b) { return Math.Min(a, b); }
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Sin (float f) { return (float)Math.Sin(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		// The max is left out
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Time {
		/// <summary>
		/// Always 0.02 seconds here, unlike Unity, where it is each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}
}
