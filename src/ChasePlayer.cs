/*
 * Waits delay seconds of physics time, then pulls the body toward the player each physics step
 * with a force of 18. Before adding the force, each velocity component is clamped to ±10.
 */
using UnityEngine;
using System;
using System.Linq.Expressions;

public class ChasePlayer : MonoBehaviour {
	GameObject player;
	public float delay;
	bool start;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate() {
		if (player != null && start) {
			Vector2 diff = player.transform.position - transform.position;
			diff.Normalize ();
			diff *= 18;
			rigidbody2D.velocity = capMove (rigidbody2D.velocity, 10, 10);
			rigidbody2D.AddForce (diff);
		} else if (!start) {
			delay -= Time.fixedDeltaTime;
			if (delay <= 0) {
				start = true;
			}
		}
	}
	Vector2 capMove(Vector2 move, float xCap, float yCap) {
		return new Vector2(Math.Min (xCap, Math.Max (-xCap, move.x)), Math.Min (yCap, Math.Max (-yCap, move.y)));
	}
}
