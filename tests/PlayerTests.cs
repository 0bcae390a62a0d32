/*
 * Builds the player with Level.player and checks the controller over one or two Host.frame calls
 * by the body's velocity after the physics step. One step adds gravity times .02, so readings such
 * as -10.6 or 49.4 are the speed before the step plus -.6 from gravity 30.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The player's controller and the door, in level 5.
// The controller reads input in Update, after the physics step of its frame, so a test feeds the
// input one frame ahead of the step that it reads.
public class PlayerTests {
	public PlayerTests() {
		Host.reset (5);
	}
	// The scene was unloaded and the same level loaded again.
	public static bool restarted() {
		// Host.reset starts at level 5 and the stub's LoadLevel empties the scene, so an empty
		// scene still at level 5 follows only a reload of it.
		return Application.loadedLevel == 5 && Host.scene.Count == 0;
	}

	[Theory]
	[InlineData (0, 0, -30)]
	[InlineData (1, 0, 30)]
	[InlineData (2, -30, 0)]
	[InlineData (3, 30, 0)]
	[InlineData (4, 0, 0)]
	public void gravityStartPullsEveryBody(int gravityStart, float x, float y) {
		Level.player (0, 0, gravityStart);
		Rigidbody2D body = Level.box (10, 10, 1, 1).AddComponent<Rigidbody2D> ();
		Host.frame ();
		// Start sets gravity before the frame's step: gravityStart 0 pulls down at 30, 1 up, 2
		// left, 3 right, 4 not at all.
		Assert.Equal (x * .02f, body.velocity.x, 4);
		Assert.Equal (y * .02f, body.velocity.y, 4);
	}

	[Theory]
	[InlineData (0, 5, -.6f)]
	[InlineData (2, -.6f, 5)]
	[InlineData (4, 5, 5)]
	public void theAxesMoveThePlayerAcrossGravity(int gravityStart, float x, float y) {
		Rigidbody2D body = Level.player (0, 0, gravityStart).rigidbody2D;
		Input.axes ["Horizontal"] = 1;
		Input.axes ["Vertical"] = 1;
		Host.frame ();
		body.velocity = new Vector2 ();
		Host.frame ();
		// The axis across gravity sets maxMove 5, while along gravity only the step's -.6 shows;
		// with gravity off both read 5.
		Assert.Equal (x, body.velocity.x, 3);
		Assert.Equal (y, body.velocity.y, 3);
	}

	[Theory]
	[InlineData (0, -.5f, 10, 1, 15.6f)]
	[InlineData (1, .5f, 1, 2, 15.6f)]
	[InlineData (20, 20, 1, 1, -5.6f)]
	public void jumpPushesOffTheGroundOrAWallButNotTheAir(float x, float y, float width, float height, float endY) {
		Level.box (x, y, width, height);
		Rigidbody2D body = Level.player (0, 0, 0).rigidbody2D;
		Input.buttons.Add ("Jump");
		Host.frame ();
		body.velocity = new Vector2 (0, -5);
		Host.frame ();
		// The ground box touches the player's bottom at y 0 and the wall box its right at x .5; in
		// the air -5 only gains -.6.
		Assert.Equal (endY, body.velocity.y, 3);
	}

	[Fact]
	public void fallingIsCappedAtMaxSpeedAndRisingIsNot() {
		Rigidbody2D body = Level.player (0, 0, 0).rigidbody2D;
		body.velocity = new Vector2 (0, -50);
		Host.frame ();
		// -50 is cut to maxSpeed 10 before the step; rising 50 is not cut.
		Assert.Equal (-10.6f, body.velocity.y, 3);
		body.velocity = new Vector2 (0, 50);
		Host.frame ();
		Assert.Equal (49.4f, body.velocity.y, 3);
	}

	[Theory]
	[InlineData (-2, false, -2.6f)]
	[InlineData (2, false, -.6f)]
	[InlineData (-2, true, 15.6f)]
	public void aMovingPlatformCarriesThePlayer(float platformY, bool jump, float endY) {
		Rigidbody2D platform = Level.box (0, -.5f, 4, 1).AddComponent<Rigidbody2D> ();
		platform.gravityScale = 0;
		Rigidbody2D body = Level.player (0, 0, 0).rigidbody2D;
		if (jump) {
			Input.buttons.Add ("Jump");
		}
		Host.frame ();
		platform.velocity = new Vector2 (3, platformY);
		body.velocity = new Vector2 ();
		Host.frame ();
		Assert.Equal (3, body.velocity.x, 3);
		// The platform's x speed 3 is carried, and a sinking platform's -2 adds to the step's -.6;
		// a rising one's 2 is not carried.
		Assert.Equal (endY, body.velocity.y, 3);
	}

	[Fact]
	public void aBodyAgainstTheFloorCrushesThePlayer() {
		Level.box (0, -.5f, 10, 1);
		Level.player (0, 0, 4);
		Host.frame ();
		Assert.False (restarted ());
		// The new body's bottom at y 1 meets the player's top, and touching edges count as
		// overlap, so the player is pinned against the floor.
		Level.box (0, 1.5f, 1, 1).AddComponent<Rigidbody2D> ();
		Host.frame ();
		Assert.True (restarted ());
	}

	[Theory]
	[InlineData ("r", 5)]
	[InlineData ("escape", 1)]
	public void keysRestartOrLeaveTheLevel(string key, int level) {
		Level.player (0, 0, 4);
		Host.frame ();
		Input.keysDown.Add (key);
		Host.frame ();
		Assert.Equal (level, Application.loadedLevel);
		Assert.Empty (Host.scene);
	}

	[Fact]
	public void theDoorFinishesTheLevelAndCountsItOnce() {
		for (int i = 0; i < 2; i++) {
			// Prefs survive the reload, so the second pass finds the level counted and distance
			// stays 1.
			Application.LoadLevel (5);
			Level.player (0, 0, 4);
			Level.trigger (0, .5f, 1, 1).AddComponent<Door> ();
			Host.frame ();
			Assert.Equal (1, Application.loadedLevel);
			Assert.Equal (1, PlayerPrefs.GetInt ("distance", 0));
			Assert.Equal (1, PlayerPrefs.GetInt ("5", 0));
		}
	}
}
