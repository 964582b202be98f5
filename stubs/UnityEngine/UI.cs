// Stand-in for Unity's UI: Text, Image, Button and Slider.
using System;

namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text = "";
	}

	public class Image : Behaviour { }

	public class Button : Behaviour { }

	// The value is held between 0 and maxValue, also when maxValue drops.
	public class Slider : Behaviour {

		float current;
		float max = 1;

		public float maxValue {
			get { return max; }
			set {
				max = value;
				this.value = current;
			}
		}

		public float value {
			get { return current; }
			set { current = Math.Max (0, Math.Min (max, value)); }
		}
	}
}
