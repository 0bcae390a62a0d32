/*
 * Moves the object by 80% of the camera's movement each frame, so it drifts behind the view, and
 * pins z at 2.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {
	GameObject mainCamera;
	Vector2 cameraLast;
	// Use this for initialization
	void Start () {
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		cameraLast = mainCamera.transform.position;
		Debug.Log (mainCamera);
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 cameraPosition = mainCamera.transform.position;
		Vector2 change = cameraPosition - cameraLast;
		// For example, a camera step of (1, 0) moves the object by (0.8, 0).
		Vector2 move = new Vector2 (change.x * .8f, change.y * .8f);
		transform.position = new Vector3 (transform.position.x + move.x, transform.position.y + move.y, 2);
		cameraLast = cameraPosition;
	}

}
