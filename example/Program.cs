// The start: loads the menu, then reads one command a line until end of input or Application.Quit.
// After each command it prints the level and the live labels.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Levels.Start ();
		Host.Step ();
		Show ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			if (words [0] == "click" && words.Length > 1 && GameObject.Find (words [1]) != null) {
				bool at = words.Length > 3;
				Host.Click (words [1], at ? float.Parse (words [2]) : Screen.width / 2, at ? float.Parse (words [3]) : Screen.height / 2);
			} else if (words [0] == "esc") {
				Host.Press (KeyCode.Escape);
			} else if (words [0] == "step") {
				Host.Step (words.Length > 1 ? int.Parse (words [1]) : 1);
			} else {
				Console.WriteLine ("commands: click NAME [X Y] (a live object), esc, step [N]");
				continue;
			}
			Show ();
		}
	}

	static void Show ()
	{
		Console.WriteLine ("level " + Application.loadedLevel);
		foreach (GameObject o in Host.scene) {
			if (o.GetComponent<Text> () != null) {
				Console.WriteLine (o.name + ": " + o.GetComponent<Text> ().text);
			}
		}
	}
}
