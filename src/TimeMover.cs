using UnityEngine;
public class TimeMover : MonoBehaviour {
	public float speed;
	public Vector2[] positions;
	// Use this for initialization
	void Start () {
		// The array is local and is dropped when Start returns.
		Vector2[] final = new Vector2[positions.GetLength (0) + 1];
		for (int i = 0; i < positions.GetLength (0); i++) {
			final [i] = positions [i];
		}
		final [final.GetLength (0) - 1] = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
