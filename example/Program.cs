// The host's part of one short level, on the stand-in for the Unity engine: the player walks right
// into the door, which finishes the level and loads the level select.
using System;
using UnityEngine;

// Builds a scene's objects in code, as the level's scene would hold them.
public static class Level {
	public static GameObject box(float x, float y, float width, float height) {
		GameObject o = new GameObject ();
		o.transform.position = new Vector3 (x, y);
		o.AddComponent<Collider2D> ().size = new Vector2 (width, height);
		return o;
	}
	public static GameObject trigger(float x, float y, float width, float height) {
		GameObject o = box (x, y, width, height);
		o.GetComponent<Collider2D> ().isTrigger = true;
		return o;
	}
	// The player: a unit box tagged Player on layer 8, standing on y, with the controller's four points.
	public static CharacterController2D player(float x, float y, int gravityStart) {
		GameObject p = box (x, y + .5f, 1, 1);
		p.tag = "Player";
		p.layer = 8;
		p.AddComponent<Rigidbody2D> ();
		CharacterController2D c = p.AddComponent<CharacterController2D> ();
		c.gravityStart = gravityStart;
		c.maxMove = 5;
		c.maxSpeed = 10;
		c.bottom = point (p, 0, -.5f);
		c.top = point (p, 0, .5f);
		c.left = point (p, -.5f, 0);
		c.right = point (p, .5f, 0);
		return c;
	}
	static Transform point(GameObject p, float x, float y) {
		Transform t = new GameObject ().transform;
		t.position = p.transform.position + new Vector3 (x, y);
		t.SetParent (p.transform, true);
		return t;
	}
}

public static class Program {
	public static int Main() {
		Host.reset (2);
		Level.box (0, -.5f, 20, 1);
		// The stand-in has no collision response, so the level turns gravity off (gravityStart 4).
		Transform player = Level.player (0, 0, 4).transform;
		Level.trigger (5, .5f, 1, 2).AddComponent<Door> ();
		GameObject camera = new GameObject ();
		camera.tag = "MainCamera";
		camera.AddComponent<CameraFollowLogic> ();
		Input.axes ["Horizontal"] = 1;
		for (int frame = 1; Application.loadedLevel == 2 && frame <= 500; frame++) {
			if (frame % 10 == 0) {
				Console.WriteLine ("frame " + frame + ": player x " + player.position.x.ToString ("F2") + ", camera x " + camera.transform.position.x.ToString ("F2"));
			}
			Host.frame ();
		}
		Console.WriteLine ("loaded level " + Application.loadedLevel + ", distance " + PlayerPrefs.GetInt ("distance", 0));
		return Application.loadedLevel == 1 ? 0 : 1;
	}
}
