// The scene table: what the Unity editor's scenes would hold, built when Application.LoadLevel
// asks for a scene. It puts the scripts on their objects, wires the buttons to their holders and
// sets the scripts' fields; every other object is a blank placeholder made when a script looks it up.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Experiment reads this table and results by the experiment number n, from 1 to 8.
	/// </summary>
	static readonly string[] instructions = {
		"",
		"",
		"Draw on the paper with the marker and let the sun and water do the rest.",
		"Tie the rubber bands around the melon, one by one.",
		"Fill the bag with water and push a pencil through it.",
		"Build a water fountain from a bottle, a pipe and a balloon.",
		"Put the coin between the bottles and watch it dance.",
		"Blow up the can with air and fire.",
		"Make a sugar snake with a little chemistry.",
	};

	public static readonly string[] results = {
		"",
		"The milk burns before the paper: the secret writing appears!",
		"The sun's heat and the water made the paper burn.",
		"The rubber bands squeezed the melon until it burst.",
		"The bag's plastic closes around the pencil: no water leaks.",
		"The air in the balloon pushes the water out of the pipe.",
		"The warm air grows and lifts the coin.",
		"The hot air grew and blew the cap off the can.",
		"The sugar turns black and rises like a snake.",
	};

	/// <summary>
	/// "0" is the main page, "loadingScene" the loader and "11" the level selection. Every other
	/// name is parsed as an experiment number, and a name that is not a number makes int.Parse
	/// throw. "11" is checked before the parse, so it never becomes an experiment.
	/// </summary>
	public static void Build (string scene)
	{
		if (scene == "0") {
			GameObject page = GameObject.Find ("mainPage");
			Button ("playBtn", page, "showNextScene", true);
			// Sound starts on, so only the button that turns it off is clickable.
			Button ("volumeOnBtn", page, "volumeOnBtn", false);
			Button ("volumeOffBtn", page, "volumeOffBtn", true);
			Button ("rateUs", page, "rateUs", true);
			Button ("moreGames", page, "moreFun", true);
			page.AddComponent<mainPageScript> ();
		} else if (scene == "loadingScene") {
			GameObject.Find ("loading").AddComponent<LoadingScene> ();
		} else if (scene == "11") {
			GameObject selection = GameObject.Find ("selection");
			Button ("nextBtn", selection, "nextBtn", true);
			Button ("backBtn", selection, "backBtn", true);
			GameObject[] levels = new GameObject[8];
			// The button named "1" sends "level1" to the selection, and level1 is stored at index
			// 0, so levels is in level order.
			for (int i = 1; i <= 8; i++) {
				Button ("" + i, selection, "level" + i, true);
				levels [i - 1] = GameObject.Find ("level" + i);
			}
			selection.AddComponent<selectionScript> ().levels = levels;
		} else
			Experiment (int.Parse (scene));
	}

	static void Experiment (int n)
	{
		GameObject holder = GameObject.Find ("experiment" + n);
		// GameManager is added before the experiment scripts, because their Update reads
		// GameManager.Instance.
		GameObject.Find ("GameManager").AddComponent<GameManager> ();
		Button ("menuBtn", holder, "menuBtn", true);
		Button ("nextBtn", holder, "nextBtn", false);
		// Experiment 1 wires no home, volume or more-games buttons.
		if (n > 1) {
			Button ("homeBtn", holder, "homeBtn", false);
			Button ("volumeOnBtn", holder, "volumeOnBtn", false);
			Button ("volumeOffBtn", holder, "volumeOffBtn", false);
			Button ("moreGames", holder, "moreFun", false);
		}
		switch (n) {
		case 1:
			Button ("milk1", holder, "milkBtn", false);
			Add<experiment1> (holder, n);
			string[] places = { "standCollider", "paperCollider", "glassCollider", "milkCollider", "candleCollider" };
			Add<experiment1Collider> (n, places);
			// Only the five places get the "menuItems" tag. candle1 and glassMilk get the same
			// script below, untagged.
			foreach (string place in places)
				GameObject.Find (place).tag = "menuItems";
			Add<experiment1Collider> (n, "candle1", "glassMilk");
			Add<experiment1WritingScript> (n, "writingCollider");
			// The writing collider starts switched off.
			GameObject.Find ("writingCollider").GetComponent<BoxCollider> ().enabled = false;
			// stick1 is parented to stick at stick's origin, so it follows stick when experiment1
			// tweens it and makes it draggable.
			Child ("stick1", "stick");
			break;
		case 2:
			Add<experiment2> (holder, n);
			Add<experiment2Collider> (n, "marker", "paperCollider", "bottleCollider", "wateBottleCollider");
			Child ("marker", "openMarker");
			// Tags dot1 through dot320 as "dots".
			Tagged ("dots", "dot", 320);
			break;
		case 3:
			Add<experiment3> (holder, n);
			Add<experiment3Collider> (n, "mealonCollider", "ribbonCollider");
			break;
		case 4:
			Button ("zipBtn", holder, "bagZipBtn", false);
			Add<experiment4Script> (holder, n);
			Add<experiment4Collider> (n, "standCollider", "flaskCollider", "waterFlaskCollider", "bagCollider", "pencilCollider");
			break;
		case 5:
			Add<experiment5> (holder, n);
			Add<experiment5Collider> (n, "bottleCollider", "screwCollider", "pipeCollider", "glueCollider", "funnelCollider", "jugCollider", "baloonCollider");
			Tagged ("waterParticles", "waterParticles", 2);
			break;
		case 6:
			Button ("paisaa", holder, "paisaFun", false);
			Add<experiment6> (holder, n);
			Add<experiment6Collider> (n, "bottle1Collider", "bottle2Collider");
			break;
		case 7:
			Button ("pumpOnBtn", holder, "pumpOnBtn", false);
			Add<experiment7> (holder, n);
			Add<experiment7Collider> (n, "canCollider", "screwCollider", "pumpCollider", "baloonCollider");
			Tagged ("chips", "chips", 3);
			break;
		case 8:
			Button ("spoon1", holder, "spoonBtn", false);
			Button ("flaskCap", holder, "flaskCapBtn", false);
			Button ("jarCap", holder, "jarCapBtn", false);
			Button ("flask1", holder, "flaskBtn", false);
			Add<experiment8> (holder, n);
			Add<experiment8Collider> (n, "jarCollider", "flaskCollider", "candleCollider", "spoonCollider");
			Tagged ("spoonPieces", "spoonPieces", 2);
			Tagged ("myFlask", "myFlask", 2);
			Tagged ("bowl", "bowl", 2);
			break;
		}
	}

	/// <summary>
	/// The button sends message to target when clicked. on sets whether it can be clicked when the
	/// scene starts.
	/// </summary>
	static void Button (string name, GameObject target, string message, bool on)
	{
		tk2dButton button = GameObject.Find (name).GetComponent<tk2dButton> ();
		button.targetObject = target;
		button.messageName = message;
		button.enabled = on;
	}

	/// <summary>
	/// Puts a separate T on each named object, all set up for the same experiment n.
	/// </summary>
	static void Add<T> (int n, params string[] names) where T : MonoBehaviour, new ()
	{
		foreach (string name in names)
			Add<T> (GameObject.Find (name), n);
	}

	// As the inspector would: str and result take the experiment's texts, and a GameObject field
	// the object of its name.
	static void Add<T> (GameObject holder, int n) where T : MonoBehaviour, new ()
	{
		T script = holder.AddComponent<T> ();
		// DeclaredOnly limits this to public instance fields declared on T itself. A field named
		// "str" gets instructions[n] and one named "result" gets results[n]. A GameObject field
		// gets the object found by the field's name, so a field called lighter receives the object
		// "lighter". Fields of any other type keep their defaults.
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (field.Name == "str")
				field.SetValue (script, instructions [n]);
			else if (field.Name == "result")
				field.SetValue (script, results [n]);
			else if (field.FieldType == typeof (GameObject))
				field.SetValue (script, GameObject.Find (field.Name));
		}
	}

	static void Child (string name, string parent)
	{
		Transform child = GameObject.Find (name).transform;
		child.parent = GameObject.Find (parent).transform;
		// Zeroing localPosition puts the child exactly on the parent's origin.
		child.localPosition = new Vector3 ();
	}

	static void Tagged (string tag, string prefix, int count)
	{
		// Numbering starts at 1, so Tagged("chips", "chips", 3) tags chips1, chips2 and chips3.
		for (int i = 1; i <= count; i++)
			GameObject.Find (prefix + i).tag = tag;
	}
}
