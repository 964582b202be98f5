// The start: in place of the Unity player, it loads the title scene and then plays one command a
// line (click, rclick, key, press, wait, load, look, quit), printing what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Player {

	public class Session {

		// A command other than wait lets this much game time pass: the moment of a click.
		const float Moment = 0.1f;

		List<string> screen = new List<string> ();
		string scene;

		public Session () {
			Engine.Ended = false;
			Engine.Loader = name => Scenes.Load (name);
			Scenes.Load ("start,g");
			Engine.Run (Moment);
		}

		public static void Main () {
			Session session = new Session ();
			Console.Write (session.Run ("look"));
			string line;
			while (!Engine.Ended && (line = Console.ReadLine ()) != null)
				Console.Write (session.Run (line));
		}

		// Plays one command; the answer is what the screen shows after it.
		public string Run (string line) {
			string[] words = line.Trim ().Split (' ', 2);
			string arg = words.Length > 1 ? words [1].Trim () : "";
			float seconds = Moment;
			bool all = false;
			KeyCode key;
			switch (words [0]) {
			case "click":
				Engine.Click (0);
				break;
			case "rclick":
				Engine.Click (1);
				break;
			case "key":
				if (!Enum.TryParse (arg, out key))
					return "no key " + arg + "\n";
				Engine.Press (key);
				break;
			case "press":
				if (!Press (arg))
					return "no handler " + arg + " in " + Engine.SceneName + "\n";
				break;
			case "wait":
				if (!float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					return "wait needs seconds\n";
				break;
			case "load":
				if (!Scenes.Load (arg))
					return "no scene " + arg + "\n";
				break;
			case "look":
				all = true;
				break;
			case "quit":
				Engine.Ended = true;
				return "";
			case "":
				return "";
			default:
				return "unknown command: " + line + "\n";
			}
			Engine.Run (seconds);
			return Changes (all);
		}

		// Calls the public method of that name, an instance's or a static one, on the first script
		// of the scene that has it ("Class.Method" names the script).
		bool Press (string handler) {
			int dot = handler.LastIndexOf ('.');
			string type = dot < 0 ? null : handler.Substring (0, dot);
			string name = handler.Substring (dot + 1);
			foreach (MonoBehaviour script in Engine.Scripts) {
				if (type != null && script.GetType ().Name != type)
					continue;
				MethodInfo method = script.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, Type.EmptyTypes, null);
				if (method != null) {
					Engine.Call (method.IsStatic ? null : script, method);
					return true;
				}
			}
			return false;
		}

		// The scene's name when it changed, then the lines of the screen that went (-) and came (+);
		// or the whole screen.
		string Changes (bool all) {
			StringBuilder answer = new StringBuilder ();
			if (scene != Engine.SceneName || all)
				answer.Append ("== " + Engine.SceneName + " ==\n");
			scene = Engine.SceneName;
			List<string> now = Screen ();
			if (all) {
				foreach (string shown in now)
					answer.Append ("  " + shown + "\n");
				screen = now;
			}
			List<string> gone = new List<string> (screen);
			List<string> come = new List<string> ();
			foreach (string shown in now)
				if (!gone.Remove (shown))
					come.Add (shown);
			foreach (string shown in gone)
				answer.Append ("- " + shown + "\n");
			foreach (string shown in come)
				answer.Append ("+ " + shown + "\n");
			screen = now;
			return answer.ToString ();
		}

		// The active objects of the scene, one line each: the path and what it shows.
		public static List<string> Screen () {
			List<string> lines = new List<string> ();
			foreach (GameObject root in Engine.Roots)
				Show (root, "", lines);
			return lines;
		}

		static void Show (GameObject shown, string path, List<string> lines) {
			if (!shown.activeSelf)
				return;
			path += shown.name;
			string line = path;
			foreach (Component component in shown.components) {
				if (component is Text)
					line += " : " + ((Text) component).text.Replace ("\n", "\\n");
				if (component is Slider)
					line += " : " + ((Slider) component).value + "/" + ((Slider) component).maxValue;
				if (component is Image && !((Image) component).enabled)
					line += " (image off)";
				if (component is SpriteRenderer && !((SpriteRenderer) component).enabled)
					line += " (sprite off)";
			}
			lines.Add (line);
			foreach (GameObject child in shown.children)
				Show (child, path + "/", lines);
		}
	}
}
