using UnityEngine;

public class CircleMovement : MonoBehaviour {
	public float turn;
	public Vector2 center;
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Empty; the public fields are not read anywhere in this class.
	/// </summary>
	void FixedUpdate(){
	}
}
