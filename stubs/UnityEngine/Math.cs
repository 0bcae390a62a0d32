// Stand-in for the Unity engine: the vector, layer mask and colour types that the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;
		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
		public void Set(float x, float y) {
			this.x = x;
			this.y = y;
		}
		public void Normalize() {
			float m = (float)Math.Sqrt (x * x + y * y);
			if (m > 1e-5f) {
				x /= m;
				y /= m;
			} else {
				x = y = 0;
			}
		}
		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2 (a.x + b.x, a.y + b.y);
		}
		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2 (a.x - b.x, a.y - b.y);
		}
		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2 (a.x * d, a.y * d);
		}
		public static implicit operator Vector2(Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
		public static implicit operator Vector3(Vector2 v) {
			return new Vector3 (v.x, v.y);
		}
		public override string ToString() {
			return string.Format ("({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y) : this(x, y, 0) {
		}
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) {
			return m.value;
		}
		public static implicit operator LayerMask(int v) {
			LayerMask m;
			m.value = v;
			return m;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color blue { get { return new Color (0, 0, 1, 1); } }
	}
}
