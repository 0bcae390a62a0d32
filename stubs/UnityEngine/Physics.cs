// Stand-in for the Unity engine: 2D bodies, box colliders and the queries over them. There is no
// collision response: bodies pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode2D {
		Force
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		internal Vector2 force;
		public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force) {
			force += f;
		}
	}

	// A box of size, centred on its object.
	public class Collider2D : Component {
		public bool isTrigger;
		public Vector2 size = new Vector2 (1, 1);
		internal bool overlaps(Vector2 a, Vector2 b) {
			Vector2 p = transform.position;
			Vector2 h = size * .5f;
			return Math.Max (a.x, b.x) >= p.x - h.x && Math.Min (a.x, b.x) <= p.x + h.x
				&& Math.Max (a.y, b.y) >= p.y - h.y && Math.Min (a.y, b.y) <= p.y + h.y;
		}
		internal bool overlaps(Collider2D other) {
			Vector2 h = other.size * .5f;
			return overlaps ((Vector2)other.transform.position - h, (Vector2)other.transform.position + h);
		}
	}

	/// <summary>
	/// Holds only the collider, unlike Unity's hit, which also gives point, normal and distance.
	/// </summary>
	public struct RaycastHit2D {
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) {
			return hit.collider != null;
		}
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2 (0, -9.81f);
		static IEnumerable<Collider2D> inMask(int layerMask) {
			return Host.all<Collider2D> ().Where (c => ((1 << c.gameObject.layer) & layerMask) != 0);
		}
		public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask) {
			return inMask (layerMask).Where (c => c.overlaps (pointA, pointB)).ToArray ();
		}
		public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask) {
			return OverlapAreaAll (pointA, pointB, layerMask).FirstOrDefault ();
		}
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask) {
			return OverlapAreaAll (point, point, layerMask);
		}
		// A box that the ray meets within distance, by the slab test on each axis.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			direction.Normalize ();
			RaycastHit2D hit = new RaycastHit2D ();
			// Returns the first collider in scene order that the ray meets, not the nearest one as
			// Unity does.
			foreach (Collider2D c in inMask (layerMask)) {
				Vector2 p = c.transform.position;
				Vector2 h = c.size * .5f;
				float enter = 0;
				float exit = distance;
				if (slab (origin.x, direction.x, p.x - h.x, p.x + h.x, ref enter, ref exit)
					&& slab (origin.y, direction.y, p.y - h.y, p.y + h.y, ref enter, ref exit)) {
					hit.collider = c;
					return hit;
				}
			}
			return hit;
		}
		static bool slab(float o, float d, float min, float max, ref float enter, ref float exit) {
			if (d == 0) {
				return o >= min && o <= max;
			}
			float a = (min - o) / d;
			float b = (max - o) / d;
			enter = Math.Max (enter, Math.Min (a, b));
			exit = Math.Min (exit, Math.Max (a, b));
			return enter <= exit;
		}
	}
}
