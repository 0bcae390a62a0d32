/*
 * Checks each hazard and mover script by building it beside the player from Level, running
 * Host.frame and reading velocities or positions. The body helper gives a Rigidbody2D with no
 * collider, so the host reports no contact for it; tests that need a touch use Level.box or
 * Level.trigger.
 */
using System;
using UnityEngine;
using Xunit;

// Hazards and moving objects, in level 5 with gravity off (gravityStart 4).
public class HazardTests {
	public HazardTests() {
		Host.reset (5);
	}
	static Rigidbody2D body(float x, float y) {
		GameObject o = new GameObject ();
		o.transform.position = new Vector3 (x, y);
		return o.AddComponent<Rigidbody2D> ();
	}

	[Fact]
	public void badDoorRestartsOnTheSecondStepAndLeavingResetsIt() {
		Transform player = Level.player (0, 0, 4).transform;
		Level.trigger (0, .5f, 1, 1).AddComponent<BadDoor> ();
		Host.frame ();
		player.position = new Vector3 (5, .5f);
		Host.frame ();
		player.position = new Vector3 (0, .5f);
		// Frame 1 enters the door, frame 2 exits, frame 3 enters again without a restart, and
		// frame 4, the second in contact since the exit, restarts.
		Host.frame ();
		Assert.False (PlayerTests.restarted ());
		Host.frame ();
		Assert.True (PlayerTests.restarted ());
	}

	[Fact]
	public void badDoorIgnoresWhatIsNotThePlayer() {
		Level.player (5, 0, 4);
		Level.trigger (0, .5f, 1, 1).AddComponent<BadDoor> ();
		Level.box (0, .5f, 1, 1).AddComponent<Rigidbody2D> ();
		Host.run (3);
		Assert.False (PlayerTests.restarted ());
	}

	[Theory]
	[InlineData (0, -3)]
	[InlineData (5, 0)]
	public void theAppleMovesWhileThePlayerIsInItsZone(float playerX, float endY) {
		Level.player (playerX, 0, 4);
		Rigidbody2D apple = body (0, 5);
		Apple a = apple.gameObject.AddComponent<Apple> ();
		// The corners reach the player only as offsets from the apple at (0, 5), a world box from
		// (-1, -1) to (1, 1): a player at x 0 is inside and the apple gets movement's -3, at x 5
		// it is outside and stays at 0.
		a.cornerA = new Vector2 (-1, -6);
		a.cornerB = new Vector2 (1, -4);
		a.movement = new Vector2 (0, -3);
		Host.frame ();
		Assert.Equal (endY, apple.velocity.y);
	}

	[Theory]
	[InlineData (false, 1.4f, 0, true, false)]
	[InlineData (true, 1.4f, 0, true, true)]
	[InlineData (true, 1.8f, -50, false, true)]
	public void aRedAppleRestartsByTouchOrByItsRay(bool redDoor, float y, float speed, bool collider, bool restart) {
		Level.player (0, 0, 4);
		// Only the collider rows can touch the player's top at y 1; the third row's apple has no
		// collider and falls at -50, one unit per step, so its restart comes without a contact.
		Rigidbody2D apple = collider ? Level.trigger (0, y, 1, 1).AddComponent<Rigidbody2D> () : body (0, y);
		apple.velocity = new Vector2 (0, speed);
		apple.gameObject.AddComponent<Apple> ().redDoor = redDoor;
		Host.frame ();
		Assert.Equal (restart, PlayerTests.restarted ());
	}

	[Fact]
	public void theCrusherWaitsCrushesComesBackAndWaits() {
		Transform player = Level.player (5, 0, 4).transform;
		Rigidbody2D crusher = body (0, 5);
		Crusher c = crusher.gameObject.AddComponent<Crusher> ();
		c.corner1 = new Vector2 (1, 1);
		c.corner2 = new Vector2 (-1, -1);
		c.speed = 9;
		c.endPosition = new Vector2 (0, 1);
		Host.run (5);
		Assert.Equal (5, crusher.transform.position.y);
		player.position = new Vector3 (0, .5f);
		Host.frame ();
		player.position = new Vector3 (5, .5f);
		float lowest = 5;
		for (int i = 0; i < 60; i++) {
			Host.frame ();
			lowest = Math.Min (lowest, crusher.transform.position.y);
		}
		// At speed 9 one .02 step covers .18, so the lowest point may pass endPosition's y 1 by up
		// to a step, hence the bound .8.
		Assert.InRange (lowest, .8f, 1);
		Assert.Equal (5, crusher.transform.position.y, 3);
		Assert.Equal (0, crusher.velocity.y);
	}

	[Fact]
	public void theChaserWaitsThenPullsTowardThePlayerAtCappedSpeed() {
		Level.player (0, 0, 4);
		Rigidbody2D chaser = body (10, .5f);
		chaser.gameObject.AddComponent<ChasePlayer> ().delay = .1f;
		Host.run (4);
		// A delay of .1 is five frames of .02, so four frames leave no velocity.
		Assert.Equal (0, chaser.velocity.x);
		Host.run (60);
		Assert.InRange (chaser.velocity.x, -10.37f, -10);
		Assert.Equal (0, chaser.velocity.y, 3);
	}

	[Fact]
	public void fallMovesAfterItsFirstCollision() {
		Transform player = Level.player (5, 0, 4).transform;
		Fall f = Level.box (0, 5, 1, 1).AddComponent<Fall> ();
		f.xMove = 1;
		f.yMove = -2;
		Rigidbody2D body = f.gameObject.AddComponent<Rigidbody2D> ();
		Host.run (3);
		Assert.Equal (0, body.velocity.y);
		// The player's box, y 3.7 to 4.7, now overlaps the Fall box, 4.5 to 5.5, and neither is a
		// trigger, so the next frame sends OnCollisionEnter2D.
		player.position = new Vector3 (0, 4.2f);
		Host.run (2);
		Assert.Equal (1, body.velocity.x);
		Assert.Equal (-2, body.velocity.y);
	}

	[Fact]
	public void rotateTurnsClockwiseAsSeenFromTheCamera() {
		Rotate r = new GameObject ().AddComponent<Rotate> ();
		r.rotationSpeed = 90;
		Host.run (50);
		// 50 frames of .02 are one second at 90 degrees a second: a quarter turn, expected
		// negative about z.
		Assert.Equal (-90, r.transform.eulerAngles.z, 3);
	}

	[Theory]
	[InlineData (0, 0, 10, 0, 2.5f)]
	[InlineData (1, 20, .5f, 20, .5f)]
	[InlineData (1, 2, .5f, .98f, .5f)]
	[InlineData (2, -10, .5f, -2, .5f)]
	public void justBehindCreepsAndKeepsItsDistance(int location, float x, float y, float endX, float endY) {
		Level.player (0, 0, 4);
		JustBehind j = new GameObject ().AddComponent<JustBehind> ();
		j.transform.position = new Vector3 (x, y);
		j.location = location;
		j.distance = 3;
		j.creep = 1;
		Host.run (51);
		// Creep 1 over 51 frames of .02, 1.02 seconds, takes the third row from x 2 to .98.
		Assert.Equal (endX, j.transform.position.x, 3);
		Assert.Equal (endY, j.transform.position.y, 3);
	}
}
