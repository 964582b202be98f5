// The scenes of the game. The Unity scenes are not part of the project: this table of the scripts
// each scene holds, in the order they start, and the binding of the inspector's fields stand for them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player {

	public static class Scenes {

		static readonly Dictionary<string, Type[]> Table = new Dictionary<string, Type[]> {
			{ "start,g", new[] { typeof (start) } },
			{ "Prologue", new[] { typeof (Prologue) } },
			{ "WorldMap", new[] { typeof (WorldMap) } },
			{ "TownMap1", new[] { typeof (Town1), typeof (Common) } },
			{ "TownMap2", new[] { typeof (Town2), typeof (Common) } },
			{ "TownMap3", new[] { typeof (Town3), typeof (Common) } },
			{ "TownMap4", new[] { typeof (Town4), typeof (Common) } },
			{ "TownMap5", new[] { typeof (Town5), typeof (Common) } },
			{ "TownMap6", new[] { typeof (Town6), typeof (Common) } },
			{ "BattleScene", new[] { typeof (Battle), typeof (PlayerStatus), typeof (EnemyStatus) } },
			{ "Epilogue", new[] { typeof (Epilogue) } },
			{ "Ending", new[] { typeof (Ending) } },
			{ "LastSave", new[] { typeof (LastSave) } },
			{ "ending", new[] { typeof (ending2) } },
		};

		// The objects the inspector gave to public fields that the scripts never look up.
		static readonly Dictionary<string, string> Fields = new Dictionary<string, string> {
			{ "TalkWindow", "TalkWindow" },
			{ "MenuImage", "MenuWindow/MenuImage" },
			{ "TalkText", "TalkWindow/TalkImage/TalkText" },
			{ "NameText", "TalkWindow/NameImage/Text" },
			{ "Canvas", "Canvas" },
			{ "Text", "Canvas/Text" },
			{ "maincamera", "maincamera" },
		};

		// Loads a scene of the table, or else a scene of the script classes named, in that order.
		// False when there is no such scene.
		public static bool Load (string name) {
			Type[] scripts;
			if (!Table.TryGetValue (name, out scripts)) {
				string[] names = name.Split (' ', StringSplitOptions.RemoveEmptyEntries);
				if (names.Length == 0)
					return false;
				scripts = new Type[names.Length];
				for (int i = 0; i < names.Length; i++) {
					scripts [i] = typeof (start).Assembly.GetType (names [i]);
					if (scripts [i] == null || !scripts [i].IsSubclassOf (typeof (MonoBehaviour)))
						return false;
				}
			}
			Engine.Load (name, scripts);
			foreach (MonoBehaviour script in Engine.Scripts)
				Bind (script);
			// Only progress switches the icons of towns 2 to 6 on.
			if (name == "WorldMap")
				for (int i = 2; i <= 6; i++)
					GameObject.Find ("Towns/Town" + i).GetComponent<Image> ().enabled = false;
			return true;
		}

		static void Bind (MonoBehaviour script) {
			foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				string path;
				if (field.GetValue (script) != null)
					continue;
				if (field.FieldType == typeof (string[]))
					field.SetValue (script, new string[0]);
				else if (Fields.TryGetValue (field.Name, out path))
					field.SetValue (script, field.FieldType == typeof (GameObject) ? (object) GameObject.Find (path) : GameObject.Find (path).GetComponent (field.FieldType));
			}
		}
	}
}
