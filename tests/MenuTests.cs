/*
 * Checks the level select and menu scripts against progress in PlayerPrefs, where distance counts
 * the finished levels and a level's number as a key holds 1 once it is finished. Each test writes
 * the prefs first, sends Start with one Host.frame, then reads labels, colours, the scene or the
 * loaded level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menus and the saved progress, from level 5.
public class MenuTests {
	public MenuTests() {
		Host.reset (5);
	}
	// A level select button for levelNumber, locked below 3 finished levels, with its label's prefab.
	static Button button(int levelNumber) {
		GameObject prefab = new GameObject ();
		prefab.AddComponent<Text> ();
		GameObject o = new GameObject ();
		o.AddComponent<Image> ();
		ButtonScript b = o.AddComponent<ButtonScript> ();
		b.prefab = prefab;
		b.levelNumber = levelNumber;
		b.bossDoor = 3;
		Button button = o.AddComponent<Button> ();
		// Start runs before the click; the label copied from the prefab becomes the button's first
		// child.
		Host.frame ();
		button.onClick.Invoke ();
		return button;
	}

	[Fact]
	public void aLockedButtonShowsTheLevelsStillNeededAndDoesNotLoad() {
		PlayerPrefs.SetInt ("distance", 1);
		Button b = button (4);
		// Three finished levels are needed and one is done, so the label shows 2.
		Assert.Equal ("2", b.transform.GetChild (0).GetComponent<Text> ().text);
		Assert.Equal (Color.black, b.image.color);
		Assert.Equal (5, Application.loadedLevel);
	}

	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	public void anUnlockedButtonLoadsItsLevelAndIsBlueOnceFinished(int finished) {
		PlayerPrefs.SetInt ("distance", 3);
		PlayerPrefs.SetInt ("4", finished);
		Button b = button (4);
		Assert.Equal ("4", b.transform.GetChild (0).GetComponent<Text> ().text);
		// Once unlocked the label is the level number, and the image is blue only when key 4 holds
		// 1.
		Assert.Equal (finished == 1, b.image.color.Equals (Color.blue));
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void levelMinusOneDoesNothing() {
		button (-1);
		// Only the prefab and the button object remain, so level -1 makes no label copy.
		Assert.Equal (2, Host.scene.Count);
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void aMenuDoorGoesWhileLockedShowsItsSpriteOnceFinishedAndLoadsItsLevel() {
		PlayerPrefs.SetInt ("distance", 1);
		PlayerPrefs.SetInt ("3", 1);
		MenuDoor locked = new GameObject ().AddComponent<MenuDoor> ();
		locked.levelLock = 2;
		MenuDoor door = Level.trigger (0, 0, 1, 1).AddComponent<MenuDoor> ();
		door.gameObject.AddComponent<SpriteRenderer> ();
		door.levelLock = 1;
		door.levelNumber = 3;
		door.sp = new Sprite ();
		Host.frame ();
		// levelLock 2 is above distance 1, so that door is gone after the first frame; the other,
		// at lock 1 with key 3 at 1, shows its sprite.
		Assert.DoesNotContain (locked.gameObject, Host.scene);
		Assert.Same (door.sp, door.GetComponent<SpriteRenderer> ().sprite);
		Level.box (0, 0, 1, 1).AddComponent<Rigidbody2D> ();
		Host.frame ();
		Assert.Equal (3, Application.loadedLevel);
	}

	[Theory]
	[InlineData (true, 2, true)]
	[InlineData (true, 3, false)]
	[InlineData (true, 1, false)]
	[InlineData (false, 3, true)]
	public void deleteLogicKeepsTheObjectOnlyAtItsNumber(bool deleteWhenHigher, int distance, bool kept) {
		// With number 2 and deleteWhenHigher true the object stays only at distance 2; with it
		// false it stays at 3.
		PlayerPrefs.SetInt ("distance", distance);
		DeleteLogic d = new GameObject ().AddComponent<DeleteLogic> ();
		d.deleteWhenHigher = deleteWhenHigher;
		d.number = 2;
		Host.frame ();
		Assert.Equal (kept, Host.scene.Contains (d.gameObject));
	}

	[Fact]
	public void theCountShowsTheFinishedLevels() {
		PlayerPrefs.SetInt ("distance", 7);
		GameObject o = new GameObject ();
		Text t = o.AddComponent<Text> ();
		o.AddComponent<NumberLevelsCompleted> ();
		Host.frame ();
		Assert.Equal ("7", t.text);
	}

	[Fact]
	public void saveQuitThenLoadGameReturnsToTheLevel() {
		SaveQuitFuncs s = new GameObject ().AddComponent<SaveQuitFuncs> ();
		Host.frame ();
		s.saveQuit ();
		Assert.Equal (0, Application.loadedLevel);
		// Loading level 0 empties the scene, but these are direct calls, not messages, so they
		// still run.
		s.loadGame ();
		Assert.Equal (5, Application.loadedLevel);
		s.loadRoom (3);
		Assert.Equal (3, Application.loadedLevel);
		s.quitGame ();
		Assert.True (Application.quit);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void resetPrefsClearsTheProgressAlsoOnATriggerEntry(bool entry) {
		Application.levelCount = 3;
		PlayerPrefs.SetInt ("distance", 2);
		PlayerPrefs.SetInt ("2", 1);
		PlayerPrefs.SetInt ("3", 1);
		SaveQuitFuncs s = Level.trigger (0, 0, 1, 1).AddComponent<SaveQuitFuncs> ();
		if (entry) {
			Level.box (0, 0, 1, 1).AddComponent<Rigidbody2D> ();
			Host.frame ();
		} else {
			s.resetPrefs ();
		}
		// Each default differs from the expected value, so distance and key 2 are written as 0
		// rather than removed, while key 3, at levelCount 3, is kept.
		Assert.Equal (0, PlayerPrefs.GetInt ("distance", 2));
		Assert.Equal (0, PlayerPrefs.GetInt ("2", 1));
		Assert.Equal (1, PlayerPrefs.GetInt ("3", 0));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void theCanvasIsHiddenAndEscapeGoesToTheMainMenu() {
		GameObject o = new GameObject ();
		Canvas c = o.AddComponent<Canvas> ();
		o.AddComponent<CanvasApperance> ();
		Host.frame ();
		Assert.False (c.enabled);
		// Keys down are cleared at the end of each frame, so escape is added between frames.
		Input.keysDown.Add ("escape");
		Host.frame ();
		Assert.Equal (0, Application.loadedLevel);
	}
}
