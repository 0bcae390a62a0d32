/*
 * Sets a camera tagged MainCamera at (10, 7, -10) in a fresh level 5, then checks how
 * CameraFollowLogic, CameraCenter and Parallax move it, or move with it, across Host.frame calls;
 * the first frame of each test sends Start.
 */
using UnityEngine;
using Xunit;

// The camera, tagged MainCamera, and what follows it.
public class CameraTests {
	GameObject camera;
	public CameraTests() {
		Host.reset (5);
		camera = new GameObject ();
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (10, 7, -10);
	}

	[Fact]
	public void theCameraFollowsThePlayersMotion() {
		Transform player = Level.player (0, 0, 4).transform;
		camera.AddComponent<CameraFollowLogic> ();
		Host.frame ();
		player.position = new Vector3 (1, 4);
		Host.frame ();
		// The player starts at (0, .5) and moves by (1, 3.5), so the camera goes from (10, 7) to
		// (11, 10.5), with z expected at -100.
		Assert.Equal (11, camera.transform.position.x, 3);
		Assert.Equal (10.5f, camera.transform.position.y, 3);
		Assert.Equal (-100, camera.transform.position.z);
	}

	[Fact]
	public void aLockedAxisStaysAndABoundedOneFollowsOnlyInsideTheBounds() {
		Transform player = Level.player (0, 0, 4).transform;
		CameraFollowLogic f = camera.AddComponent<CameraFollowLogic> ();
		f.lockY = true;
		f.lockYStart = 2;
		f.minX = -1;
		f.maxX = 2;
		Host.frame ();
		Assert.Equal (2, camera.transform.position.x);
		player.position = new Vector3 (1, 4);
		Host.frame ();
		// The bounds are on the player's x: at 1, inside -1 to 2, the camera follows by 1 from 2
		// to 3; at 5, outside, it stays at 3.
		Assert.Equal (3, camera.transform.position.x, 3);
		player.position = new Vector3 (5, 4);
		Host.frame ();
		Assert.Equal (3, camera.transform.position.x, 3);
		Assert.Equal (2, camera.transform.position.y);
	}

	[Fact]
	public void anyTriggerEntrySnapsTheCamera() {
		Level.trigger (0, 5, 1, 1).AddComponent<CameraCenter> ().location = new Vector3 (3, 4, -10);
		// A plain body with gravity off stays at the origin until moved into the trigger, so the
		// snap needs no player.
		Rigidbody2D body = Level.box (0, 0, 1, 1).AddComponent<Rigidbody2D> ();
		body.gravityScale = 0;
		Host.frame ();
		Assert.Equal (10, camera.transform.position.x);
		body.transform.position = new Vector3 (0, 5);
		Host.frame ();
		Assert.Equal (3, camera.transform.position.x);
		Assert.Equal (4, camera.transform.position.y);
	}

	[Fact]
	public void theBackgroundMovesEightyPercentOfTheCamera() {
		Transform background = new GameObject ().AddComponent<Parallax> ().transform;
		Host.frame ();
		camera.transform.position = new Vector3 (20, 12, -10);
		Host.frame ();
		// The camera moved by (10, 5) and the background, from the origin, by 80% of that.
		Assert.Equal (8, background.position.x, 3);
		Assert.Equal (4, background.position.y, 3);
		Assert.Equal (2, background.position.z);
	}
}
