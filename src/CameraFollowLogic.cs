/*
 * Moves the camera by the player's change in position each frame rather than snapping to the
 * player, and treats each axis as locked, free or bounded. Start detaches the camera, places any
 * locked axis at its start value and clamps a bounded axis into [min, max]. Update then adds the
 * player's displacement on each unlocked axis and pins z at -100.
 */
using UnityEngine;
using System;

public class CameraFollowLogic : MonoBehaviour {
	public bool lockX;
	public bool lockY;
	public float lockXStart;
	public float lockYStart;
	public float minX;
	public float minY;
	public float maxX;
	public float maxY;
	GameObject p;
	Vector2 parentLast;
	Vector2 truePosition;
	static readonly float yDist = 3.5f;
	static readonly float xDist = 6f;
	// Use this for initialization
	void Start () {
		transform.parent = null;
		p = GameObject.FindGameObjectWithTag ("Player");
		parentLast = p.transform.position;
		if (lockX) {
			transform.position = new Vector3(lockXStart, transform.position.y, transform.position.z);
		}
		if (lockY) {
			transform.position = new Vector3(transform.position.x, lockYStart, transform.position.z);
		}
		// Bounds of zero on both ends mean the axis is unbounded; any nonzero bound turns the
		// clamp on.
		if (minX != 0 || maxX != 0) {
			if (!lockX) {
				transform.position = new Vector3(Math.Min (maxX, Math.Max (transform.position.x, minX)), transform.position.y, transform.position.z);
			}
		}
		if (minY != 0 || maxY != 0) {
			if (!lockY) {
				transform.position = new Vector3(transform.position.x, Math.Min (maxY, Math.Max (transform.position.y, minY)), transform.position.z);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 pPosition = p.transform.position;
		Vector2 change = pPosition - parentLast;
		if (!lockX &&  minX == 0 && maxX == 0) {
			transform.position = new Vector3(transform.position.x + change.x, transform.position.y, -100);
		} else if (!lockX) {
			// When the player is outside the open range, the camera stops following on this axis.
			// parentLast still updates, so following resumes from the player's new spot without a
			// jump.
			if (p.transform.position.x < maxX && p.transform.position.x > minX){
				transform.position = new Vector3(transform.position.x + change.x, transform.position.y, -100);
			}
		}
		if (!lockY &&  minY == 0 && maxY == 0) {
			transform.position = new Vector3(transform.position.x, transform.position.y + change.y, -100);
		} else if (!lockY) {
			if (p.transform.position.y < maxY && p.transform.position.y > minY){
				transform.position = new Vector3(transform.position.x, transform.position.y + change.y, -100);
			}
		}
		parentLast = pPosition;
	}
}
