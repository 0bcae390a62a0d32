// Stand-in for the Unity engine: the UI components and the click event that the scripts use.
using System;

namespace UnityEngine.Events {
	public class UnityEvent {
		Action listeners;
		public void AddListener(Action call) {
			listeners += call;
		}
		// A click.
		public void Invoke() {
			if (listeners != null) {
				listeners ();
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
		public Events.UnityEvent onClick = new Events.UnityEvent ();
		public Image image { get { return GetComponent<Image> (); } }
	}

	public class Image : Component {
		public Color color;
	}

	public class Text : Component {
		public string text;
		public Color color;
	}
}
