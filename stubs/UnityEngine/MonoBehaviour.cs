// Stand-in for Unity's MonoBehaviour: the scripts' base, with coroutines and Invoke on game time
// (run by the engine's loop in Engine.cs).
using System.Collections;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {

		// Runs the routine at once up to its first yield.
		public Coroutine StartCoroutine (IEnumerator routine) {
			Engine.Resume (this, routine);
			return new Coroutine ();
		}

		public Coroutine StartCoroutine (string methodName) {
			IEnumerator routine = Engine.Call (this, methodName) as IEnumerator;
			return routine == null ? null : StartCoroutine (routine);
		}

		// Calls the method of that name after the given seconds of game time.
		public void Invoke (string methodName, float time) {
			Engine.Later (this, null, methodName, time);
		}
	}

	public class Coroutine { }

	public class WaitForSeconds {

		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
