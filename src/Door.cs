/*
 * When the player enters, the current scene is marked done, "distance" grows by one only the first
 * time, and scene 1 loads.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			string level = Application.loadedLevel.ToString ();
			if (PlayerPrefs.GetInt(level, 0) == 0){
				PlayerPrefs.SetInt("distance", PlayerPrefs.GetInt("distance", 0) + 1);
			}
			PlayerPrefs.SetInt(level, 1);
			Application.LoadLevel(1);
		}
	}
}
