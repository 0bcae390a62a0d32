using UnityEngine;

public class DeleteLogic : MonoBehaviour {
	public bool deleteWhenHigher;
	public int number;
	// Use this for initialization
	void Start () {
		int distance = PlayerPrefs.GetInt ("distance", 0);
		Debug.Log (distance);
		// Together the two branches remove the object whenever the count is not exactly number.
		if (deleteWhenHigher) {
			if(distance > number){
				Destroy (this.gameObject);
			} else if (distance < number){
				Destroy (this.gameObject);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
