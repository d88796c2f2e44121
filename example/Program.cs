using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: does Unity's part as host and no more. It loads the menu, reads the player's input
// as typed commands, one a line, drives frames of 0.02 s and prints what the screen shows.
public static class Program
{
	// The buttons and axes that the project's input settings name.
	static readonly string[] buttons = { "Fire1", "Boost" };
	static readonly string[] axes = { "Horizontal", "Vertical", "Height", "Mouse X", "Mouse Y" };

	public static void Main ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register ();
		Engine.Load (0);
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null)
			Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
		if (Application.quit)
			Console.WriteLine ("quit");
	}

	static void Command (string[] words)
	{
		string verb = words.FirstOrDefault (), name = string.Join (" ", words.Skip (1));
		string axis = string.Join (" ", words.Skip (1).SkipLast (1));
		if (verb == "wait" && float.TryParse (name, out float seconds)) {
			for (int i = 0; i < Math.Round (seconds / 0.02f) && !Application.quit; i++)
				Engine.Frame (0.02f);
			Print ();
		} else if (verb == "press" && buttons.Contains (name))
			Input.buttons.Add (name);
		else if (verb == "release" && buttons.Contains (name))
			Input.buttons.Remove (name);
		else if (verb == "axis" && axes.Contains (axis) && float.TryParse (words [^1], out float value))
			Input.axes [axis] = value;
		else if (verb == "key" && Enum.TryParse (name, out KeyCode key))
			Input.keysDown.Add (key);
		else if (verb == "click" && (name == "" || GameObject.Find (name)))
			Engine.Click (GameObject.Find (name));
		else
			Console.WriteLine ("not understood: " + string.Join (" ", words));
	}

	static void Print ()
	{
		Camera cam = Camera.main;
		Console.WriteLine ($"time {Time.time:F2}  level {Engine.level}  camera {cam?.transform.position} fov {cam?.fieldOfView:F1}  cursor {(Screen.lockCursor ? "locked" : "free")}");
		Console.WriteLine ("  gui: " + string.Join (", ", GUI.drawn));
		Console.WriteLine ("  text: " + string.Join (", ", Engine.live.SelectMany (g => g.GetComponents<TextMesh> ()).Select (t => t.text)));
		Console.WriteLine ("  objects: " + string.Join (", ", Engine.live.GroupBy (g => g.name).Select (g => g.Count () > 1 ? g.Key + " x" + g.Count () : g.Key)));
	}
}
