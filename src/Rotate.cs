using UnityEngine;

public class Rotate : MonoBehaviour {
	public float rotationSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Vector3.back turns clockwise when seen from the default camera.
		transform.Rotate (Vector3.back * rotationSpeed * Time.deltaTime);
	}
}
