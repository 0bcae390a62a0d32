/*
 * Destroys itself every frame that the saved "distance" is below levelLock, shows sprite sp once
 * its level is saved as done, and loads that level on any trigger entry.
 */
using UnityEngine;

public class MenuDoor : MonoBehaviour {
	public Sprite sp;
	public int levelLock;
	public int levelNumber;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int distance = PlayerPrefs.GetInt ("distance", 0);
		if (distance < levelLock) {
			Destroy (this.gameObject);
		}
		if (PlayerPrefs.GetInt (levelNumber.ToString (), 0) == 1) {
			SpriteRenderer a = this.gameObject.GetComponent<SpriteRenderer>();
			a.sprite = sp;
		}
	}
	public void OnTriggerEnter2D(Collider2D c){
		Application.LoadLevel (levelNumber);
	}
}
