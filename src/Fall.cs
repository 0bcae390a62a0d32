using UnityEngine;

public class Fall : MonoBehaviour {
	public float xMove;
	public float yMove;
	bool rdy;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate() {
		if (rdy) {
			rigidbody2D.velocity = new Vector2(xMove, yMove);
		}
	}
	/// <summary>
	/// Any first contact starts the constant velocity, and it is then set every physics step.
	/// </summary>
	void OnCollisionEnter2D() {
		rdy = true;
	}
}
