/*
 * Runs a state machine from Update: wait watches a fixed world-space rectangle for a layer-8
 * collider, crush drives the body toward endPosition, and back returns it to its start, then stops
 * it and waits again. Each axis of the velocity is dropped once that axis has reached or passed
 * its goal.
 */
using UnityEngine;

public class Crusher : MonoBehaviour {
	public Vector2 corner1;
	public Vector2 corner2;
	public float speed;
	public Vector2 endPosition;
	Vector2 startPosition;
	State state;
	private enum State {
		wait,
		crush,
		back
	}
	
	// Use this for initialization
	void Start () {
		startPosition = new Vector2 (transform.position.x, transform.position.y);
	}
	
	// Update is called once per frame
	void Update () {
		if (state == State.wait) {
			if (checkCollision()) {
				state = State.crush;
			}
		} else if (state == State.crush) {
			Debug.Log (state);
			bool a = moveTo (endPosition, startPosition);
			Debug.Log (state);
			if (a == true) {
				state = State.back;
			}
		} else if (state == State.back) {
			if (moveTo (startPosition, endPosition)) {
				state = State.wait;
				rigidbody2D.velocity = new Vector2 ();
			}
		}
	}
	bool checkCollision() {
		// The corners are world coordinates and do not move with the object.
		if (Physics2D.OverlapArea(corner1, corner2, 256) != null) {
			return true;
		}
		return false;
	}
	public bool moveTo(Vector2 to, Vector2 last){
		Debug.Log (to.x);
		Vector2 direction = new Vector2 (-transform.position.x + to.x, -transform.position.y + to.y);
		Debug.Log (direction);
		direction.Normalize ();
		bool passX = passGoalX (last, to, transform.position);
		bool passY = passGoalY (last, to, transform.position);
		if (passX == true) {
			direction.x = 0;
		}
		if (passY == true) {
			direction.y = 0;
		}
		direction.Set(direction.x * speed, direction.y * speed);
		rigidbody2D.velocity = direction;
		Debug.Log (direction);
		if (passX == true && passY == true) {
			moveTo(last, to);
			return true;
		}
		return false;
	}
	/// <summary>
	/// An axis counts as passed once the position is no longer on the starting side of the goal.
	/// For example, with last 0 and goal 5, an x of 4 is not passed but 5 or 6 is; equal start and
	/// goal count as passed at once.
	/// </summary>
	static bool passGoalX(Vector2 last, Vector2 goal, Vector2 location) {
		if (last.x < goal.x && location.x < goal.x) {
			return false;
		} else if (last.x > goal.x && location.x > goal.x) {
			return false;
		}
		return true;
	}
	static bool passGoalY(Vector2 last, Vector2 goal, Vector2 location) {
		if (last.y < goal.y && location.y < goal.y) {
			return false;
		} else if (last.y > goal.y && location.y > goal.y) {
			return false;
		}
		return true;
	}
}
