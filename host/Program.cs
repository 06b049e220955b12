/*
 * Feeds commands from standard input to the engine: after registering the scenes, loading the
 * loading scene and printing its first frame, it handles one line at a time until input ends or
 * the game quits.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the game from standard input, one command a line: click CAPTION, type N TEXT or
/// wait SECONDS. The screen is printed after each command.
/// </summary>
public static class Program {

	public static void Main () {
		Scenes.Register ();
		Engine.Begin ("Loading Scene");
		Engine.Step ();
		Print ();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (' ', 2);
			string argument = words.Length > 1 ? words [1].Trim () : "";
			string[] typed = argument.Split (' ', 2);
			float seconds;
			int field;
			if (words [0] == "click") {
				if (!Engine.Click (argument)) {
					Console.WriteLine ("No button \"" + argument + "\" on screen.");
					continue;
				}
			} else if (words [0] == "type" && typed.Length == 2 && int.TryParse (typed [0], out field)) {
				if (!Engine.Type (field, typed [1])) {
					Console.WriteLine ("No text field " + field + " on screen.");
					continue;
				}
			} else if (words [0] == "wait" && float.TryParse (argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) {
				// Waiting runs its own frames, so it prints here and skips the two steps below.
				Engine.Run (seconds);
				Print ();
				continue;
			} else {
				Console.WriteLine ("Commands: click CAPTION, type N TEXT, wait SECONDS.");
				continue;
			}
			// Click and Type only queue input: the first step hands it to OnGUI, and the second
			// redraws the screen with its effects, including a scene loaded at the end of the
			// first.
			Engine.Step ();
			Engine.Step ();
			Print ();
		}
		if (Engine.HasQuit) {
			Console.WriteLine ("The game has quit.");
		}
	}

	private static void Print () {
		Console.WriteLine ("--- " + Engine.LoadedScene + ", " + Engine.Time.ToString ("0.00", System.Globalization.CultureInfo.InvariantCulture) + " s ---");
		Console.Write (Engine.Screen ());
	}
}
