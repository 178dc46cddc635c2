// Stand-in for Unity 4's UnityEngine maths types, written for this project from the game's calls.
// Unity's conventions: left-handed, Y up, Euler angles in degrees applied Z, then X, then Y;
// Lerp and InverseLerp clamp their factor.
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180, Rad2Deg = 1 / Deg2Rad;

		public static float Abs(float f) => Math.Abs(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float InverseLerp(float a, float b, float value) => a == b ? 0 : Clamp01((value - a) / (b - a));
		internal static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;

		public static float PingPong(float t, float length) => length - Abs(Repeat(t, length * 2) - length);

		// Takes the short way round, so 350 to 10 turns through 20 degrees.
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			if (delta > 180) delta -= 360;
			return a + delta * Clamp01(t);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		internal static Vector3 right => new Vector3(1, 0, 0);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public static Vector4 zero => new Vector4();
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 unit = axis.normalized;
			float half = angle * Mathf.PI / 360;
			float sin = (float)Math.Sin(half);
			return new Quaternion(unit.x * sin, unit.y * sin, unit.z * sin, (float)Math.Cos(half));
		}

		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		// The same rotation as Euler, with the angles in radians.
		public static Quaternion EulerAngles(float x, float y, float z) => Euler(x * 180 / Mathf.PI, y * 180 / Mathf.PI, z * 180 / Mathf.PI);

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		// The rotation whose forward is the given direction and whose up leans to the world's up;
		// a zero direction gives the identity.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			if (f.magnitude == 0) return identity;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.magnitude == 0) r = Vector3.right;
			Vector3 u = Vector3.Cross(f, r);
			// The rotation matrix has the columns r, u and f.
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		// Degrees from 0 to 360, read back in the Z, X, Y order that Euler applies.
		public Vector3 eulerAngles
		{
			get
			{
				float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				float m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
				float pitch = (float)Math.Asin(Math.Clamp(-m12, -1, 1)), yaw, roll;
				if (Math.Abs(m12) < 0.9999f)
				{
					yaw = (float)Math.Atan2(m02, m22);
					roll = (float)Math.Atan2(m10, m11);
				}
				else
				{
					yaw = (float)Math.Atan2(-m20, m00);
					roll = 0;
				}
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
			set => this = Euler(value);
		}

		static float Degrees(float radians) => Mathf.Repeat(radians * 180 / Mathf.PI, 360);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red => new Color(1, 0, 0, 1);
		public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		/// <summary>
		/// This stub prints the four values unlabelled with at most one decimal, as (0.5, 0, 1, 1),
		/// where Unity's Rect labels each value as x, y, width and height and prints two decimals.
		/// </summary>
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
	}
}
