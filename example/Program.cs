// The start: does the Unity player's part. It builds each scene from the scene table, runs the
// clock and delivers the clicks and drags typed on standard input, one command a line:
//   click NAME | drag NAME onto NAME | wait SECONDS | show NAME | prefs
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Scenes.Build is handed over as the scene builder before the first scene, "0", is loaded, so that
// scene can be built.
Player.Reset (Scenes.Build);
Player.Load ("0");
string line;
// Reads until input ends, when ReadLine returns null, and treats each line as one command.
while ((line = Console.ReadLine ()) != null)
	Commands.Do (line);

public static class Commands
{
	public static void Do (string line)
	{
		// RemoveEmptyEntries drops the gaps left by repeated spaces, so "drag  a onto  b" still
		// splits into four words.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		// A blank line does nothing and prints no usage text.
		if (words.Length == 0)
			return;
		if (words.Length == 2 && words [0] == "click")
			Player.Click (words [1]);
		else if (words.Length == 4 && words [0] == "drag" && words [2] == "onto")
			Player.Drag (words [1], words [3]);
		else if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Player.Run (seconds);
		else if (words.Length == 2 && words [0] == "show")
			Show (GameObject.Find (words [1]));
		else if (words.Length == 1 && words [0] == "prefs")
			Console.WriteLine ("level " + PlayerPrefs.GetInt ("level") + " levelCheck " + PlayerPrefs.GetInt ("levelCheck"));
		else
			Console.WriteLine ("usage: click NAME | drag NAME onto NAME | wait SECONDS | show NAME | prefs");
	}

	static void Show (GameObject item)
	{
		Vector3 at = item.transform.position;
		// Only x and y are printed, each with at most two decimals, so 0.333 prints as 0.33 and 2
		// prints as 2.
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##})", item.name, at.x, at.y));
		foreach (Component component in Player.ComponentsOf (item))
			Console.WriteLine ("  " + component.GetType ().Name + State (component));
	}

	/// <summary>
	/// The checks are not exclusive, so one component can add several parts. An enabled Text
	/// showing "Hi" is also a Behaviour and yields ` enabled text "Hi"`. A visible SpriteRenderer
	/// is also a Renderer and yields " enabled alpha 1".
	/// </summary>
	static string State (Component component)
	{
		string state = "";
		if (component is Behaviour)
			state += ((Behaviour)component).enabled ? " enabled" : " disabled";
		if (component is Renderer)
			state += ((Renderer)component).enabled ? " enabled" : " disabled";
		if (component is Collider)
			state += ((Collider)component).enabled ? " enabled" : " disabled";
		if (component is Text)
			state += " text \"" + ((Text)component).text + "\"";
		if (component is SpriteRenderer)
			state += " alpha " + Number (((SpriteRenderer)component).color.a);
		if (component is TrailRenderer)
			state += " alpha " + Number (((TrailRenderer)component).material.color.a);
		if (component is AudioSource)
			state += ((AudioSource)component).isPlaying ? " playing" : " stopped";
		if (component is ParticleSystem)
			state += ((ParticleSystem)component).isPlaying ? " playing" : " stopped";
		if (component is Image)
			state += " fill " + Number (((Image)component).fillAmount);
		return state;
	}

	static string Number (float value)
	{
		// "0.##" keeps up to two decimals and drops trailing zeros, so 0.5f prints as "0.5" and 1f
		// as "1".
		return value.ToString ("0.##", CultureInfo.InvariantCulture);
	}
}
