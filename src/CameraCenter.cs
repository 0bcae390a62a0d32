using UnityEngine;

public class CameraCenter : MonoBehaviour {
	GameObject camera;
	public Vector3 location;
	// Use this for initialization
	void Start () {
		camera = GameObject.FindGameObjectWithTag ("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter2D(Collider2D c){
		// Snaps the camera on any trigger entry, not only the player's.
		camera.transform.position = location;
	}

}
