// Stand-in for Unity's UI module (UnityEngine.UI), which is not served here: only what the game's
// scripts and the start call. Nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Image : Component {
		private float fill = 1f;
		public Color color = new Color (1, 1, 1);
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0f, 1f); } }
	}

	public class Text : Component {
		public string text = "";
		public Color color = new Color (1, 1, 1);
	}

	public class Button : Component {
		public UnityEvent onClick = new UnityEvent ();
		public bool interactable = true;

		// A click from the host; a button that can't be clicked ignores it.
		public void click () { if (interactable) onClick.Invoke (); }
	}
}
