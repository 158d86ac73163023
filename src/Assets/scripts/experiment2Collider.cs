/*
 * Runs a three-stage paper, bottle and fire sequence driven by trigger hits, plus a typed-out
 * result message. One script serves several scene objects, and each branch of the trigger handler
 * runs only when this object's name and the other collider's name or tag form the expected pair.
 * Progress is kept in shared counters on GameManager.Instance: experiment2Count gates the marker
 * after two pickups, and dotsCount gates paperWorkDone. That coroutine makes waterBottle
 * draggable. Dropping it on its collider runs the fire sequence, saves level progress to
 * PlayerPrefs and starts AnimateText1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class experiment2Collider : MonoBehaviour
{
	/// <summary>
	/// Message typed out by AnimateText1 at the end of the fire sequence; as a public field it is
	/// set in the Inspector.
	/// </summary>
	public string result;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	/// <summary>
	/// Declared as a coroutine so each branch can wait between steps, with fades and timed tweens
	/// running inside the trigger callback. The marker check is a separate if from the else-if
	/// chain below, so a collision is tested against both.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider col)
	{
		if(this.transform.gameObject.name == "marker" && col.gameObject.tag == "dots")
		{
			// Disabling the dot's collider ensures each dot raises dotsCount only once, however
			// often the marker passes over it.
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			GameManager.Instance.dotsCount++;
			// Exact equality fires paperWorkDone once, on the 320th distinct dot; paperWorkDone
			// resets the counter to 0.
			if(GameManager.Instance.dotsCount == 320)
			{
				StartCoroutine(paperWorkDone());
			}
		}
	
		// Paper pickup stage; it shares experiment2Count with the water branch below.
		if(this.transform.gameObject.name == "paperCollider" && col.gameObject.name == "paper")
		{
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			GameManager.Instance.experiment2Count++;
			// Turning off this trigger's own collider keeps the branch from running again.
			this.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			
			// Alpha rises in 0.01 steps, about 100 iterations of at least 0.01 s each, so the
			// fade-in takes roughly a second or more depending on frame rate.
			for(float i = 0; i <= 1; i += 0.01f)
			{	
				GameObject.Find("paperSheet").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			// Whichever of the paper and water branches finishes second sees a count of 2. It
			// resets the count and starts the pulsing, draggable marker, whatever order the two
			// were done in.
			if(GameManager.Instance.experiment2Count == 2)
			{
				GameManager.Instance.experiment2Count = 0;
				GameObject.Find("markerLine").GetComponent<SpriteRenderer>().enabled = true;
				iTween.ScaleTo (GameObject.Find("marker"),iTween.Hash("x",1.15f,"y",1.15f, "time",1.0f, "easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
				GameObject.Find("openMarker").AddComponent<Drag>();
			}
			
			iTween.MoveTo (GameObject.Find("leftSide1"), iTween.Hash("y",0f, "time",2f, "easetype",iTween.EaseType.easeInOutElastic, "islocal", true));
			// The click sound is delayed one second into the two-second slide of leftSide1.
			yield return new WaitForSeconds(1f);
			GameObject.Find("click").GetComponent<AudioSource>().Play();
		}
		
		else if(this.transform.gameObject.name == "bottleCollider" && col.gameObject.name == "water")
		{	
			// Water pickup stage, the same pattern as the paper branch but also moving "sign" and
			// fading in waterBottle.
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			iTween.MoveTo (GameObject.Find("sign"), iTween.Hash("x", 0.11f, "y", -1.89f, "time",0.1f, "easetype",iTween.EaseType.linear, "islocal", true));
			GameManager.Instance.experiment2Count++;
			this.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			
			for(float i = 0; i <= 1; i += 0.01f)
			{	
				GameObject.Find("waterBottle").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
				yield return new WaitForSeconds(0.01f);
			}
			
			if(GameManager.Instance.experiment2Count == 2)
			{
				GameManager.Instance.experiment2Count = 0;
				GameObject.Find("markerLine").GetComponent<SpriteRenderer>().enabled = true;
				iTween.ScaleTo (GameObject.Find("marker"),iTween.Hash("x",1.15f,"y",1.15f, "time",1.0f, "easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));			
				GameObject.Find("openMarker").AddComponent<Drag>();
			}
			iTween.MoveTo (GameObject.Find("leftSide2"), iTween.Hash("y",0f, "time",2f, "easetype",iTween.EaseType.easeInOutElastic, "islocal", true));
			yield return new WaitForSeconds(1f);
			GameObject.Find("click").GetComponent<AudioSource>().Play();
		}
		
		else if(this.transform.gameObject.name == "wateBottleCollider" && col.gameObject.name == "waterBottle")
		{
			// Final stage: the bottle dropped on its collider after paperWorkDone has made it
			// draggable.
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			
			this.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
			// Removing Drag stops the player moving the bottle while it is scaled, moved and
			// rotated into place.
			Destroy(col.gameObject.GetComponent<Drag>());
			
			
			
			iTween.ScaleTo (GameObject.Find("waterBottle"),iTween.Hash("x",2f,"y",2.2f, "time",0.1f, "easetype",iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo (GameObject.Find("waterBottle"), iTween.Hash("x",-0.29f, "y",-0.8f,"time",1f, "easetype",iTween.EaseType.linear, "islocal", true));
			
			iTween.RotateTo (GameObject.Find("waterBottle"), iTween.Hash("z", -90f, "time",1f, "easetype",iTween.EaseType.linear, "islocal", true));
			// The two-second wait lets the one-second move, rotate and scale tweens finish before
			// the star and fade begin.
			yield return new WaitForSeconds(2f);
			
			iTween.ScaleTo (GameObject.Find("shinningStar"), iTween.Hash("x", 1f,"y",1f, "time",5f, "easetype",iTween.EaseType.easeInOutElastic, "islocal", true));
			// A 0.005 step gives about 200 iterations at 0.01 s, roughly two seconds or more.
			for(float i = 0; i <= 1; i += 0.005f)
			{
				GameObject.Find("raise2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(1f);
			
			GameObject.Find("FireMobile").GetComponent<ParticleSystem>().Play();
			GameObject.Find("fireBurnSound").GetComponent<AudioSource>().Play();
			
			// About 200 iterations at 0.1 s each, so both burn sprites fade in over roughly 20
			// seconds while the fire particles play.
			for(float i = 0; i <= 1; i += 0.005f)
			{
				GameObject.Find("burnPage").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
				GameObject.Find("burnedPage").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
				yield return new WaitForSeconds(0.1f);
			}
			GameObject.Find("FireMobile").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("SmokePar").GetComponent<ParticleSystem>().Play();
			GameObject.Find("workDoneParticles").GetComponent<ParticleSystem>().Play();
			
			// GetInt returns 0 when the key is missing. Only values up to 2 are raised, so level
			// goes 0→1, 2→3, and 3 stays 3.
			int level = PlayerPrefs.GetInt("level");
			if(level <= 2) level++;
            PlayerPrefs.SetInt("level", level);
			
			int levelCheck = PlayerPrefs.GetInt("levelCheck");
			// Unlike level, levelCheck grows with no cap each time this stage completes.
			levelCheck++;
            PlayerPrefs.SetInt("levelCheck", levelCheck);
			StartCoroutine(AnimateText1(result));
		}
	}
	/// <summary>
	/// Types strComplete into Text1 one character every 0.045 s; a 100-character message takes
	/// about 4.5 s. Afterwards it shows and enables nextBtn.
	/// </summary>
	IEnumerator AnimateText1(string strComplete)
    {
        int i = 0;
        string str = string.Empty;

		GameObject.Find("Experiment2Result").GetComponent<AudioSource>().Play();
		GameObject.Find("window1").GetComponent<SpriteRenderer>().enabled = true;
		// Background music is lowered to 0.1 while the result sound and typing run, then set to
		// 0.3 afterwards.
		GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.1f;
        while (i < strComplete.Length)
        {
            str += strComplete[i++];
			GameObject.Find("Text1").GetComponent<Text>().text = str;
            yield return new WaitForSeconds(0.045f);
        }
		GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.3f;
		iTween.ScaleTo (GameObject.Find("nextBtn"), iTween.Hash("x",1f,"y",1f, "time",1f, "easetype",iTween.EaseType.easeInBounce, "islocal", true));
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
    }
	
	/// <summary>
	/// Ends the marker stage once all dots are hit. It detaches and parks the marker, waits, fades
	/// in raise1, then makes waterBottle pulse and draggable for the final stage.
	/// </summary>
	IEnumerator paperWorkDone()
	{
		GameManager.Instance.dotsCount = 0;
		GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
		GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
		iTween.MoveTo (GameObject.Find("sign"), iTween.Hash("x", 0.14f, "y", -0.68f, "time",0.1f, "easetype",iTween.EaseType.linear, "islocal", true));
		// Removing Drag from openMarker ends player control before it is rotated upright and moved
		// away.
		Destroy(GameObject.Find("openMarker").GetComponent<Drag>());
		iTween.RotateTo (GameObject.Find("openMarker"), iTween.Hash("z", 0f, "time", 0.5f, "easetype",iTween.EaseType.linear, "islocal", true));
		GameObject.Find("markerLine").GetComponent<SpriteRenderer>().enabled = false;
		// Swaps the marker's sprite for the one held by the myMarker object.
		GameObject.Find("marker").GetComponent<SpriteRenderer>().sprite = GameObject.Find("myMarker").GetComponent<SpriteRenderer>().sprite;
		iTween.MoveTo (GameObject.Find("openMarker"), iTween.Hash("x", 0.119f, "y", 2.78f, "time", 2f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
		// With its collider off and its pulsing tween stopped, the marker can no longer hit dots
		// or keep scaling.
		GameObject.Find("marker").GetComponent<BoxCollider>().enabled = false;
		iTween.Stop (GameObject.Find("marker"));
	
		iTween.MoveTo (GameObject.Find("sun"), iTween.Hash("x", 3.24f, "y", 2.25f, "time",2f, "easetype",iTween.EaseType.linear, "islocal", true));
		// The three-second wait outlasts the two-second sun and marker moves before raise1 fades
		// in.
		yield return new WaitForSeconds(3f);
		
		for(float i = 0; i <= 1; i += 0.005f)
		{
			GameObject.Find("raise1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i);
			yield return new WaitForSeconds(0.01f);
		}
		// Pulsing waterBottle plus a Drag component tells the player it is the next item to move.
		iTween.ScaleTo (GameObject.Find("waterBottle"),iTween.Hash("x",2.15f,"y",2.35f, "time",1.0f, "easetype",iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong, "islocal", true));
		GameObject.Find("waterBottle").AddComponent<Drag>();	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
