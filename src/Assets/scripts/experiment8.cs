/*
 * Runs one scripted experiment scene as a chain of coroutines. Start plays an intro that types out
 * the instruction text, reveals the table and buttons, and makes the jar draggable. Each button
 * method disables its own button while it animates, then unlocks the next object: the first jar
 * cap press enables the flask cap, the flask cap enables the flask, the flask pour makes the
 * candle draggable, and a second jar cap press finishes. The fields jarFlag, menuFlag and volume
 * carry state between calls. Scene objects are looked up by name on every use, so renaming one
 * breaks the step that finds it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class experiment8 : MonoBehaviour {

	/// <summary>
	/// Its Image fillAmount is driven from 0 to 1 in flaskBtn to show the jar filling, so it must
	/// carry an Image component.
	/// </summary>
	public GameObject jarLiquid;
	/// <summary>
	/// True while the menu buttons are slid out; menuBtn flips it on each press.
	/// </summary>
	bool menuFlag;
	/// <summary>
	/// False until the first jarCapBtn run finishes; after that, jarCapBtn takes the closing branch
	/// that ends the experiment.
	/// </summary>
	bool jarFlag;
	/// <summary>
	/// 1 when sound is on and 0 when muted; menuBtn uses it to pick which of the two volume buttons
	/// to make clickable.
	/// </summary>
	int volume;
	/// <summary>
	/// Holds the full intro text from the inspector until AnimateText clears it and rebuilds it one
	/// character at a time, so after the intro it holds the typed copy.
	/// </summary>
	public string str;
	/// <summary>
	/// Final message typed out by AnimateText1 once the experiment is complete.
	/// </summary>
	public string result; 

	// Use this for initialization
	IEnumerator Start () {
		// Forces a 3:2 aspect ratio whatever the screen shape.
		Camera.main.aspect = 1.5f;
		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.Top);
		GameObject.Find("lighterExp8").GetComponent<Animator>().enabled = false;
		// Unity runs an IEnumerator Start as a coroutine, so this delay holds back the typing
		// without blocking frames.
		yield return new WaitForSeconds(0.5f);
		// The field is passed as the argument before AnimateText clears it, so the coroutine still
		// receives the full text.
		StartCoroutine(AnimateText(str));	
	}

	IEnumerator AnimateText(string strComplete)
	{	
		int i = 0;
		str = string.Empty;
		// Narration plays while background music drops to 0.1; it goes back to 0.3 once the text
		// is hidden.
		GameObject.Find("Experiment8Sound").GetComponent<AudioSource>().Play();
		GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.1f;
			// Appends one character every 0.045 s, so a 40-character text takes about 1.8 s and
			// then stays up for 2.5 s before it is hidden.
			while( i < strComplete.Length )
			{
				str += strComplete[i++];
				GameObject.Find("Text").GetComponent<Text>().text = str;
				yield return new WaitForSeconds(0.045f);
			}
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("Text").GetComponent<Text>().enabled = false;
		iTween.MoveTo(GameObject.Find("table"), iTween.Hash("y",-3.63f, "time",1.0f,"easetype", iTween.EaseType.easeInOutElastic,"islocal",true));
		GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.3f;
		yield return new WaitForSeconds(0.2f);
			// Sound starts on and the menu closed, which matches the states menuBtn reads.
			volume =1;
			menuFlag = false;
			jarFlag = false;
			iTween.ScaleTo(GameObject.Find("buttons"), iTween.Hash("x",1.0f,"y",1.0f,"time",2.0f,"easetype", iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo(GameObject.Find("rightSide"), iTween.Hash("y",0f,"time",2.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.0f);
		// A pulsing scale loop plus a Drag component marks the jar as the next object to handle.
		iTween.ScaleTo(GameObject.Find("jar"), iTween.Hash("x",1.15f,"y",1.15f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("jar").AddComponent<Drag>();
	}
	IEnumerator spoonBtn () {
		// Disabling the button first keeps a second tap from starting an overlapping run.
		GameObject.Find("spoon1").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("spoon1"), iTween.Hash("x",1f,"y",1f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("spoon1"), iTween.Hash("z",-42.11f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("spoon1"), iTween.Hash("x",-1.37f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(GameObject.Find("spoon1"), iTween.Hash("z",0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		// Fades the spoon pieces in from alpha 0 to 1 in steps of 0.01, about 100 iterations that
		// each wait at least 0.01 s.
		float i = 0f;
		while (i <= 1f) {
			foreach(GameObject piece in GameObject.FindGameObjectsWithTag("spoonPieces"))
			{
				piece.GetComponent<SpriteRenderer>().color = new Color(1,1,1,i);
			}
			// Once alpha reaches 0.2, the object named 1 is hidden and the glue sound starts; the
			// isPlaying check keeps the sound from restarting on every later step while it plays.
			if(i>=0.2f && !GameObject.Find("glueSound").GetComponent<AudioSource>().isPlaying)
			{
				GameObject.Find("1").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("glueSound").GetComponent<AudioSource>().Play();
			}
			yield return new WaitForSeconds (0.01f);
			i+= 0.01f;
		}
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("spoon1"), iTween.Hash("x",-3.24f,"y",-0.29f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (2f);
		iTween.ScaleTo(GameObject.Find("spoon1"), iTween.Hash("x",1.15f,"y",1.15f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		// Makes the spoon draggable and enables the jar's collider at the same moment.
		GameObject.Find("spoon1").AddComponent<Drag>();
		GameObject.Find("jarCollider").GetComponent<BoxCollider>().enabled = true;
	}

	IEnumerator flaskCapBtn()
	{
		GameObject.Find("flaskCap").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("flaskCap"), iTween.Hash("x",1f,"y",1f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("flaskCap"), iTween.Hash("y",2.22f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds (1f);
		iTween.RotateTo(GameObject.Find("flaskCap"), iTween.Hash("z",-58.5f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (1f);
		iTween.MoveTo(GameObject.Find("flaskCap"), iTween.Hash("x",-1.45f,"y",-0.83f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds(1.5f);
		
		// After reparenting, later local moves of the cap, such as the slide-out in flaskBtn, are
		// relative to the items object.
		GameObject.Find("flaskCap").transform.parent = GameObject.Find("items").transform;
		GameObject.Find("flask1").GetComponent<tk2dButton>().enabled = true;
		iTween.ScaleTo(GameObject.Find("flask1"), iTween.Hash("x",1.15f,"y",1.15f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}

	IEnumerator jarCapBtn()
	{
		GameObject.Find("jarCap").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("jarCap"), iTween.Hash("x",1f,"y",1f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		// First press: lifts the cap, tips it and sets it aside, then unlocks the flask cap.
		if(!jarFlag)
		{
			iTween.MoveTo(GameObject.Find("jarCap"), iTween.Hash("y",2.22f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			yield return new WaitForSeconds (1f);
			iTween.RotateTo(GameObject.Find("jarCap"), iTween.Hash("z",-58.5f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			// Sorting order is 15 while the cap is tipped; the closing branch sets it to 12.
			GameObject.Find("jarCap").GetComponent<SpriteRenderer>().sortingOrder = 15;
			yield return new WaitForSeconds (1f);
			iTween.MoveTo(GameObject.Find("jarCap"), iTween.Hash("x",-1.54f,"y",-0.83f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find("flaskCap").GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(GameObject.Find("flaskCap"), iTween.Hash("x",1.15f,"y",1.15f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		}
		// Second press only, because jarFlag is set at the end of the method and the first press
		// can't fall through into this branch. It recaps the jar, starts fire and smoke, darkens
		// the spoon pieces, records progress and types the result.
		if(jarFlag)
		{
			iTween.MoveTo(GameObject.Find("jarCap"), iTween.Hash("y",2.22f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			yield return new WaitForSeconds (1f);
			iTween.RotateTo(GameObject.Find("jarCap"), iTween.Hash("z",0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find("jarCap").GetComponent<SpriteRenderer>().sortingOrder = 12;
			yield return new WaitForSeconds (1f);
			iTween.MoveTo(GameObject.Find("jarCap"), iTween.Hash("x",-0.04f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			yield return new WaitForSeconds (1f);
			iTween.MoveTo(GameObject.Find("jarCap"), iTween.Hash("y",0.91f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (2f);
			GameObject.Find("FireMobile").GetComponent<ParticleSystem>().Play();
			GameObject.Find("smoking").GetComponent<ParticleSystem>().Play();
			// Scales the spoon pieces' RGB from 1 down to 0 at full alpha, taking them from their
			// own colours to black in about 100 steps.
			float i = 1f;
			while (i >= 0f) {
				foreach(GameObject piece in GameObject.FindGameObjectsWithTag("spoonPieces"))
				{
					piece.GetComponent<SpriteRenderer>().color = new Color(i,i,i,1);
				}
				yield return new WaitForSeconds (0.01f);
				i-= 0.01f;
			}
			GameObject.Find("workDoneParticles").GetComponent<ParticleSystem>().Play();
				// Level rises only while it is 8 or below, so it stops at 9: a stored 8 becomes 9,
				// a stored 9 stays 9, and a missing key reads as 0 and becomes 1.
				int level = PlayerPrefs.GetInt("level");
				if(level <= 8) level++;
				PlayerPrefs.SetInt("level",level);
				// levelCheck grows by one on every completion, with no cap.
				int levelCheck =PlayerPrefs.GetInt("levelCheck");
				levelCheck++;
				PlayerPrefs.SetInt("levelCheck",levelCheck);
			StartCoroutine(AnimateText1(result));
		}
		// Set after either branch, so every press after the first takes the closing branch.
		jarFlag = true;
	}

	IEnumerator AnimateText1(string strComplete)
	{	
		int i = 0;
		// A local variable, so the str field keeps the intro text.
		string str = string.Empty;
		GameObject.Find("Experiment8Result").GetComponent<AudioSource>().Play();
		GameObject.Find("window1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.1f;
		while( i < strComplete.Length )
		{
			str += strComplete[i++];
			GameObject.Find("Text1").GetComponent<Text>().text = str;
			yield return new WaitForSeconds(0.045f);
		}
		GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.3f;
		// The next button appears and becomes clickable only after the whole result text has been
		// typed.
		iTween.ScaleTo(GameObject.Find("nextBtn"), iTween.Hash("x",1.0f,"y",1.0f,"time",1.0f,"easetype",iTween.EaseType.easeInBounce,"islocal",true));
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
	}

	IEnumerator flaskBtn () {
		iTween.ScaleTo(GameObject.Find("flask1"), iTween.Hash("x",1f,"y",1f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		GameObject.Find("flask1").GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(GameObject.Find("flask1"),iTween.Hash("x",0.67f,"y",0.36f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (1f);
		iTween.RotateTo(GameObject.Find("flask1"), iTween.Hash("z",-59.5f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.8f);
		// Swaps the upright liquid sprite for the tilted one as the flask tips.
		GameObject.Find("flaskLiquid").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("flaskTiltLiquid").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("flaskParticles").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pouringSound").GetComponent<AudioSource> ().Play ();
		// Fills the jar image from 0 to 1 in steps of 0.01, roughly 100 waits, while the pouring
		// sound plays.
		float i = 0f;
		while (i <= 1f) {
			jarLiquid.GetComponent<Image> ().fillAmount = i;
			yield return new WaitForSeconds (0.01f);
			i += 0.01f;
		}
		GameObject.Find ("pouringSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("flaskParticles").GetComponent<ParticleSystem> ().Stop ();
		// The flask and its cap both slide out to local x -20 before the candle step unlocks.
		iTween.MoveTo(GameObject.Find("flask1"), iTween.Hash("x",-20.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("flaskCap"), iTween.Hash("x",-20.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1f);
		GameObject.Find("candleCollider").GetComponent<BoxCollider>().enabled = true;
		iTween.MoveTo(GameObject.Find("pair"), iTween.Hash("y",0f,"time",2.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds(2f);
		iTween.ScaleTo(GameObject.Find("candleExp8"), iTween.Hash("x",1.15f,"y",1.15f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("candleExp8").AddComponent<Drag>();
	}

	IEnumerator menuBtn(){
		// The menu button stays disabled for the whole animation: 2 s when opening and 1 s when
		// closing.
		GameObject.Find("menuBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		if(!menuFlag){
			iTween.MoveTo(GameObject.Find("homeBtn"), iTween.Hash("x",-0.73f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo(GameObject.Find("volumeOnBtn"), iTween.Hash("x",-1.46f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo(GameObject.Find("moreGames"), iTween.Hash("x",-2.19f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			menuFlag = true;
			yield return new WaitForSeconds(1f);
			GameObject.Find("homeBtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("moreGames").GetComponent<tk2dButton>().enabled = true;
			// Only the button matching the current state becomes clickable: muted (0) enables
			// volumeOnBtn, and sound on (1) enables volumeOffBtn.
			if(volume == 0){
				GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled = true;
			}
			if(volume == 1){
				GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled = true;
			}
		} else {
			iTween.MoveTo(GameObject.Find("homeBtn"), iTween.Hash("x",0f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo(GameObject.Find("volumeOnBtn"), iTween.Hash("x",0f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo(GameObject.Find("moreGames"), iTween.Hash("x",0f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			// Closing disables all four menu buttons, so the slid-in ones can't be tapped.
			GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("homeBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("moreGames").GetComponent<tk2dButton>().enabled = false;
			menuFlag = false;
		}
		yield return new WaitForSeconds(1f);
		GameObject.Find("menuBtn").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// Unmutes by setting AudioListener.volume, the global listener gain, then swaps which volume
	/// button is clickable and which sprite shows.
	/// </summary>
	void volumeOnBtn ()
	{
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		volume =1;
		AudioListener.volume = 1;
		GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("volumeOnBtn").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("volumeOffBtn").GetComponent<SpriteRenderer>().enabled = false;
	}

	/// <summary>
	/// Mirror of volumeOnBtn: sets the global gain to zero and gives the two buttons and sprites
	/// the opposite states.
	/// </summary>
	void volumeOffBtn ()
	{
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		volume =0;
		AudioListener.volume = 0;
		GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("volumeOnBtn").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("volumeOffBtn").GetComponent<SpriteRenderer>().enabled = true;
	}

	IEnumerator homeBtn ()
	{
		// The short wait lets the click sound start before the loading scene is requested.
		GameObject.Find("homeBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		// The scene number 11 reaches the loading scene through this static field.
		LoadingScene.SceneNumber = 11;
	}
	IEnumerator nextBtn ()
	{
		// Disabled first so repeated taps during the delay don't request more loads.
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber = 11;
	}
	
	IEnumerator moreFun () 
	{
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		// Opens a store page in the external browser after the 0.3 s click delay.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.games");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
