/*
 * Runs one level's scripted sequence and its pause menu. Start waits half a second and then types
 * out the intro text, ducking the background music. Once the text is done, the scene slides in and
 * bottle1 is made draggable. The collider script reacts to the drops. When the paisaa button it
 * enables is used, paisaFun saves level progress and types the result text, which leads to the
 * next button. The other methods open and close the side menu, switch audio on and off, and leave
 * the scene through the loading scene. menuFlag and volume are the state these methods share.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class experiment6 : MonoBehaviour {

	/// <summary>
	/// True while the side menu is slid out. menuBtn flips it, and the end of the intro resets it
	/// to false.
	/// </summary>
	private bool menuFlag;
	/// <summary>
	/// 1 means sound on and 0 means off. menuBtn reads it to choose which volume button to make
	/// clickable. It stays at its default of 0 until the intro sets it to 1.
	/// </summary>
	private int volume;
	/// <summary>
	/// Start passes the inspector value to AnimateText, which clears this field and refills it one
	/// character at a time. The loop reads the text through its own parameter, so clearing the
	/// field does not cut the text short.
	/// </summary>
	public string str;
	/// <summary>
	/// Text typed out by AnimateText1 once paisaFun runs.
	/// </summary>
	public string result;

	// Use this for initialization
	IEnumerator Start () {
		// Forces a 3:2 view, so the fixed local positions used by the tweens below line up on any
		// screen.
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BOTTOM);

		yield return new WaitForSeconds(0.5f);

		StartCoroutine (AnimateText(str));
	}
	/// <summary>
	/// Adds one character every 0.045 s, so a 40-character text takes about 1.8 s. It then holds
	/// the text for 3 s before clearing the intro and setting up the first drag step. The
	/// background music drops to 0.1 while the voice clip plays and goes back to 0.3 afterwards.
	/// </summary>
	IEnumerator AnimateText(string strComplete)
	{
		int i = 0;
		str = string.Empty;
		GameObject.Find ("Experiment6Sound").GetComponent<AudioSource>().Play ();
		GameObject.Find ("bgSound").GetComponent<AudioSource>().volume = 0.1f;
		while (i < strComplete.Length) {
			str += strComplete[i++];
			GameObject.Find ("Text").GetComponent<Text>().text = str;
			yield return new WaitForSeconds(0.045f);
				}

		yield return new WaitForSeconds (3);
		GameObject.Find ("Text").GetComponent<Text>().enabled = false;


		GameObject.Find ("window").GetComponent<SpriteRenderer>().enabled = false;
		iTween.MoveTo (GameObject.Find ("table"),iTween.Hash("y",-3.63f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		GameObject.Find ("bgSound").GetComponent<AudioSource>().volume = 0.3f;
		yield return new WaitForSeconds (0.2f);
		volume = 1;
		menuFlag = false;

		// The paisaa button stays off here. The collider script turns it on only after bottle2 has
		// been dropped on its target.
		GameObject.Find ("paisaa").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo (GameObject.Find ("buttons"),iTween.Hash("x",1f,"y",1f,"time",2,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));

		iTween.MoveTo (GameObject.Find ("leftSide1"),iTween.Hash("y",0f,"time",2,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds(1);
		GameObject.Find ("click").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(1);
		// The Animator is turned off before the pulsing scale tween starts, so from here only the
		// tween drives bottle1.
		GameObject.Find ("bottle1").GetComponent<Animator>().enabled = false;
		iTween.ScaleTo (GameObject.Find ("bottle1"),iTween.Hash("x",0.82f,"y",0.69f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		// Makes bottle1 draggable. The collider script destroys this Drag when bottle1 reaches
		// bottle1Collider.
		GameObject.Find ("bottle1").AddComponent<Drag>();
	}
	/// <summary>
	/// Disables the button first so it cannot start a second run. It sends paisaa off to x 6.5, and
	/// after 2 s it plays particles, saves progress and starts the result text.
	/// </summary>
	IEnumerator paisaFun(){
		GameObject.Find ("paisaa").GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo (GameObject.Find ("paisaa"),iTween.Hash("x",6.5f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		GameObject.Find ("suckSound").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(2);
		GameObject.Find ("workDoneParticles").GetComponent<ParticleSystem>().Play ();
		// level goes up only while it is 6 or less, so it tops out at 7. For example, 5 becomes 6
		// and 7 stays 7.
		int level = PlayerPrefs.GetInt ("level");if(level <= 6) level++;PlayerPrefs.SetInt ("level",level);
		// levelCheck has no cap and goes up by one on every run.
		int levelCheck = PlayerPrefs.GetInt ("levelCheck");levelCheck++;PlayerPrefs.SetInt ("levelCheck",levelCheck);
		StartCoroutine (AnimateText1 (result));

	}
	/// <summary>
	/// Works like AnimateText, but its local str hides the field, so the intro text kept in the
	/// field is left alone. The next button is scaled in and enabled only after the last character.
	/// </summary>
	IEnumerator AnimateText1(string strComplete)
	{
		int i = 0;
		string str = string.Empty;
		GameObject.Find ("Experiment6Result").GetComponent<AudioSource>().Play ();
		GameObject.Find ("window1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("bgSound").GetComponent<AudioSource>().volume = 0.1f;
		while (i < strComplete.Length) {
			str += strComplete[i++];
			GameObject.Find ("Text1").GetComponent<Text>().text = str;
			yield return new WaitForSeconds(0.045f);
		}
		GameObject.Find ("bgSound").GetComponent<AudioSource>().volume = 0.3f;
		iTween.ScaleTo (GameObject.Find ("nextBtn"),iTween.Hash("x",1,"y",1,"time",1,"easetype",iTween.EaseType.easeInBounce,"islocal",true));
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = true;
	}
	/// <summary>
	/// Waits for the toggle to finish. menuBtn is disabled for the whole animation and turned back
	/// on at the end, so a tap during the slide cannot reverse it halfway. Opening takes 2 s in
	/// total and closing takes 1 s.
	/// </summary>
	IEnumerator menuBtn(){
		GameObject.Find ("menuBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		if (!menuFlag) {
			// The three buttons slide left to x -0.73, -1.46 and -2.19, spaced 0.73 apart, and are
			// made clickable only after the 1 s slide.
			iTween.MoveTo (GameObject.Find ("homeBtn"),iTween.Hash("x",-0.73f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo (GameObject.Find ("volumeOnBtn"),iTween.Hash("x",-1.46f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo (GameObject.Find ("moreGames"),iTween.Hash("x",-2.19f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			menuFlag = true;
			yield return new WaitForSeconds(1);
			GameObject.Find ("homeBtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find ("moreGames").GetComponent<tk2dButton>().enabled = true;
			// Only the button that changes the current state is made clickable: with sound on,
			// volume is 1 and volumeOffBtn is enabled.
			if(volume==0){
				GameObject.Find ("volumeOnBtn").GetComponent<tk2dButton>().enabled = true;
			}
			if(volume==1){
				GameObject.Find ("volumeOffBtn").GetComponent<tk2dButton>().enabled = true;
			}
		}
		else{
			iTween.MoveTo (GameObject.Find ("homeBtn"),iTween.Hash("x",0,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo (GameObject.Find ("volumeOnBtn"),iTween.Hash("x",0,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo (GameObject.Find ("moreGames"),iTween.Hash("x",0,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			// Closing disables both volume buttons and home/more games whatever the volume state,
			// so nothing in the hidden menu can be clicked.
			GameObject.Find ("volumeOnBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find ("volumeOffBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find ("homeBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find ("moreGames").GetComponent<tk2dButton>().enabled = false;
			menuFlag = false;
		}
		yield return new WaitForSeconds(1);
		GameObject.Find ("menuBtn").GetComponent<tk2dButton>().enabled = true;
	}
	/// <summary>
	/// Sets the global AudioListener volume and swaps which of the two volume buttons is both
	/// visible and clickable. volumeOffBtn below is its exact mirror.
	/// </summary>
	void volumeOnBtn(){
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		volume = 1;
		AudioListener.volume = 1;
		GameObject.Find ("volumeOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("volumeOffBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("volumeOnBtn").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("volumeOffBtn").GetComponent<SpriteRenderer>().enabled = false;
	}
	void volumeOffBtn(){
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		volume = 0;
		AudioListener.volume = 0;
		GameObject.Find ("volumeOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("volumeOffBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("volumeOnBtn").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("volumeOffBtn").GetComponent<SpriteRenderer>().enabled = true;
	}
	/// <summary>
	/// Disables itself so a double tap cannot load twice. The 0.3 s wait lets the slide sound play.
	/// Application.LoadLevel finishes at the end of the frame, so the SceneNumber set right after
	/// the call is already in place when the loading scene runs.
	/// </summary>
	IEnumerator homeBtn(){
		GameObject.Find ("homeBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel ("loadingScene");LoadingScene.SceneNumber=11;
	}
	/// <summary>
	/// Same pattern as homeBtn, but it gives the loading scene a different SceneNumber.
	/// </summary>
	IEnumerator nextBtn(){
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel ("loadingScene");LoadingScene.SceneNumber=7;
	}
	/// <summary>
	/// Plays the slide sound and waits 0.3 s before opening the store page with
	/// Application.OpenURL.
	/// </summary>
	IEnumerator moreFun(){
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.torvevel");
	}
	void Update () {
		
	}
}
