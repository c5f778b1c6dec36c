// Stand-in for Unity's math types: Vector3, Vector2, Quaternion (Euler order z, x, y, in degrees), Mathf, Color.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 up = new Vector3(0f, 1f, 0f), right = new Vector3(1f, 0f, 0f);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", this.x, this.y, this.z);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(new Vector3(a.x, a.y, 0f), new Vector3(b.x, b.y, 0f));
		public override string ToString() => string.Format("({0:F1}, {1:F1})", this.x, this.y);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion(0f, 0f, 0f, 1f);
		const float Deg = (float)(180.0 / Math.PI);

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			float h = degrees / Deg / 2f, s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		public static Quaternion Euler(Vector3 e) => Axis(Vector3.up, e.y) * Axis(Vector3.right, e.x) * Axis(new Vector3(0f, 0f, 1f), e.z);

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * (this.y * this.z - this.w * this.x);
				Vector3 e = new Vector3((float)Math.Asin(Math.Clamp(-m12, -1f, 1f)), (float)Math.Atan2(2f * (this.x * this.z + this.w * this.y), 1f - 2f * (this.x * this.x + this.y * this.y)), (float)Math.Atan2(2f * (this.x * this.y + this.w * this.z), 1f - 2f * (this.x * this.x + this.z * this.z)));
				return new Vector3((e.x * Deg + 360f) % 360f, (e.y * Deg + 360f) % 360f, (e.z * Deg + 360f) % 360f);
			}
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			float length = forward.magnitude;
			if (length == 0f) return identity;
			Vector3 e = new Vector3(-(float)Math.Asin(forward.y / length) * Deg, (float)Math.Atan2(forward.x, forward.z) * Deg, 0f);
			Quaternion q = Euler(e);
			e.z = (float)Math.Atan2(-Vector3.Dot(up, q * Vector3.right), Vector3.Dot(up, q * Vector3.up)) * Deg;
			return Euler(e);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; this.a = 1f; }
		public static Color red => new Color(1f, 0f, 0f);
		public static Color yellow => new Color(1f, 0.92f, 0.016f);
		public static Color blue => new Color(0f, 0f, 1f);
	}
}
