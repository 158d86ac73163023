using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void LoadingSceneLoadsTheSceneThatSceneNumberNames ()
	{
		Game.Start ("loadingScene");
		// SceneNumber is set after the loading scene has started and is still used. The switch
		// happens between 0.5 s and 1.1 s.
		LoadingScene.SceneNumber = 5;
		Player.Run (0.5f);
		Assert.Equal ("loadingScene", Player.Scene);
		Player.Run (0.6f);
		Assert.Equal ("5", Player.Scene);
	}

	[Fact]
	public void MainPagePlaysMusicAndAnimatesIn ()
	{
		Game.Start ("0");
		Player.Run (3f);
		Assert.True (GameObject.Find ("bgSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (-3.73f, GameObject.Find ("table").transform.localPosition.y, 3);
		Assert.Equal (-2.87f, GameObject.Find ("character2").transform.localPosition.x, 3);
		Assert.Equal (1f, GameObject.Find ("play").transform.localScale.x, 3);
		Assert.True (GameObject.Find ("character3").GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void SoundOffAndOnSwapTheButtons ()
	{
		Game.Start ("0");
		Game.Play ("click volumeOnBtn");
		Assert.False (GameObject.Find ("slide").GetComponent<AudioSource> ().isPlaying);
		Assert.True (GameObject.Find ("volumeOffBtn").GetComponent<SpriteRenderer> ().enabled);

		Game.Play ("click volumeOffBtn");
		Assert.Equal (0f, AudioListener.volume);
		Assert.False (Game.On ("volumeOffBtn"));
		Assert.True (Game.On ("volumeOnBtn"));

		Game.Play ("click volumeOnBtn");
		Assert.Equal (1f, AudioListener.volume);
		Assert.True (Game.On ("volumeOffBtn"));
		Assert.False (Game.On ("volumeOnBtn"));
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirStoreAddresses ()
	{
		Game.Start ("0");
		string printed = Game.Printed (() => Game.Play ("click rateUs", "click moreGames"));
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.app\n", printed);
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example\n", printed);
	}

	[Fact]
	public void PlayGoesThroughTheLoadingSceneToTheLevelSelection ()
	{
		Game.Start ("0");
		Game.Play ("click playBtn", "wait 0.5");
		Assert.Equal ("loadingScene", Player.Scene);
		// The scene changes 0.5 s after the click and reaches the level selection within 1.7 s in
		// all.
		Game.Play ("wait 1.2");
		Assert.Equal ("11", Player.Scene);
	}

	/// <summary>
	/// With levelCheck 0, a stored level of 5 is cut back to 1. With levelCheck 1, level 3 is kept.
	/// </summary>
	[Theory]
	[InlineData (5, 0, 1)]
	[InlineData (3, 1, 3)]
	public void LocksShowTheProgressKept (int level, int levelCheck, int open)
	{
		Game.Start ("0");
		PlayerPrefs.SetInt ("level", level);
		PlayerPrefs.SetInt ("levelCheck", levelCheck);
		Player.Load ("11");
		Assert.Equal (open, PlayerPrefs.GetInt ("level"));
		// The highest open level has its lock hidden and its button on. The level after it stays
		// locked.
		Assert.False (GameObject.Find ("lock" + open).GetComponent<SpriteRenderer> ().enabled);
		Assert.True (GameObject.Find ("lock" + (open + 1)).GetComponent<SpriteRenderer> ().enabled);
		Assert.True (Game.On ("" + open));
		Assert.False (Game.On ("" + (open + 1)));
	}

	// All eight cleared leaves the level at 9: every level opens, and no ninth lock or button,
	// which the scene lacks, is looked up.
	[Fact]
	public void AllLevelsOpenOnceAllEightAreCleared ()
	{
		Game.Start ("0");
		PlayerPrefs.SetInt ("level", 9);
		PlayerPrefs.SetInt ("levelCheck", 8);
		Player.Load ("11");
		Game.Play ("click nextBtn", "wait 1", "click backBtn", "wait 1");
		for (int i = 1; i <= 8; i++)
			Assert.True (Game.On ("" + i));
		Assert.DoesNotContain (GameObject.FindGameObjectsWithTag ("Untagged"), item => item.name == "lock9" || item.name == "9");
	}

	[Fact]
	public void ArrowsSlideThePanelsAndStopAtBothEnds ()
	{
		Game.Start ("11");
		Assert.False (Game.On ("backBtn"));
		Game.Play ("click nextBtn", "wait 1");
		// After one step the panels sit 8.034 apart: 0.074 minus -7.96.
		Assert.Equal (-7.96f, GameObject.Find ("level1").transform.localPosition.x, 3);
		Assert.Equal (0.074f, GameObject.Find ("level2").transform.localPosition.x, 3);
		Assert.True (Game.On ("backBtn"));
		// With fresh progress, level 2 is locked even when its panel is shown.
		Assert.False (Game.On ("2"));
		// These six clicks plus the first make seven, which reaches panel 8. There nextBtn turns
		// off and dims to alpha 0.5.
		for (int i = 2; i <= 7; i++)
			Game.Play ("click nextBtn", "wait 1");
		Assert.False (Game.On ("nextBtn"));
		Assert.Equal (0.5f, GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().color.a);
		// Seven back clicks return to panel 1, where backBtn is off and dimmed instead.
		for (int i = 7; i >= 1; i--)
			Game.Play ("click backBtn", "wait 1");
		Assert.Equal (0.074f, GameObject.Find ("level1").transform.localPosition.x, 3);
		Assert.False (Game.On ("backBtn"));
		Assert.Equal (0.5f, GameObject.Find ("backBtn").GetComponent<SpriteRenderer> ().color.a);
		Assert.True (Game.On ("nextBtn"));
	}

	[Fact]
	public void AnOpenLevelLoadsThroughTheLoadingSceneAndALockedOneDoesNot ()
	{
		Game.Start ("11");
		// A locked level ignores the click, so the scene is still the selection 2 s later.
		Game.Play ("click 2", "wait 2");
		Assert.Equal ("11", Player.Scene);
		Game.Play ("click 1", "wait 0.5");
		Assert.Equal ("loadingScene", Player.Scene);
		Game.Play ("wait 1");
		Assert.Equal ("1", Player.Scene);
	}
}
