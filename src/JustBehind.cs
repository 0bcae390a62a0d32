/*
 * Moves an object along one axis chosen by location, stepping it by creep per second and using Min
 * or Max against the player's position offset by distance. A location of 3, or any other value,
 * leaves it still.
 */
using UnityEngine;
using System;

public class JustBehind : MonoBehaviour {
	public int location;
	public float distance;
	public float creep;
	GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (location == 0) {
			if (transform.position.y + distance > player.transform.position.y) {
				transform.position = new Vector3(transform.position.x, Math.Min(transform.position.y - creep *Time.deltaTime, player.transform.position.y + distance), transform.position.z);
			}
		}
		if (location == 1) {
			if (transform.position.x - distance < player.transform.position.x) {
				transform.position = new Vector3(Math.Min(transform.position.x - creep * Time.deltaTime, player.transform.position.x + distance), transform.position.y, transform.position.z);
			}
		}
		if (location == 2) {
			// x moves right by creep×Δt but jumps to player.x − distance if that is further right:
			// x 0, player 10 and distance 4 give 6.
			transform.position = new Vector3(Math.Max (transform.position.x + creep*Time.deltaTime, player.transform.position.x - distance), transform.position.y, transform.position.z);
		}
		if (location == 3) {
			
		}
	}
}
