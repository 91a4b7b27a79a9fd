// Part of the Unity engine stand-in: vectors, colours, rectangles, Mathf and Random.
using System.Globalization;

namespace UnityEngine {

	/// <summary>
	/// Value types and helpers imitating Unity's math: vectors and colours with an approximate ==
	/// beside an exact Equals, a plain rectangle, a few Mathf functions, and a Random drawing from
	/// one static System.Random that Seed replaces.
	/// </summary>
	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

		// Approximate, as Unity's: equal when the squared distance is below 1e-10.
		public static bool operator ==(Vector2 a, Vector2 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y;
			return dx * dx + dy * dy < 9.99999944E-11f;
		}

		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public override bool Equals(object other) { return other is Vector2 v && x.Equals(v.x) && y.Equals(v.y); }
		public override int GetHashCode() { return System.HashCode.Combine(x, y); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0f)
		{
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		// Approximate, as Unity's: equal when the squared distance is below 1e-10.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 9.99999944E-11f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other) { return other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z); }
		public override int GetHashCode() { return System.HashCode.Combine(x, y, z); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// A rotation; the stand-in keeps it as the Euler angles it was set to.
	public struct Quaternion {

		readonly Vector3 euler;

		internal Quaternion(Vector3 euler)
		{
			this.euler = euler;
		}

		public Vector3 eulerAngles { get { return euler; } }
	}

	// Colour components are stored as given, unclamped (new Color(255, 255, 255) stays so).
	public struct Color {

		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color magenta { get { return new Color(1f, 0f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); } }

		// Approximate, as Unity's (compared as a 4-vector).
		public static bool operator ==(Color x, Color y)
		{
			float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}

		public static bool operator !=(Color x, Color y) { return !(x == y); }

		public override bool Equals(object other) { return other is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a); }
		public override int GetHashCode() { return System.HashCode.Combine(r, g, b, a); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {

		public static float Floor(float f) { return System.MathF.Floor(f); }

		public static float Abs(float f) { return System.MathF.Abs(f); }

		// t is clamped to [0, 1].
		public static float Lerp(float a, float b, float t)
		{
			t = t < 0f ? 0f : (t > 1f ? 1f : t);
			return a + (b - a) * t;
		}
	}

	public static class Random {

		static System.Random generator = new System.Random();

		internal static void Seed(int seed)
		{
			// A seeded generator yields System.Random's sequence, not the numbers Unity's Random
			// gives for the same seed.
			generator = new System.Random(seed);
		}

		// max is excluded; when max <= min, min is returned.
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		// Both ends included.
		public static float Range(float min, float max)
		{
			float t = generator.Next(0, (1 << 24) + 1) / (float)(1 << 24);
			return min + (max - min) * t;
		}
	}
}
