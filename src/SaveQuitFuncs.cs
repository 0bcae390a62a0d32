/*
 * Handlers for menu buttons and triggers: save the current scene to "currentLevel" and return to
 * scene 0, resume from it, quit, load a scene, or clear all progress.
 */
using UnityEngine;

public class SaveQuitFuncs : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void saveQuit() {
		PlayerPrefs.SetInt ("currentLevel", Application.loadedLevel);
		Application.LoadLevel (0);
	}
	public void loadGame() {
		int a = PlayerPrefs.GetInt ("currentLevel", 0);
		Application.LoadLevel (a);
	}
	public void quitGame() {
		Debug.Log ("Quit");
		Application.Quit ();
	}
	public void loadRoom(int a) {
		Application.LoadLevel (a);
	}
	public void resetPrefs() {
		PlayerPrefs.SetInt ("distance", 0);
		// This clears the per-scene done flag that Door sets, for every scene in the build.
		for (int i = 0; i < Application.levelCount; i++) {
			Debug.Log (i);
			PlayerPrefs.SetInt (i.ToString(), 0);
		}
		Application.LoadLevel (0);
	}
	public void OnTriggerEnter2D(Collider2D c){
		resetPrefs ();
	}
}
