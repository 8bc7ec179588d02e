// Stand-in for the Unity engine's value types (vectors, rotations, colours, rectangles) and its
// Mathf and Random, with the engine's conventions: Euler angles in degrees applied Z, X, then Y.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>
		/// Prints up to two decimals and drops trailing zeros, as in (0, 1.5, 2). Unity's Vector3
		/// always prints a fixed number of decimals.
		/// </summary>
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) { return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1); }

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			                       a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			                       a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			                       a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		/// <summary>The Euler angles, each 0..360.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				double ax = Math.Asin (Math.Max (-1, Math.Min (1, -m12))), ay = Math.Atan2 (m02, m22), az = Math.Atan2 (m10, m11);
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		static float Degrees (double radians)
		{
			// Rounding to four decimals turns float noise such as 359.99998 into 0. Adding 0f
			// turns -0 into 0. Unity does not round its eulerAngles.
			double d = Math.Round (radians * 180 / Math.PI, 4) % 360;
			return (float)(d < 0 ? d + 360 : d) + 0f;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public static Color Lerp (Color from, Color to, float t)
		{
			t = Math.Max (0, Math.Min (1, t));
			return new Color (from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		/// <summary>
		/// Drops trailing zeros, where Unity's Color prints three fixed decimals.
		/// </summary>
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		internal bool Contains (float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }

		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height); }
	}

	public static class Mathf
	{
		public static float Round (float f) { return (float)Math.Round (f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>min up to max, max excluded.</summary>
		public static int Range (int min, int max) { return random.Next (min, max); }
	}
}
