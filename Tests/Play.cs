using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts as the program does: the scripts' statics as at start-up, no save, the title.
public abstract class Play {

	static readonly string Prefs = Path.Combine (Path.GetTempPath (), "game-tests-" + Environment.ProcessId + ".txt");
	static readonly Dictionary<FieldInfo, object> Statics = new Dictionary<FieldInfo, object> ();

	static Play () {
		foreach (Type type in typeof (start).Assembly.GetTypes ())
			if (type.Namespace == null && type.IsSubclassOf (typeof (MonoBehaviour)))
				foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					Statics [field] = field.GetValue (null);
	}

	protected Session game;
	protected StringWriter errors = new StringWriter ();

	protected Play () {
		Environment.SetEnvironmentVariable ("PLAYERPREFS", Prefs);
		PlayerPrefs.DeleteAll ();
		foreach (KeyValuePair<FieldInfo, object> start in Statics)
			start.Key.SetValue (null, start.Value is Array ? ((Array) start.Value).Clone () : start.Value);
		Console.SetError (errors);
		UnityEngine.Random.Source = new Rolls (5);
		game = new Session ();
	}

	// Plays the commands; the answer is all they printed.
	protected string Do (params string[] commands) {
		string printed = "";
		foreach (string command in commands)
			printed += game.Run (command);
		Assert.Equal ("", errors.ToString ());
		return printed;
	}

	protected string Clicks (int count) {
		return Do (Enumerable.Repeat ("click", count).ToArray ());
	}

	// Clicks on through a talk until the condition holds.
	protected void ClickUntil (Func<bool> done) {
		for (int i = 0; i < 60 && !done (); i++)
			Do ("click");
		Assert.True (done ());
	}

	protected static bool Talking {
		get { return Session.Screen ().Contains ("TalkWindow"); }
	}

	protected static string Screen {
		get { return string.Join ("\n", Session.Screen ()); }
	}

	protected static string Scene {
		get { return Engine.SceneName; }
	}
}

// Rolls a test fixes: every whole number the given one (kept in its range), every fraction the
// given one (0.5: a swing of 1, no critical hit).
public class Rolls : System.Random {

	readonly int roll;
	readonly double fraction;

	public Rolls (int roll, double fraction = 0.5) {
		this.roll = roll;
		this.fraction = fraction;
	}

	public override int Next (int min, int max) {
		return Math.Max (min, Math.Min (max - 1, roll));
	}

	public override double NextDouble () {
		return fraction;
	}
}
