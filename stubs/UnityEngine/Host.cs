// Stand-in for the Unity engine: the host's loop that runs frames and sends messages, and the
// application, saved preferences, input, time and log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static List<GameObject> scene = new List<GameObject> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();

		// A new game in scene level: no objects, saved preferences, input or contacts.
		public static void reset(int level) {
			Application.LoadLevel (level);
			Application.levelCount = 0;
			Application.quit = false;
			PlayerPrefs.prefs.Clear ();
			Input.axes.Clear ();
			Input.buttons.Clear ();
			Input.keysDown.Clear ();
			Physics2D.gravity = new Vector2 (0, -9.81f);
			started.Clear ();
			contacts.Clear ();
		}
		internal static List<T> all<T>() where T : Component {
			return scene.SelectMany (g => g.components).OfType<T> ().ToList ();
		}
		public static void run(int frames) {
			for (int i = 0; i < frames; i++) {
				frame ();
			}
		}
		// One frame: Start where not yet sent, FixedUpdate, one physics step, Update.
		public static void frame() {
			List<MonoBehaviour> behaviours = all<MonoBehaviour> ();
			foreach (MonoBehaviour b in behaviours) {
				if (started.Add (b)) {
					send (b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				send (b, "FixedUpdate", null);
			}
			step ();
			foreach (MonoBehaviour b in behaviours) {
				send (b, "Update", null);
			}
			Input.keysDown.Clear ();
		}
		static void step() {
			foreach (Rigidbody2D r in all<Rigidbody2D> ()) {
				r.velocity += (r.force + Physics2D.gravity * r.gravityScale) * Time.fixedDeltaTime;
				r.force = new Vector2 ();
				r.transform.position += (Vector3)(r.velocity * Time.fixedDeltaTime);
			}
			List<Collider2D> colliders = all<Collider2D> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i];
					Collider2D b = colliders [j];
					if (a.gameObject == b.gameObject || a.rigidbody2D == null && b.rigidbody2D == null) {
						continue;
					}
					bool trigger = a.isTrigger || b.isTrigger;
					bool touching = a.overlaps (b);
					if (touching && contacts.Add ((a, b))) {
						pair (a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
					}
					if (touching && trigger) {
						pair (a, b, "OnTriggerStay2D");
					}
					if (!touching && contacts.Remove ((a, b)) && trigger) {
						pair (a, b, "OnTriggerExit2D");
					}
				}
			}
		}
		static void pair(Collider2D a, Collider2D b, string message) {
			foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
				send (m, message, b);
			}
			foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
				send (m, message, a);
			}
		}
		// Sent by name, to private methods too, with or without the parameter; an object out of
		// the scene gets nothing.
		static void send(MonoBehaviour b, string message, object arg) {
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && scene.Contains (b.gameObject)) {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new object[] { arg });
			}
		}
	}

	public static class Application {
		public static int loadedLevel;
		// Set by whoever sets up the game.
		public static int levelCount;
		public static bool quit;
		// A scene change: the objects of the scene are unloaded.
		public static void LoadLevel(int index) {
			loadedLevel = index;
			Host.scene.Clear ();
		}
		public static void Quit() {
			quit = true;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> prefs = new Dictionary<string, int> ();
		public static int GetInt(string key, int defaultValue) {
			int value;
			return prefs.TryGetValue (key, out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) {
			prefs [key] = value;
		}
	}

	// Fed by the host: axes and held buttons by name, and the keys pressed in this frame.
	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static HashSet<string> buttons = new HashSet<string> ();
		public static HashSet<string> keysDown = new HashSet<string> ();
		public static float GetAxisRaw(string axisName) {
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}
		public static bool GetButton(string buttonName) {
			return buttons.Contains (buttonName);
		}
		public static bool GetKeyDown(string name) {
			return keysDown.Contains (name);
		}
	}

	public static class Time {
		public static float deltaTime = .02f;
		public static float fixedDeltaTime = .02f;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine (message);
		}
	}
}
