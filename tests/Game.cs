using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is static state: one test at a time, each from a reset player.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game
{
	public static void Start (string scene)
	{
		// The player is reset before the load, so no scene, progress or object is left over from
		// the last test.
		Player.Reset (Scenes.Build);
		Player.Load (scene);
	}

	// Steps as typed at the start, one a string.
	public static void Play (params string[] steps)
	{
		foreach (string step in steps)
			Commands.Do (step);
	}

	public static string Printed (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		// Console.Out is restored in finally. If the action throws, later output is no longer
		// captured.
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	public static bool On (string button)
	{
		return GameObject.Find (button).GetComponent<tk2dButton> ().enabled;
	}

	// The end of an experiment: progress one higher, particles, the result text, nextBtn on.
	public static void AssertDone (string result)
	{
		// These fixed 1s hold only when the test started with no progress kept, as Game.Start
		// leaves it.
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levelCheck"));
		Assert.True (GameObject.Find ("workDoneParticles").GetComponent<ParticleSystem> ().isPlaying);
		Assert.Equal (result, GameObject.Find ("Text1").GetComponent<Text> ().text);
		Assert.True (On ("nextBtn"));
	}
}
