// Stand-in for the Unity engine's math types: Vector3, Quaternion, Mathf and Random, with only
// the members that the game's scripts and the start use.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : new Vector3(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01(t);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0f ? target : current + toTarget / distance * maxDistanceDelta;
		}

		public override string ToString() {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			Vector3 n = axis.normalized;
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		/// <summary>
		/// Rotates about z, then x, then y, as Unity does.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);
		}

		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin(Math.Max(-1.0, Math.Min(1.0, 2.0 * (w * x - y * z))));
				double ey = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				double ez = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		private static float Degrees(double radians) {
			double d = radians * 180.0 / Math.PI;
			return (float)(d < 0.0 ? d + 360.0 : d);
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if(f.magnitude == 0f || r.magnitude == 0f) {
				return identity;
			}
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if(trace > 0f) {
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4f);
			} else if(r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(s / 4f, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			} else if(u.y > f.z) {
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, s / 4f, (f.y + u.z) / s, (f.x - r.z) / s);
			} else {
				float s = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
				return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4f, (r.y - u.x) / s);
			}
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if(dot < 0f) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1f - t, wb = t;
			if(dot < 0.9995f) {
				double theta = Math.Acos(dot);
				wa = (float)(Math.Sin(wa * theta) / Math.Sin(theta));
				wb = (float)(Math.Sin(wb * theta) / Math.Sin(theta));
			}
			Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)Math.PI / 180f;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Clamp01(float value) { return Math.Max(0f, Math.Min(1f, value)); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random {
		private static readonly System.Random generator = new System.Random();

		/// <summary>
		/// The result is below max, never equal to it, since NextDouble is below one; Unity's float
		/// Range can also return max.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
