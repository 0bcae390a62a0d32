/*
 * Sets up a level-select button from saved progress. If the saved "distance" is below bossDoor,
 * the button is blacked out with no click handler and shows how many more are needed; otherwise it
 * shows its level number, loads that scene on click, and turns blue if that level is saved as
 * done.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour {
	public GameObject prefab;
	GameObject canvas;
	public int levelNumber;
	public int bossDoor;
	Button b;
	int homeref = 5;
	// Use this for initialization
	void Start () {
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
		// A levelNumber of -1 gives the button no label and no handler.
		if (levelNumber == -1) {
			return;
		}
		int distance = PlayerPrefs.GetInt ("distance", 0);
		b = this.gameObject.GetComponent<Button> ();
		if (distance < bossDoor) {
			// For example, a bossDoor of 5 with a distance of 3 shows "2".
			int finalDistance = bossDoor - distance;
			GameObject l = (GameObject) Instantiate(prefab);
			l.transform.SetParent(transform, false);
			l.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - .1f);
			Text t = l.GetComponent<Text>();
			t.text = finalDistance.ToString();
			b.image.color = Color.black;
		} else if (b != null){
			b.onClick.AddListener(() => loadRoom(levelNumber));
			GameObject l = (GameObject) Instantiate(prefab);
			l.transform.SetParent(transform, false);
			l.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - .1f);
			Text t = l.GetComponent<Text>();
			t.text = levelNumber.ToString();
			t.color = Color.black;
			if (PlayerPrefs.GetInt (levelNumber.ToString (), 0) == 1) {
				b.image.color = Color.blue;
			} 
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void loadRoom(int a) {
		Application.LoadLevel (a);
	}
}
