using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExperimentTests
{
	/// <summary>
	/// Index 0 is left null so that steps [n] is the script for the scene named n. The experiments
	/// start at 1.
	/// </summary>
	static readonly string[][] steps = {
		null,
		new[] { "drag stand onto standCollider", "wait 3", "drag paper onto paperCollider", "wait 3", "drag glass onto glassCollider", "wait 3",
			"drag milk onto milkCollider", "wait 3", "drag candle onto candleCollider", "wait 3", "click milk1", "wait 3",
			"drag stick onto glassMilk", "wait 2", "drag stick onto writingCollider", "wait 1", "drag stick onto table", "wait 1",
			"drag lighter onto candle1", "wait 12" },
		new[] { "drag paper onto paperCollider", "wait 3", "drag water onto bottleCollider", "wait 3" }
			.Concat (Enumerable.Range (1, 320).Select (i => "drag openMarker onto dot" + i))
			.Concat (new[] { "wait 8", "drag waterBottle onto wateBottleCollider", "wait 40" }).ToArray (),
		new[] { "drag smallMealon onto mealonCollider", "wait 3", "drag ribon3 onto ribbonCollider", "wait 3", "drag ribon1 onto ribbonCollider", "wait 3",
			"drag ribon4 onto ribbonCollider", "wait 3", "drag ribon2 onto ribbonCollider", "wait 3", "drag ribon5 onto ribbonCollider", "wait 12" },
		new[] { "drag stand onto standCollider", "wait 3", "drag flask onto flaskCollider", "wait 3", "drag bag onto bagCollider", "wait 3",
			"click zipBtn", "wait 3", "drag waterFlask onto waterFlaskCollider", "wait 12", "drag pencil onto pencilCollider", "wait 12" },
		new[] { "drag bottle onto bottleCollider", "wait 3", "drag screw onto screwCollider", "wait 8", "drag pipe onto pipeCollider", "wait 3",
			"drag glue onto glueCollider", "wait 8", "drag funnelTop onto funnelCollider", "wait 3", "drag jug onto jugCollider", "wait 15",
			"drag baloon onto baloonCollider", "wait 12" },
		new[] { "drag bottle1 onto bottle1Collider", "wait 4", "drag paisa onto bottle2Collider", "wait 5", "drag bottle2 onto bottle2Collider", "wait 3",
			"click paisaa", "wait 8" },
		new[] { "drag can onto canCollider", "wait 4", "drag screw onto screwCollider", "wait 8", "drag airPump onto pumpCollider", "wait 4",
			"drag baloon onto baloonCollider", "wait 3", "click pumpOnBtn", "wait 7", "drag lighter onto screwCollider", "wait 12" },
		new[] { "drag jar onto jarCollider", "wait 3", "drag funnel onto flaskCollider", "wait 3", "click jarCap", "wait 4", "click flaskCap", "wait 5",
			"click flask1", "wait 8", "drag candleExp8 onto candleCollider", "wait 3", "drag lighterExp8 onto candleCollider", "wait 5",
			"drag dichromateJar onto flaskCollider", "wait 3", "drag spoon onto spoonCollider", "wait 3", "click spoon1", "wait 8",
			"drag spoon1 onto jarCollider", "wait 4", "click jarCap", "wait 12" },
	};

	// Each experiment from its scene's start to its end, then nextBtn on to the next one.
	[Theory]
	[InlineData (1)]
	[InlineData (3)]
	[InlineData (4)]
	[InlineData (5)]
	[InlineData (6)]
	[InlineData (7)]
	[InlineData (8)]
	public void ExperimentPlaysToItsEnd (int n)
	{
		Game.Start ("" + n);
		Game.Play ("wait 10");
		Game.Play (steps [n]);
		Game.AssertDone (Scenes.results [n]);
		Game.Play ("click nextBtn", "wait 1.5");
		// After the last experiment, 8, nextBtn leads to the level selection scene "11" and not to
		// a scene "9".
		Assert.Equal (n < 8 ? "" + (n + 1) : "11", Player.Scene);
	}

	// A cleared experiment played again to its end opens no further level.
	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	[InlineData (5)]
	[InlineData (6)]
	[InlineData (7)]
	[InlineData (8)]
	public void AReplayedExperimentOpensNoFurtherLevel (int n)
	{
		Game.Start ("" + n);
		// This stores progress as if experiment n had already been cleared. The assert below then
		// shows that finishing it again leaves level at n + 1.
		PlayerPrefs.SetInt ("level", n + 1);
		PlayerPrefs.SetInt ("levelCheck", n);
		Game.Play ("wait 10");
		Game.Play (steps [n]);
		Assert.True (Game.On ("nextBtn"));
		Assert.Equal (n + 1, PlayerPrefs.GetInt ("level"));
	}

	// The marker's work ends at the 320th dot and not before.
	[Fact]
	public void Experiment2PlaysToItsEndOnceAllDotsAreMarked ()
	{
		Game.Start ("2");
		Game.Play ("wait 10");
		// There are 4 setup steps, then dots 1 to 320 at indices 4 to 323, then 3 closing steps.
		// [0..323] stops one dot short, so the bottle must still be locked.
		Game.Play (steps [2] [0..323]);
		Game.Play ("wait 10");
		Assert.NotNull (GameObject.Find ("openMarker").GetComponent<Drag> ());
		Assert.Null (GameObject.Find ("waterBottle").GetComponent<Drag> ());
		// Index 323 is dot320 and index 324 is its "wait 8". Only this last dot removes the
		// marker's Drag.
		Game.Play (steps [2] [323..325]);
		Assert.Null (GameObject.Find ("openMarker").GetComponent<Drag> ());
		Game.Play (steps [2] [325..]);
		Game.AssertDone (Scenes.results [2]);
	}

	[Fact]
	public void TheLighterCanNotBeUsedBeforeTheStickHasWritten ()
	{
		Game.Start ("1");
		// Indices 0 to 13 end with the stick dipped in glassMilk. It has not yet been dragged onto
		// writingCollider.
		Game.Play (steps [1] [0..14]);
		Vector3 before = GameObject.Find ("lighter").transform.position;
		Game.Play ("drag lighter onto candle1", "wait 12");
		// A refused drag sends the lighter back, so its x must be the same as before.
		Assert.Equal (before.x, GameObject.Find ("lighter").transform.position.x);
		Assert.True (GameObject.Find ("candle1").GetComponent<BoxCollider> ().enabled);
		Assert.Equal (0, PlayerPrefs.GetInt ("levelCheck"));
	}

	// Only the pair ribbons end it: the others need not be in, and either may come first.
	[Fact]
	public void Experiment3EndsOnceBothPairRibbonsAreIn ()
	{
		Game.Start ("3");
		Game.Play ("wait 10", "drag smallMealon onto mealonCollider", "wait 3", "drag ribon5 onto ribbonCollider", "wait 12");
		// ribon5 alone does not end the experiment.
		Assert.Equal (0, PlayerPrefs.GetInt ("levelCheck"));
		Game.Play ("drag ribon2 onto ribbonCollider", "wait 12");
		Game.AssertDone (Scenes.results [3]);
	}

	// The balloon, once dropped, switches its own collider off, as each step before it does.
	[Fact]
	public void Experiment5sBaloonStepSwitchesOffTheBaloonCollider ()
	{
		Game.Start ("5");
		Game.Play ("wait 10");
		// Indices 0 to 12 end on the balloon drop itself, without the closing wait. The collider
		// is checked right after the drop.
		Game.Play (steps [5] [0..13]);
		Assert.False (GameObject.Find ("baloonCollider").GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void Experiment8sFirstJarCapPressOpensTheJarWithoutEndingIt ()
	{
		Game.Start ("8");
		Game.Play ("wait 10");
		// Indices 0 to 5 stop after the first jarCap press and its wait. The second press comes at
		// the end of the script.
		Game.Play (steps [8] [0..6]);
		// The last argument asks for the values to match to 3 decimal places.
		Assert.Equal (-1.54f, GameObject.Find ("jarCap").transform.localPosition.x, 3);
		Assert.True (Game.On ("flaskCap"));
		Assert.Equal (0, PlayerPrefs.GetInt ("levelCheck"));
		Assert.False (GameObject.Find ("workDoneParticles").GetComponent<ParticleSystem> ().isPlaying);
	}

	[Fact]
	public void MenuOpensTurnsTheSoundOffAndGoesHome ()
	{
		Game.Start ("4");
		Game.Play ("wait 10", "click menuBtn", "wait 1.5");
		Assert.True (Game.On ("homeBtn"));
		Assert.True (Game.On ("moreGames"));
		Assert.Equal (-0.73f, GameObject.Find ("homeBtn").transform.localPosition.x, 3);
		string printed = Game.Printed (() => Game.Play ("click moreGames", "wait 0.5"));
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.samplegames", printed);
		Game.Play ("click volumeOffBtn");
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (Game.On ("volumeOnBtn"));
		Game.Play ("click menuBtn", "wait 1.5");
		Assert.False (Game.On ("homeBtn"));
		// Closing and reopening the menu keeps the sound off, so volumeOnBtn is still shown.
		Game.Play ("click menuBtn", "wait 1.5");
		Assert.True (Game.On ("volumeOnBtn"));
		Game.Play ("click homeBtn", "wait 0.5");
		Assert.Equal ("loadingScene", Player.Scene);
		// Home passes through loadingScene for about a second before the level selection appears.
		Game.Play ("wait 1");
		Assert.Equal ("11", Player.Scene);
	}
}
