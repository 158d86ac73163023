/*
 * Runs the opening part of the next level and its pause menu. Start freezes the chipsCan1 and
 * lighter animations, waits half a second and types out the intro text. The scene is then set up,
 * and the can is made draggable with a pulsing scale. pumpOnBtn plays the balloon inflation for a
 * fixed 4 s, then slides in the next panel, makes the lighter draggable and enables screwCollider.
 * The menu, volume, home, next and more games handlers share menuFlag and volume in the same way
 * as in experiment6.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class experiment7 : MonoBehaviour {

	/// <summary>
	/// True while the side menu is out. menuBtn toggles it, and the end of the intro resets it.
	/// </summary>
	private bool menuFlag;
	/// <summary>
	/// 1 for sound on and 0 for off. It is set to 1 when the intro ends and read by menuBtn.
	/// </summary>
	private int volume;
	/// <summary>
	/// Inspector text for the intro. AnimateText clears and rebuilds it while reading the original
	/// through its parameter.
	/// </summary>
	public string str;

	// Use this for initialization
	IEnumerator Start () {
		Camera.main.aspect = 1.5f;
		// chipsCan1 and lighter are frozen from the start. Other animators in the scene are
		// stopped only after the intro text.
		GameObject.Find ("chipsCan1").GetComponent<Animator>().enabled = false;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BOTTOM);
		GameObject.Find ("lighter").GetComponent<Animator>().enabled = false;

		yield return new WaitForSeconds(0.5f);

		StartCoroutine (AnimateText(str));
	}
	/// <summary>
	/// Types the intro at 0.045 s per character, holds it for 3 s, then lowers the table and
	/// restores the music from 0.1 to 0.3. The can is made draggable only 2 s after the side panel
	/// starts moving in.
	/// </summary>
	IEnumerator AnimateText(string strComplete)
	{
		int i = 0;
		str = string.Empty;
		GameObject.Find ("Experiment7Sound").GetComponent<AudioSource>().Play ();
		GameObject.Find ("bgSound").GetComponent<AudioSource>().volume = 0.1f;

		while (i < strComplete.Length) {
			str += strComplete[i++];
			GameObject.Find ("Text").GetComponent<Text>().text = str;
			yield return new WaitForSeconds(0.045f);
		}
		yield return new WaitForSeconds (3);
		GameObject.Find ("Text").GetComponent<Text>().enabled = false;
		iTween.MoveTo (GameObject.Find ("table"),iTween.Hash("y",-3.63f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		GameObject.Find ("bgSound").GetComponent<AudioSource>().volume = 0.3f;

		yield return new WaitForSeconds (0.2f);
		volume = 1;
		menuFlag = false;
		// The balloon and screw animations are stopped here. pumpOnBtn turns the balloon animator
		// back on only while the pump runs.
		GameObject.Find ("animatedBaloon").GetComponent<Animator>().enabled = false;
		iTween.ScaleTo (GameObject.Find ("buttons"),iTween.Hash("x",1f,"y",1f,"time",2,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		GameObject.Find ("screw").GetComponent<Animator>().enabled = false;
		iTween.MoveTo (GameObject.Find ("leftSide1"),iTween.Hash("y",0f,"time",2,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds(1);
		GameObject.Find ("click").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(1);
		// The can pulses between its current scale and 0.6 x 0.57 in a loop to mark it as the next
		// thing to drag.
		iTween.ScaleTo (GameObject.Find ("can"),iTween.Hash("x",0.6f,"y",0.57f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find ("can").AddComponent<Drag>();
	}
	/// <summary>
	/// Shrinks and disables its own button so the pump can only be started once.
	/// </summary>
	IEnumerator pumpOnBtn(){
		iTween.ScaleTo (GameObject.Find ("pumpOnBtn"),iTween.Hash("x",0.8f,"y",0.8f,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		GameObject.Find ("pumpOnBtn").GetComponent<tk2dButton>().enabled=false;

		// A ping-pong shake on airPump1 runs while the balloon inflates and is ended by the
		// zero-strength shake further down.
		iTween.ShakeRotation (GameObject.Find ("airPump1"),iTween.Hash("z",-0.4f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));

		yield return new WaitForSeconds (1);
		GameObject.Find ("animatedBaloon").GetComponent<Animator>().enabled = true;
		GameObject.Find ("baloonSound").GetComponent<AudioSource>().Play ();
		// The balloon animator and its sound run for a fixed 4 s and are then both stopped,
		// leaving the balloon in whatever frame it reached.
		yield return new WaitForSeconds (4);
		GameObject.Find ("animatedBaloon").GetComponent<Animator>().enabled = false;
		GameObject.Find ("baloonSound").GetComponent<AudioSource>().Stop ();
		iTween.ShakeRotation (GameObject.Find ("airPump1"),iTween.Hash("z",0f,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo (GameObject.Find ("rightSide2"),iTween.Hash("y",0f,"time",2,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		iTween.MoveTo (GameObject.Find ("airPump1"),iTween.Hash("x",-1.3f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		iTween.ScaleTo (GameObject.Find ("lighter"),iTween.Hash("x",0.77f,"y",0.6f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find ("lighter").AddComponent<Drag>();
		// screwCollider is enabled only now, so its drop target cannot trigger before the pump
		// step is done.
		GameObject.Find ("screwCollider").GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Toggles the side menu. menuBtn stays disabled for the whole slide, 2 s when opening and 1 s
	/// when closing, so taps cannot interrupt it. When opening, only the volume button matching the
	/// current state becomes clickable.
	/// </summary>
	IEnumerator menuBtn(){
		GameObject.Find ("menuBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		if (!menuFlag) {
			iTween.MoveTo (GameObject.Find ("homeBtn"),iTween.Hash("x",-0.73f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo (GameObject.Find ("volumeOnBtn"),iTween.Hash("x",-1.46f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			iTween.MoveTo (GameObject.Find ("moreGames"),iTween.Hash("x",-2.19f,"time",1,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
			menuFlag = true;
			yield return new WaitForSeconds(1);
			GameObject.Find ("homeBtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find ("moreGames").GetComponent<tk2dButton>().enabled = true;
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
			// Closing disables every menu button whatever the volume state.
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
	/// Turns global audio on and makes volumeOffBtn the visible and clickable one. volumeOffBtn
	/// below does the reverse.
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
	/// Disables itself against double taps. The 0.3 s wait lets the slide sound play. The
	/// SceneNumber assigned after Application.LoadLevel is in place because the load finishes at
	/// the end of the frame.
	/// </summary>
	IEnumerator homeBtn(){
		GameObject.Find ("homeBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel ("loadingScene");LoadingScene.SceneNumber=11;
	}
	/// <summary>
	/// Same as homeBtn, but it gives the loading scene a different SceneNumber.
	/// </summary>
	IEnumerator nextBtn(){
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel ("loadingScene");LoadingScene.SceneNumber=8;
	}
	/// <summary>
	/// Plays the slide sound, then after 0.3 s opens the store page through Application.OpenURL.
	/// </summary>
	IEnumerator moreFun(){
		GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.torvevel");
	}
	void Update () {
		
	}
}
