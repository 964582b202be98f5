// Stand-in for the iTween animation plug-in. There is no renderer here, so the fades, slides and
// shakes show nothing: MoveFrom and ShakePosition end where the object already stands.
using System.Collections;
using UnityEngine;

public class iTween {

	// The table of the named arguments, given as name, value pairs.
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void FadeTo (GameObject target, Hashtable args) { }

	public static void FadeFrom (GameObject target, Hashtable args) { }

	public static void MoveFrom (GameObject target, Hashtable args) { }

	public static void MoveFrom (GameObject target, Vector3 position, float time) { }

	public static void ShakePosition (GameObject target, Vector3 amount, float time) { }
}
