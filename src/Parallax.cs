using UnityEngine;

public class Parallax : MonoBehaviour {
	GameObject p;
	Vector2 parentLast;
	// Use this for initialization
	void Start () {
		p = GameObject.FindGameObjectWithTag ("MainCamera");
		parentLast = p.transform.position;
		Debug.Log (p);
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 pPosition = p.transform.position;
		Vector2 change = pPosition - parentLast;
		// Background moves 80% of the camera's motion, so it seems farther away.
		Vector2 move = new Vector3 (change.x * (float).8, change.y * (float).8);
		transform.position = new Vector3 (transform.position.x + move.x, transform.position.y + move.y, (float)2);
		parentLast = pPosition;
	}

}
