// Stand-in for the Unity 4 engine's value types (UnityEngine): Vector2, Vector3, Quaternion, Color,
// Mathf and Random, with Unity's meanings, and only the members that the scripts call.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public static Vector2 right { get { return new Vector2(1, 0); } }

	public static Vector2 operator *(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 down { get { return new Vector3(0, -1, 0); } }
	public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
	public static Vector3 right { get { return new Vector3(1, 0, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
	public static Vector3 operator *(float f, Vector3 v) { return v * f; }

	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	public static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		double half = angle * Math.PI / 360;
		float s = (float)Math.Sin(half) / axis.magnitude;
		return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
	}

	// As in Unity, about z first, then x, then y.
	public static Quaternion Euler(Vector3 e)
	{
		return AngleAxis(e.y, Vector3.up) * AngleAxis(e.x, Vector3.right) * AngleAxis(e.z, Vector3.forward);
	}

	public Vector3 eulerAngles {
		get {
			double ex = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
			double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
			double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
			return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
		}
	}

	static float Degrees(double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
	{
		t = Mathf.Clamp01(t);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0)
		{
			dot = -dot;
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
		}
		float wa = 1 - t, wb = t;
		if (dot < .9999f)
		{
			double angle = Math.Acos(dot), sin = Math.Sin(angle);
			wa = (float)(Math.Sin((1 - t) * angle) / sin);
			wb = (float)(Math.Sin(t * angle) / sin);
		}
		return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b)
	{
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
		return new Vector3(r.x, r.y, r.z);
	}
}

public struct Color {
	public float r, g, b, a;

	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

	public static Color Lerp(Color c, Color d, float t)
	{
		t = Mathf.Clamp01(t);
		return new Color(c.r + (d.r - c.r) * t, c.g + (d.g - c.g) * t, c.b + (d.b - c.b) * t, c.a + (d.a - c.a) * t);
	}
}

public static class Mathf {
	public const float PI = (float)Math.PI;

	public static float Sin(float f) { return (float)Math.Sin(f); }
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Clamp01(float f) { return Math.Max(0, Math.Min(1, f)); }
}

public static class Random {
	static System.Random random = new System.Random();

	// The int form leaves out max, the float form takes it in.
	public static int Range(int min, int max) { return random.Next(min, max); }
	public static float Range(float min, float max) { return min + random.Next(1000001) / 1000000f * (max - min); }
}
