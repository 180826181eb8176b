// Stand-in for the Unity engine (UnityEngine), not Unity's code: Vector3, Quaternion and Random as
// the scripts call them, in Unity's conventions (forward is +z, Euler angles in degrees applied z,
// then x, then y). The rotation math is handed on to System.Numerics.
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

		public float magnitude { get { return Numerics.Length(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }

		internal N.Vector3 Numerics { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity { get { return From(N.Quaternion.Identity); } }

		public static Quaternion Euler(float x, float y, float z) {
			return From(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			return From(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Numerics), angle * Mathf.Deg2Rad));
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			return From(N.Quaternion.Lerp(a.Numerics, b.Numerics, Mathf.Clamp01(t)));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Numerics * b.Numerics); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.Numerics, q.Numerics)); }

		//angles of Euler(x, y, z), each in [0, 360)
		public Vector3 eulerAngles {
			get {
				float ex = System.MathF.Asin(System.Math.Clamp(2f * (w * x - y * z), -1f, 1f));
				float ey = System.MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float ez = System.MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3(Mathf.Repeat360(ex), Mathf.Repeat360(ey), Mathf.Repeat360(ez));
			}
		}

		internal N.Quaternion Numerics { get { return new N.Quaternion(x, y, z, w); } }
		internal static Quaternion From(N.Quaternion q) {
			Quaternion r;
			r.x = q.X;
			r.y = q.Y;
			r.z = q.Z;
			r.w = q.W;
			return r;
		}
	}

	/// <summary>
	/// Unlike Unity's public Mathf, this one is internal and has only three members; Repeat360 has
	/// no Unity counterpart: it takes radians and gives degrees in [0, 360).
	/// </summary>
	internal static class Mathf {
		public const float Deg2Rad = System.MathF.PI / 180f;

		public static float Clamp01(float t) { return System.Math.Clamp(t, 0f, 1f); }
		public static float Repeat360(float radians) { return (radians / Deg2Rad % 360f + 360f) % 360f; }
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		//an int from min up to max, max left out
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}
