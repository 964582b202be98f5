// Stand-in for Unity's Input: the mouse buttons and keys of the current frame, set through the
// engine's loop (Engine.Click, Engine.Press). A click holds its button for the frame of the click.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { Space, Escape }

	public static class Input {

		internal static bool[] down = new bool[3];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static bool GetMouseButtonDown (int button) {
			return down [button];
		}

		public static bool GetMouseButton (int button) {
			return down [button];
		}

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		// Unity's default axes: Fire1 is the left button, Fire2 the right one.
		public static float GetAxis (string axisName) {
			if (axisName == "Fire1")
				return down [0] ? 1 : 0;
			if (axisName == "Fire2")
				return down [1] ? 1 : 0;
			return 0;
		}
	}
}
