// Stand-in for Unity's Application, PlayerPrefs, Time, Random, Mathf and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Application {

		// The level is loaded after the current frame (Engine.Frame).
		public static void LoadLevel (string name) {
			Engine.Level = name;
		}

		// Ends the game: the start stops when it sees Engine.Ended.
		public static void Quit () {
			Engine.Ended = true;
		}
	}

	// Kept in a small text file, one "key=value" a line, so that a save outlives the program: the
	// path comes from the environment variable PLAYERPREFS, else playerprefs.txt here.
	public static class PlayerPrefs {

		static string Path {
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, int> Read () {
			Dictionary<string, int> prefs = new Dictionary<string, int> ();
			if (File.Exists (Path))
				foreach (string line in File.ReadAllLines (Path)) {
					int at = line.LastIndexOf ('=');
					prefs [line.Substring (0, at)] = int.Parse (line.Substring (at + 1));
				}
			return prefs;
		}

		public static int GetInt (string key) {
			int value;
			return Read ().TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Read ();
			prefs [key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pref in prefs)
				lines.Add (pref.Key + "=" + pref.Value);
			File.WriteAllLines (Path, lines);
		}

		public static void DeleteAll () {
			File.Delete (Path);
		}
	}

	public static class Time {

		public static float deltaTime { get { return Engine.Step; } }
	}

	public static class Random {

		// Where the rolls come from; a test may put a generator of its own in its place.
		public static System.Random Source = new System.Random ();

		// Both ends included.
		public static float Range (float min, float max) {
			return min + (max - min) * (float) Source.NextDouble ();
		}

		// The upper end excluded.
		public static int Range (int min, int max) {
			return Source.Next (min, max);
		}
	}

	public static class Mathf {

		public static float Pow (float f, float p) {
			return (float) Math.Pow (f, p);
		}

		public static int CeilToInt (float f) {
			return (int) Math.Ceiling (f);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}
}
