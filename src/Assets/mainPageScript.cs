/*
 * Animates the main menu into place when the scene starts, and handles the menu's sound toggle,
 * scene change and store links. Start is a coroutine: it starts the background music, drops the
 * props in with staggered local-position tweens, slides the characters in, pops the buttons up by
 * scaling, and finally leaves the title and two buttons on endless ping-pong tweens. The two
 * volume methods mirror each other, swapping which volume button is clickable and which sprite is
 * visible. Nothing in this class calls its non-public methods.
 */
using UnityEngine;
using System.Collections;

public class mainPageScript : MonoBehaviour {
	IEnumerator Start () {
		GameObject.Find("bgSound").GetComponent<AudioSource>().Play();
		// character3's Animator stays off until the props and other characters are moving in, and
		// is switched back on after the 0.5 s pause.
		GameObject.Find("character3").GetComponent<Animator>().enabled=false;
		iTween.MoveTo(GameObject.Find("table"),iTween.Hash("y",-3.73f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		// Each 0.2 s wait staggers the one-second tweens so they overlap: the table starts first,
		// and character2 starts 1.0 s after it.
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("stand"),iTween.Hash("y",-1.02f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("testTubes"),iTween.Hash("y",-1.55f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));	
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("balancer"),iTween.Hash("y",-1.46f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds(0.2f);	
		iTween.MoveTo(GameObject.Find("character1"),iTween.Hash("x",2.75f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		iTween.MoveTo(GameObject.Find("character33"),iTween.Hash("x",-0.15f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("character2"),iTween.Hash("x",-2.87f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("character3").GetComponent<Animator>().enabled=true;
		iTween.MoveTo(GameObject.Find("tittle"),iTween.Hash("x",-2.16f,"y",2.3f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		// These scale tweens bring the buttons up to full size, and the idle loops below start 0.6
		// s later.
		iTween.ScaleTo(GameObject.Find("moreGames"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeInBounce,"islocal",true));
		iTween.ScaleTo(GameObject.Find("rateUs"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeInBounce,"islocal",true));
		iTween.ScaleTo(GameObject.Find("volumeOnBtn"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInBounce,"islocal",true));
		iTween.ScaleTo(GameObject.Find("play"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInBounce,"islocal",true));
		yield return new WaitForSeconds(0.6f);
		// pingPong loops keep running, so the title rocks back and forth toward z = 5 degrees and
		// the two buttons pulse between scale 1 and 1.1.
		iTween.RotateTo(GameObject.Find("tittle"),iTween.Hash("z",5f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.ScaleTo(GameObject.Find("moreGames"),iTween.Hash("x",1.1f,"y",1.1f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.ScaleTo(GameObject.Find("rateUs"),iTween.Hash("x",1.1f,"y",1.1f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}

	void volumeOnBtn (){
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		// AudioListener.volume scales all audio at once, and 1 is full volume.
		AudioListener.volume  = 1f;
		GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled=true; 
		GameObject.Find("volumeOnBtn").GetComponent<SpriteRenderer>().enabled=true;  
		GameObject.Find("volumeOffBtn").GetComponent<SpriteRenderer>().enabled=false;  
	}

	void volumeOffBtn (){
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		// A global listener volume of 0 mutes all audio until volumeOnBtn sets it back to 1.
		AudioListener.volume  = 0f; 
		GameObject.Find("volumeOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("volumeOffBtn").GetComponent<tk2dButton>().enabled=false;  
		GameObject.Find("volumeOnBtn").GetComponent<SpriteRenderer>().enabled=false;  
		GameObject.Find("volumeOffBtn").GetComponent<SpriteRenderer>().enabled=true;
	}	



	 IEnumerator showNextScene(){            
		// The button is disabled first so it cannot start the transition again during the 0.3 s
		// wait.
		GameObject.Find("playBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		// The target scene number is handed over through the static LoadingScene.SceneNumber,
		// which is set in the same frame as the load call.
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=11; 
	}
	
	public void rateUs(){
		// Opens a store listing page through the platform's URL handler.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
	}

	public void moreFun(){
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.example");
	}

	
	void Update () {             
      
    }  
}
