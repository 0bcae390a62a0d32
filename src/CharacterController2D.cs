/*
 * Drives a platformer character whose gravity can point along any axis. Update reads input and the
 * restart and menu keys, and FixedUpdate rebuilds the velocity each physics step. Each step it
 * reloads the scene if the body is crushed, probes for ground and walls, sets movement across
 * gravity, applies any jump, caps the fall and adds the motion of a rigidbody surface found by the
 * probes. movingPlatform is cleared each step, so only surfaces touched in that step carry the
 * body.
 */
using UnityEngine;
using System;
using System.Linq.Expressions;
using System.Linq;

public class CharacterController2D : MonoBehaviour {
	
	public int maxMove;
	public int maxJump;
	public int maxSpeed;
	public int gravityStart;
	Vector2 bottomv = new Vector2();
	public Transform bottom;
	Vector2 topv;
	Vector2 leftv;
	Vector2 rightv;
	public Transform top;
	public Transform left;
	public Transform right; 
	float jumpTime;
	float distToGround;
	Rigidbody2D rb;
	LayerMask lm;
	bool grounded;
	bool walled;
	Vector2 v;
	GameObject movingPlatform;
	float groundRadius;
	LayerMask layermask;
	bool done;
	Vector2 platformsLastPosition;
	float hor;
	float ver;
	bool jump;
	
