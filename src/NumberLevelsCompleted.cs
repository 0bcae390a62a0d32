using UnityEngine;
using UnityEngine.UI;

public class NumberLevelsCompleted : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Text t = this.gameObject.GetComponent<Text> ();
		// Shows the saved count of completed levels.
		t.text = PlayerPrefs.GetInt ("distance", 0).ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
