/*
 * Once a layer-8 collider overlaps a fixed rectangle, the object is set moving at a constant
 * velocity. When redDoor is set, it reloads the current scene if the player enters its trigger, or
 * if a layer-8 collider lies along its path for the next 0.02 seconds.
 */
using UnityEngine;

public class Apple : MonoBehaviour {
	public Vector2 cornerA;
	public Vector2 cornerB;
	public Vector2 movement;
	private Vector2 realCornerA;
	private Vector2 realCornerB;
	public bool redDoor;
	readonly float timeTillNextFrame = 0.02f;
	GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		Vector2 position = transform.position;
		// The corners are offsets from the start position and are fixed here, so the watched area
		// stays put after the object moves; while it is occupied, velocity is reset to movement
		// every frame.
		realCornerA = cornerA + position;
		realCornerB = cornerB + position;
	}
	
	// Update is called once per frame
	void Update () {
		if (Physics2D.OverlapArea (realCornerA, realCornerB, 256) != null) {
			rigidbody2D.velocity = movement;
		}
	}
	void FixedUpdate () {
		Vector2 step = rigidbody2D.velocity;
		step *= timeTillNextFrame;
		float dist = (float)System.Math.Sqrt (step.x * step.x + step.y * step.y);
		if (redDoor) {
			if (Physics2D.Raycast (transform.position, step, dist, 1 << 8)) {
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
	public void OnTriggerEnter2D(Collider2D c) {
		if (redDoor && c.gameObject.tag == "Player") {
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
