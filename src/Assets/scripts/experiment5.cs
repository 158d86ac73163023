/*
 * Runs one scene: after a half-second pause it types the serialized str text out one character at
 * a time, then hides it, tweens the table, buttons and left side into place, and finally makes the
 * bottle pulse and draggable. The menu, volume, home, next and moreFun handlers share two fields:
 * menuFlag records whether the slide-out menu is open, and volume (1 on, 0 off) decides which
 * volume button becomes clickable when the menu opens. The menu, home and next handlers disable
 * their own tk2dButton before acting, and menuBtn re-enables its button after a one-second wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class experiment5 : MonoBehaviour {
	private bool menuFlag;
	private int volume;
	public string str;
	
	 IEnumerator Start () {
		
		// Fixes the main camera at a 3:2 width-to-height ratio whatever the real screen shape is.
		Camera.main.aspect=1.5f;
		
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCentre);
		
		yield return new WaitForSeconds(0.5f);
		// str is passed before AnimateText clears it, so the value set on the component becomes
		// the full text to type.
		StartCoroutine(AnimateText(str));
	}
	
	IEnumerator AnimateText (string strComplete) {
		int i = 0;
		str = "";
		
		GameObject.Find("Experiment5Sound").GetComponent<AudioSource>().Play();
		// Background sound drops to 0.1 while the narration plays and goes back to 0.3 once the
		// text is hidden.
		GameObject.Find("bgSound").GetComponent<AudioSource>().volume=0.1f;
		// Each pass adds one character and waits 0.045 s, so a 40-character text takes about 1.8 s
		// to appear.
		while (i < strComplete.Length) {
			str += strComplete[i++];
			GameObject.Find("Text").GetComponent<Text>().text = str;
			yield return new WaitForSeconds(0.045f);
		}
		yield return new WaitForSeconds(2);
		GameObject.Find("Text").GetComponent<Text>().enabled=false;
		iTween.MoveTo(GameObject.Find("table"), iTween.Hash ("y",-3.63f ,"time", 1f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
		GameObject.Find("bgSound").GetComponent<AudioSource>().volume=0.3f;
		yield return new WaitForSeconds(0.2f);
		// Marks sound as on and the menu as closed, the state that menuBtn reads.
		volume=1;
		menuFlag=false;
		GameObject.Find("screw").GetComponent<Animator>().enabled=false;
		
				iTween.ScaleTo(GameObject.Find("buttons"), iTween.Hash ("x", 1f,"y",1f, "time", 2f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
		iTween.MoveTo(GameObject.Find("leftSide"), iTween.Hash ("y", 0f,"time", 2f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
		 
		yield return new WaitForSeconds(1);
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(1);
		iTween.ScaleTo(GameObject.Find("bottle"), iTween.Hash("x",1.15f,"y", 1.15f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong, "islocal", true));
		
		// Drag is added only after the pulsing starts, so the bottle cannot be dragged during the
		// intro.
		GameObject.Find("bottle").AddComponent<Drag>();
	}
	
	
	IEnumerator menuBtn () {
		GameObject.Find("menuBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		// Opening slides the three buttons left in steps of 0.73 and enables them only after the
		// one-second slide.
		if (!menuFlag) {
			
			iTween.MoveTo(GameObject.Find("homeBtn"), iTween.Hash ("x",-0.73f ,"time", 1f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			iTween.MoveTo(GameObject.Find("volumeOnBtn"), iTween.Hash ("x",-1.46f ,"time", 1f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			iTween.MoveTo(GameObject.Find("moreGames"), iTween.Hash ("x",-2.19f ,"time", 1f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			menuFlag=true;
			yield return new WaitForSeconds(1f);
			GameObject.Find("homeBtn").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("moreGames").GetComponent<tk2dButton>().enabled=true;
			// A volume of 0 means sound is off, so the button that turns it back on becomes
			// clickable.
			if (volume==0) {
				GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled=true;
			}
			if (volume==1) {
				GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled=true;
			}
		} else {
			iTween.MoveTo(GameObject.Find("homeBtn"), iTween.Hash ("x",0f ,"time", 1f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			iTween.MoveTo(GameObject.Find("volumeOnBtn"), iTween.Hash ("x",0f ,"time", 1f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			iTween.MoveTo(GameObject.Find("moreGames"), iTween.Hash ("x",0f ,"time", 1f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			// Closing disables all four menu buttons at once, unlike opening, which waits for the
			// slide to finish.
			GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("homeBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("moreGames").GetComponent<tk2dButton>().enabled=false;
			menuFlag=false;
		}
		yield return new WaitForSeconds(1f);
		GameObject.Find("menuBtn").GetComponent<tk2dButton>().enabled=true;
	}
	

	void volumeOnBtn () {
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		volume=1;
		AudioListener.volume = 1.0f;
		GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("volumeOnBtn").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("volumeOffBtn").GetComponent<SpriteRenderer>().enabled=false;
	}
	
	void volumeOffBtn () {
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		volume=0;
		AudioListener.volume = 0;
		GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("volumeOnBtn").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("volumeOffBtn").GetComponent<SpriteRenderer>().enabled=true;
	}
	
	
	IEnumerator homeBtn () {
		GameObject.Find("homeBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		// Home and next both load loadingScene and store a scene number in
		// LoadingScene.SceneNumber: 11 here, 6 in nextBtn.
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=11;
	}
	
	IEnumerator nextBtn () {
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=6;
	}
	
	/// <summary>
	/// The 0.3 s wait gives the slide sound time to start before the external page opens.
	/// </summary>
	IEnumerator moreFun () {
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.torvevel");
	}

	void Update () {
	
	}
}
