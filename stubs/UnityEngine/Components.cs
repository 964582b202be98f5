// Stand-in for Unity's Camera, AudioSource, Animator and SpriteRenderer. There is no renderer and
// no sound: each keeps only the state the scripts set.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour { }

	public class AudioSource : Behaviour {

		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Animator : Behaviour {

		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
	}

	public class SpriteRenderer : Component {

		public bool enabled = true;
	}
}
