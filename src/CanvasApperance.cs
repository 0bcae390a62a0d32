using UnityEngine;

public class CanvasApperance : MonoBehaviour {
	Canvas c;
	// Use this for initialization
	void Start () {
		  
		c = GetComponent<Canvas>();
		c.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("escape")) {
			// Scene index 0 is loaded on escape.
			Application.LoadLevel(0);
		}
	}
}
