/*
 * Runs the level-select screen, with eight level panels shown one at a time and eight numbered
 * level buttons unlocked from saved progress. Awake reads the reached level from PlayerPrefs,
 * hides the lock sprite and enables the button for each level up to it, and disables the back
 * arrow because the first panel is showing. nextBtn and backBtn are coroutines that slide the
 * current panel out, shift shownLevel by one and slide the neighbouring panel in. They also
 * animate the top and bottom bars and set the arrows' alpha and enabled state for the new
 * position. Each levelN coroutine loads loadingScene and stores its own number in
 * LoadingScene.SceneNumber.
 */
using UnityEngine; 
using System.Collections; 
  
public class selectionScript  : MonoBehaviour {
    
	
	
	/// <summary>
	/// These are the panels indexed by shownLevel, which runs from 0 to 7, so the arrow handling
	/// needs at least eight entries.
	/// </summary>
	public GameObject[] levels;
    /// <summary>
    /// This is the index of the panel that is currently centred.
    /// </summary>
    int shownLevel=0;
	
	/// <summary>
	/// This is the highest unlocked level. The loops cap it at 8, so a larger saved value simply
	/// unlocks every button.
	/// </summary>
	int levelVar;
	
	
void Awake(){
		
		
		shownLevel=0;
		// Half alpha marks the back arrow as unavailable on the first panel.
		GameObject.Find("backBtn").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,.5f);
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled=false;
		
		   
		// Every level button starts disabled, and only the unlocked ones are enabled again below.
		// The buttons are found by their GameObject names "1" to "8".
		for (int i=1; i<=8; i++)
		{
		GameObject.Find(""+i).GetComponent<tk2dButton>().enabled=false;
		}
		     
		// PlayerPrefs.GetInt returns 0 for a missing key, so when nothing has been saved both
		// values are 0.
		levelVar =PlayerPrefs.GetInt("level");
		int levelCheck =PlayerPrefs.GetInt("levelCheck");
		
		
		// With levelCheck at 0, progress falls back to level 1. For example, saved level 3 with
		// levelCheck 1 unlocks buttons 1 to 3, while saved level 3 with levelCheck 0 unlocks only
		// button 1.
		if(levelCheck==0){levelVar=1;   }
		
   
		
		// Writing the value back keeps the stored level equal to what was unlocked, including the
		// fallback to 1.
		PlayerPrefs.SetInt("level",levelVar);
		Debug.Log(levelVar);
		
		
		
		
		for( int i=1; i<=levelVar && i<=8; i++) 
		{
		GameObject.Find("lock"+i).GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find(""+i).GetComponent<tk2dButton>().enabled=true;
		}
		
		
	
	}
	

   void Start () {
	    
	   
	}
	  
	//Arrow Btn 
	
	IEnumerator nextBtn(){				
		
		// The bars open outward to ±5.39 here, and the pair of tweens after the 0.1 s wait sends
		// them back to ±4.6.
		iTween.MoveTo(GameObject.Find("top"),iTween.Hash("y",5.39f,"time",1f,"easetype",iTween.EaseType.easeOutElastic,"islocal",true));
		iTween.MoveTo(GameObject.Find("down"),iTween.Hash("y",-5.39f,"time",1f,"easetype",iTween.EaseType.easeOutElastic,"islocal",true));
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("spring").GetComponent<AudioSource>().Play();
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled=true;
		// The current panel leaves to x = -7.96, and the next one arrives at x = 0.074, the same
		// centre position that backBtn uses.
		iTween.MoveTo(levels[shownLevel],iTween.Hash("x",-7.96f,"time",0.5f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		shownLevel++;
		iTween.MoveTo(levels[shownLevel],iTween.Hash("x",0.074f,"time",0.5f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		 	// At index 7, the last panel, the next arrow is dimmed and disabled so shownLevel
		 	// cannot move past the end of levels. Any other index restores full alpha.
		 	if(shownLevel!=7){
		GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("backBtn").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled=true;
		}else 
		{GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled=true;}
		
		
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("top"),iTween.Hash("y",4.6f,"time",1f,"easetype",iTween.EaseType.easeInElastic,"islocal",true));
		iTween.MoveTo(GameObject.Find("down"),iTween.Hash("y",-4.6f,"time",1f,"easetype",iTween.EaseType.easeInElastic,"islocal",true));
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("spring").GetComponent<AudioSource>().Play();        
    	// Only the unlocked level buttons are enabled again, the same capped range that Awake
    	// enabled.
    	for (int i=1; i<=levelVar && i<=8; i++)
		{
		GameObject.Find(""+i).GetComponent<tk2dButton>().enabled=true;
		}  
	}
	
	IEnumerator backBtn(){				
		
		iTween.MoveTo(GameObject.Find("top"),iTween.Hash("y",5.39f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"islocal",true));
		iTween.MoveTo(GameObject.Find("down"),iTween.Hash("y",-5.39f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"islocal",true));
		GameObject.Find("spring").GetComponent<AudioSource>().Play();
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		// This mirrors nextBtn: the current panel leaves to the right at x = 8.68, and the
		// previous one returns to the centre.
		iTween.MoveTo(levels[shownLevel],iTween.Hash("x",8.68f,"time",0.5f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		shownLevel--;
		iTween.MoveTo(levels[shownLevel],iTween.Hash("x",0.074f,"time",0.5f,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
		// At index 0 the back arrow is dimmed and disabled, which keeps shownLevel from going
		// below zero.
		if(shownLevel!=0){
		GameObject.Find("backBtn").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=true;
		}
		else 
		{GameObject.Find("backBtn").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,.5f);
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=true;
		}
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("top"),iTween.Hash("y",4.6,"time",1f,"easetype",iTween.EaseType.easeInElastic,"islocal",true));
		iTween.MoveTo(GameObject.Find("down"),iTween.Hash("y",-4.6f,"time",1f,"easetype",iTween.EaseType.easeInElastic,"islocal",true));
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("spring").GetComponent<AudioSource>().Play();
		for (int i=1; i<=levelVar && i<=8; i++)
		{
		GameObject.Find(""+i).GetComponent<tk2dButton>().enabled=true;
		}     
	}
	
	


	
	
	/// <summary>
	/// Each levelN coroutine disables its own button, plays the slide sound, waits 0.3 s, then
	/// loads loadingScene and stores N in SceneNumber. For example, level5 stores 5.
	/// </summary>
	IEnumerator level1(){
		GameObject.Find("1").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=1; 
	}
	 IEnumerator level2(){
		GameObject.Find("2").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=2; 
	}
	 IEnumerator level3(){
		GameObject.Find("3").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=3;  
	}
	 IEnumerator level4(){
		GameObject.Find("4").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=4;  
	}
	 IEnumerator level5(){
		GameObject.Find("5").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=5;  
	}
	 IEnumerator level6(){
		GameObject.Find("6").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=6;  
	}
	 IEnumerator level7(){
		GameObject.Find("7").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=7;  
	}
	 IEnumerator level8(){
		GameObject.Find("8").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("slide").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("loadingScene");
		LoadingScene.SceneNumber=8;  
	}

	
void Update () {
	    }
	
}
