// Starts the game on the engine stand-in: builds scene 0, then takes one act of the player per
// line of standard input (see Commands), and saves the prefs file, if one was named, at the end.
using System;
using UnityEngine;

Scenes.Start (args.Length > 0 ? args [0] : null);
string line;
while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
	Commands.Do (line);
PlayerPrefs.Save ();
