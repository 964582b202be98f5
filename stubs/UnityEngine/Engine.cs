// Stand-in for the Unity player's loop: it holds the loaded scene, its objects and its scripts,
// and runs its frames. The start (Player/) and the tests drive the game through it: they load a
// scene of given script classes, set the input of a frame, call a script's handler and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public const float Step = 1f / 60f;

		public static string SceneName;
		public static List<GameObject> Roots = new List<GameObject> ();
		public static List<MonoBehaviour> Scripts = new List<MonoBehaviour> ();
		// Game time in seconds.
		public static double Now;
		// Set by Application.Quit.
		public static bool Ended;
		// Builds the scene that Application.LoadLevel names; without it the scene is left empty.
		public static Action<string> Loader;

		internal static string Level;
		static int frame;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static List<Pending> pending = new List<Pending> ();

		class Pending {
			public MonoBehaviour Owner;
			public IEnumerator Routine;
			public string Method;
			public double Due;
		}

		// Replaces the scene by one of these scripts, each on an object of its own, in this order.
		// The routines and invokes of the old scene end with it.
		public static void Load (string name, params Type[] scripts) {
			SceneName = name;
			Roots = new List<GameObject> ();
			Scripts = new List<MonoBehaviour> ();
			started.Clear ();
			pending.Clear ();
			Level = null;
			foreach (Type type in scripts)
				Scripts.Add ((MonoBehaviour) new GameObject (type.Name).AddComponent (type));
		}

		// A click of the mouse button (0 left, 1 right) in the next frame.
		public static void Click (int button) {
			Input.down [button] = true;
		}

		public static void Press (KeyCode key) {
			Input.keys.Add (key);
		}

		// Runs the frames of that much game time, at least one.
		public static void Run (float seconds) {
			int frames = Math.Max (1, (int) Math.Ceiling (seconds / Step - 0.001));
			for (int i = 0; i < frames && !Ended; i++)
				Frame ();
		}

		public static void Frame () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour> (Scripts);
			List<MonoBehaviour> fresh = scripts.FindAll (s => started.Add (s));
			foreach (MonoBehaviour script in fresh)
				Call (script, "Awake");
			foreach (MonoBehaviour script in fresh)
				Call (script, "Start");
			foreach (MonoBehaviour script in scripts)
				if (script.enabled)
					Call (script, "Update");
			foreach (Pending due in pending.FindAll (p => p.Due <= Now + 1e-6)) {
				pending.Remove (due);
				if (due.Routine != null)
					Resume (due.Owner, due.Routine);
				else
					Call (due.Owner, due.Method);
			}
			// Unity loads the new level after the frame, so the rest of the frame still runs.
			if (Level != null) {
				string level = Level;
				Level = null;
				if (Loader != null)
					Loader (level);
				else
					Load (level);
			}
			Input.down = new bool[3];
			Input.keys.Clear ();
			Now = ++frame / 60.0;
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			bool more;
			try {
				more = routine.MoveNext ();
			} catch (Exception e) {
				Console.Error.WriteLine (e);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			if (more)
				Later (owner, routine, null, wait == null ? 0.001f : wait.seconds);
		}

		internal static void Later (MonoBehaviour owner, IEnumerator routine, string method, float time) {
			pending.Add (new Pending { Owner = owner, Routine = routine, Method = method, Due = Now + time });
		}

		// Calls the script's method of that name, if it has one.
		internal static object Call (MonoBehaviour script, string method) {
			MethodInfo info = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return info == null ? null : Call (script, info);
		}

		// An error in a script is written out and the game goes on, as in Unity.
		public static object Call (object target, MethodInfo method) {
			try {
				return method.Invoke (target, null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
				return null;
			}
		}
	}
}