	public bool checkWalls() {
		// The box runs from just below and left of bottom to just above and right of top, widened
		// by .52 per side so it reaches just past the body's sides.
		Collider2D[] all = Physics2D.OverlapAreaAll (bottom.position + new Vector3(-.52f, -.02f, 0), top.position + new Vector3(.52f, .02f, 0), layermask);
		bool check = false;
		if (all.Length != 0) {
			for (int i = 0; i < all.Length; i++) {
				if (!all [i].isTrigger && all[i].gameObject.tag != "NoWallJump" && all[i].gameObject.tag != "Player") {
					// A moving wall is taken as the platform only while jump is held and the
					// ground probe found no platform this step.
					if (jump && movingPlatform == null && all[i].gameObject.rigidbody2D != null) {
						movingPlatform = all[i].gameObject;
					}
					check = true;
				}
			}
		}
		return check;
	}
	public bool checkGrounded() {
		Vector2 gravity = Physics2D.gravity;
		Collider2D[] all = new Collider2D[0];
		// The probe is a thin .84 by .1 strip centred on the edge point facing gravity. Diagonal
		// or zero gravity matches no branch, leaving the array empty, so the body is never
		// grounded then.
		if (gravity.x == 0 && gravity.y < 0) {
			all = Physics2D.OverlapAreaAll (bottom.position + new Vector3 (-.42f, .05f, 0), bottom.position + new Vector3 (.42f, -.05f, 0), layermask);
		} else if (gravity.x == 0 && gravity.y > 0) {
			all = Physics2D.OverlapAreaAll (top.position + new Vector3 (-.42f, .05f, 0), top.position + new Vector3 (.42f, -.05f, 0), layermask);
		} else if (gravity.x < 0 && gravity.y == 0) {
			all = Physics2D.OverlapAreaAll (left.position + new Vector3 (.05f, -.42f, 0), left.position + new Vector3 (-.05f, .42f, 0), layermask);
		} else if (gravity.x > 0 && gravity.y == 0) {
			all = Physics2D.OverlapAreaAll (right.position + new Vector3 (.05f, -.42f, 0), right.position + new Vector3 (-.05f, .42f, 0), layermask);
		}
		if (all.Length != 0) {
			for (int i = 0; i < all.Length; i++) {
				// The method returns at the first solid collider, so a platform is picked up only
				// if it is the first solid hit.
				if (!all [i].isTrigger) {
					if (all [i].gameObject.rigidbody2D != null) {
						movingPlatform = all [i].gameObject;
						platformsLastPosition = movingPlatform.transform.position;
					}
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Crushed when one edge point touches any collider with a rigidbody and the opposite point
	/// touches a solid collider, for example a moving block at bottom and a wall at top.
	/// </summary>
	public bool isCrushed() {
		Collider2D[] bottomV = Physics2D.OverlapPointAll (bottom.position, layermask);
		Collider2D[] topV = Physics2D.OverlapPointAll (top.position, layermask);
		Collider2D[] leftV = Physics2D.OverlapPointAll (left.position, layermask);
		Collider2D[] rightV = Physics2D.OverlapPointAll (right.position, layermask);
		bool bottomVB = false;
		bool bottomNon = false;
		bool topVB = false;
		bool topNon = false;
		bool rightVB = false;
		bool rightNon = false;
		bool leftVB = false;
		bool leftNon = false;
		for (int i = 0; i < bottomV.GetLength(0); i++) {
			if (!bottomV[i].isTrigger){
				bottomNon = true;
			}
			if (bottomV[i].rigidbody2D != null){
				bottomVB = true;
			}
		}
		for (int i = 0; i < topV.GetLength(0); i++) {
			if (!topV[i].isTrigger){
				topNon = true;
			}
			if (topV[i].rigidbody2D != null){
				topVB = true;
			}
		}
		for (int i = 0; i < rightV.GetLength(0); i++) {
			if (!rightV[i].isTrigger){
				rightNon = true;
			}
			if (rightV[i].rigidbody2D != null){
				rightVB = true;
			}
		}
		for (int i = 0; i < leftV.GetLength(0); i++) {
			if (!leftV[i].isTrigger){
				leftNon = true;
			}
			if (leftV[i].rigidbody2D != null){
				leftVB = true;
			}
		}
		if (bottomVB && topNon) {
			return true;
		} 
		if (topVB && bottomNon) {
			return true;
		}
		if (leftVB && rightNon) {
			return true;
		}
		if (rightVB && leftNon) {
			return true;
		}
		return false;
	}

	public static Vector2 to2(Vector3 v) {
		return new Vector2 (v.x, v.y);
	}

	// Use this for initialization
	void Start () {
		rb = this.gameObject.rigidbody2D;
		distToGround = .55f;
		groundRadius = .35f;
		layermask = ~(1 << 8);
		v = new Vector2 ();
		// gravityStart sets the global Physics2D gravity to 30 pointing down (0), up (1), left (2)
		// or right (3). Any other value gives zero gravity, where both input axes steer.
		if (gravityStart == 0) {
			Physics2D.gravity = new Vector2(0, -30);
		} else if (gravityStart == 1) {
			Physics2D.gravity = new Vector2(0, 30);
		} else if (gravityStart == 2) {
			Physics2D.gravity = new Vector2(-30, 0);
		} else if (gravityStart == 3) {
			Physics2D.gravity = new Vector2(30, 0);
		} else {
			Physics2D.gravity = new Vector2 (0, 0);
		}
	}
	// Update is called once per frame
	void Update () {
		hor = Input.GetAxisRaw ("Horizontal");
		ver = Input.GetAxisRaw ("Vertical");
		jump = Input.GetButton ("Jump");
		if (Input.GetKeyDown ("r")) {
			Application.LoadLevel (Application.loadedLevel);
		}
		if (Input.GetKeyDown ("escape")) {
			Application.LoadLevel(1);
		}
		handlePlatform ();
	}
	void FixedUpdate () {
		if (isCrushed()) {
			Application.LoadLevel(Application.loadedLevel);
		}
		// The helpers edit this copy and it is written back once, so order matters: the fall cap
		// runs before the platform velocity is added.
		v = rb.velocity;
		movingPlatform = null;
		grounded = checkGrounded ();
		walled = checkWalls ();
		downGravityMovement ();
		limitFall ();
		handlePlatform ();
		rigidbody2D.velocity = v;
		
	}
	private enum Gravity{horizontal, vertical, dual};
	Gravity getGravity() {
		Vector2 gravity = Physics2D.gravity;
		if (gravity.y == 0 && gravity.x != 0) {
			return Gravity.horizontal;
		} else if (gravity.y != 0 && gravity.x == 0) {
			return Gravity.vertical;
		} 
		return Gravity.dual;
	}
	void handlePlatform() {
		if (movingPlatform != null && movingPlatform.rigidbody2D != null) {
			Vector2 platformV = movingPlatform.rigidbody2D.velocity;
			Vector2 g = Physics2D.gravity;
			// Carries only platform motion that points along gravity, pressing into the surface;
			// while jumping none of it is kept so jumping off is not blocked.
			if (g.x < 0) {
				platformV.x = Math.Min(0, platformV.x);
				if (jump) {
					platformV.x = Math.Max(0, platformV.x);
				}
			}
			if (g.x > 0) {
				platformV.x = Math.Max(0, platformV.x);
				if (jump) {
					platformV.x = Math.Min(0, platformV.x);
				}
			}
			if (g.y < 0) {
				platformV.y = Math.Min(0, platformV.y);
				if (jump) {
					platformV.y = Math.Max(0, platformV.y);
				}
			}
			if (g.y > 0) {
				platformV.y = Math.Max(0, platformV.y);
				if (jump) {
					platformV.y = Math.Min(0, platformV.y);
				}
			}
			// With gravity (0, -30), a platform moving at (2, -3) adds (2, -3), and one rising at
			// (2, 3) adds (2, 0). Holding jump drops the vertical part in both cases.
			v = new Vector2(v.x + platformV.x, v.y + platformV.y);
		}
	}
	void limitFall() {
		Vector2 g = Physics2D.gravity;
		// Speed is capped at maxSpeed only in the direction gravity pulls, so motion against
		// gravity, such as a jump, is not limited.
		if (g.x < 0 && v.x < -this.maxSpeed) {
			v.x = -this.maxSpeed;
		}
		if (g.x > 0 && v.x > this.maxSpeed) {
			v.x = this.maxSpeed;
		}
		if (g.y > 0 && v.y > this.maxSpeed) {
			v.y = this.maxSpeed;
		}
		if (g.y < 0 && v.y < -this.maxSpeed) {
			v.y = -this.maxSpeed;
		}
	}
	void downGravityMovement() {
		Gravity g = getGravity ();
		if (g == Gravity.vertical) {
			// Input sets the velocity across gravity outright, with no acceleration; the component
			// along gravity is kept from physics.
			v.Set (hor * maxMove, v.y);
		} else if (g == Gravity.horizontal) {
			v.Set (v.x, ver * maxMove);
		} else {
			v.Set (hor * maxMove, ver * maxMove);
		}
		if (jump && (grounded || walled)) {
			Vector2 gravity = Physics2D.gravity;
			// With gravity (0, -30) this is (0, 810). The force is re-applied every step that jump
			// is held while grounded or walled.
			Vector2 jumpForce = new Vector2 (-gravity.x * 27, -gravity.y * 27);
			// The velocity along the jump axis is zeroed first, so earlier fall speed does not eat
			// into the jump.
			if (!close (jumpForce.x, 0)) {
				v = new Vector2 (0, v.y);
			}
			if (!close (jumpForce.y, 0)) {
				v = new Vector2 (v.x, 0);
			}
			rb.AddForce (jumpForce, ForceMode2D.Force);
		}
	}
	public bool close(float x, float x2) {
		if (Math.Abs (x- x2) < .01f) {
			return true;
		}
		return false;
	}
	
	
}
