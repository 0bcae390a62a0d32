using UnityEngine;

public class BadDoor : MonoBehaviour {
	Collider2D check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate() {
	}
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			// The player must stay in the trigger for a second callback before the restart, and
			// leaving resets that.
			if(check != null) {
				Application.LoadLevel(Application.loadedLevel);
			}
			check = other;
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		check = null;
	}
}
