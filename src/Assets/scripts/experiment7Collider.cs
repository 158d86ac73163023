/*
 * Runs a staged drag-and-drop sequence in which the same trigger handler sits on several collider
 * objects, and the branch that runs depends on this object's name and the entering object's name.
 * Each stage plays effects, disables the used colliders and the item's Drag component, and fades
 * or slides in scene art. It then enables the next target collider and adds Drag to the next
 * draggable item, chaining can, screw, air pump and balloon. The lighter stage on screwCollider
 * ends the experiment: it updates the PlayerPrefs counters and types out result. Every object is
 * looked up with GameObject.Find by exact name, so scene object names must match these strings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class experiment7Collider : MonoBehaviour {

	/// <summary>
	/// Text typed out by AnimateText1 when the lighter stage completes; being public, it is
	/// serialized and can be set from the Inspector.
	/// </summary>
	public string result;

	void Start () {}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets each stage pause with
	/// yield; only one outer name test can match, because each compares this object's name against
	/// a different string.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col) {
		if (transform.gameObject.name == "canCollider" && col.gameObject.name == "can") {
			GameObject.Find ("hitCan").GetComponent<ParticleSystem>().Play ();
			// The item's collider and the target collider are both disabled before the first
			// yield, so the same pair cannot start the sequence again while it is still running.
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("tikTik").GetComponent<AudioSource>().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
			GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
			// Moves the hint sign to its next position in 0.1 s; each stage uses its own
			// coordinates here.
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",0.29f, "y",-1.95f, "time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("chipsCan").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("canCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			
			// Fade-in from alpha 0 to about 1 in steps of 0.01, roughly 100 steps. Each step waits
			// at least 0.01 s and at most one step runs per frame, so at 60 fps the fade lasts
			// about 100 frames, near 1.7 s.
			for (var i = 0.0f; i <= 1.0f; i += 0.01f) {
				GameObject.Find ("chipsCan1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,i);
				GameObject.Find ("closeCap").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,i);
				GameObject.Find ("openCap").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,i);
				GameObject.Find ("inner").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,i);
				yield return new WaitForSeconds(0.01f);
				
			}
			// The panel slides over 2 s, and the 1 s wait makes the click sound play midway
			// through that slide.
			iTween.MoveTo(GameObject.Find("leftSide2"), iTween.Hash("y",0.0f, "time",2.0f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find ("click").GetComponent<AudioSource>().Play ();
			GameObject.Find ("screwCollider").GetComponent<BoxCollider>().enabled = true;
			// A ping-pong scale loop pulses the screw to show that it is the next item to drag.
			iTween.ScaleTo(GameObject.Find("screw"), iTween.Hash("x",0.77f, "y",0.6f, "time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
			// Makes the screw draggable; its Drag is destroyed again when it enters screwCollider.
			GameObject.Find ("screw").AddComponent<Drag> ();

		}
		
		// screwCollider reacts to two different items, the screw and the lighter, each with its
		// own sequence.
		if(transform.gameObject.name == "screwCollider") {
			if(col.gameObject.name == "screw") {
				GameObject.Find ("hitScrew").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("tikTik").GetComponent<AudioSource>().Stop ();
				GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
				iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",-2.09f, "y",-1.08f, "time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
				col.gameObject.GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("screwCollider").GetComponent<BoxCollider>().enabled = false;
				Destroy(col.gameObject.GetComponent<Drag>());
				iTween.ScaleTo(GameObject.Find("screw"), iTween.Hash("x",1.5f, "time",1.0f,"easetype", iTween.EaseType.linear, "islocal", true));
				// The move and the scale run in parallel for 1 s, which matches the wait that
				// follows.
				iTween.MoveTo(GameObject.Find("screw"), iTween.Hash("x",2.94f, "y",1.24f, "time",1.0f,"easetype", iTween.EaseType.linear, "islocal", true));

				yield return new WaitForSeconds(1.0f);
				GameObject.Find ("screw").GetComponent<Animator>().enabled = true;

				// This 3 s slide overlaps the next steps: after 1 s the particles and sound start,
				// and after 2 s more they stop as the slide ends. The screw is then sent off to x
				// -20.
				iTween.MoveTo(GameObject.Find("screw"), iTween.Hash("x",4.11f, "time",3.0f,"easetype", iTween.EaseType.linear, "islocal", true));
				yield return new WaitForSeconds(1.0f);
				GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("screwHolling").GetComponent<AudioSource>().Play ();
				yield return new WaitForSeconds(2.0f);
				iTween.MoveTo(GameObject.Find("screw"), iTween.Hash("x",-20.0f, "time",1.0f,"easetype", iTween.EaseType.linear, "islocal", true));
				GameObject.Find ("Gud").GetComponent<ParticleSystem>().Stop ();
				GameObject.Find ("screwHolling").GetComponent<AudioSource>().Stop ();
				// The next panel slides in, and after 1 s the air pump starts pulsing and becomes
				// draggable, with pumpCollider enabled as its target.
				iTween.MoveTo(GameObject.Find("leftSide3"), iTween.Hash("y",0.0f, "time",2.0f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
				yield return new WaitForSeconds(1.0f);
				GameObject.Find ("click").GetComponent<AudioSource>().Play ();
				iTween.ScaleTo(GameObject.Find("airPump"), iTween.Hash("x",0.55f, "y",0.51f, "time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
				GameObject.Find ("airPump").AddComponent<Drag> ();
				GameObject.Find ("pumpCollider").GetComponent<BoxCollider>().enabled = true;
			}

			// This is the final stage, started when the lighter enters screwCollider.
			if(col.gameObject.name == "lighter") {
				GameObject.Find ("hitScrew").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("tikTik").GetComponent<AudioSource>().Stop ();
				GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
				Destroy(col.gameObject.GetComponent<Drag>());
				GameObject.Find ("screwCollider").GetComponent<BoxCollider>().enabled = false;
				iTween.MoveTo(GameObject.Find("lighter"), iTween.Hash("x",-3.76f, "y",1.02f, "time",1.0f,"easetype", iTween.EaseType.linear, "islocal", true));
				// The rotation runs alongside the 1 s move, bringing the lighter to -74 degrees on
				// z.
				iTween.RotateTo(GameObject.Find("lighter"), iTween.Hash("z", -74.0f, "time",1.0f,"easetype", iTween.EaseType.linear, "islocal", true));
				yield return new WaitForSeconds(1.0f);
				GameObject.Find ("lighter").GetComponent<Animator>().enabled = true;
				GameObject.Find ("lighterSound").GetComponent<AudioSource>().Play ();
				yield return new WaitForSeconds(1.0f);
				iTween.MoveTo(GameObject.Find("lighter"), iTween.Hash("x",-0.04f, "y",3.057f, "time",1.0f,"easetype", iTween.EaseType.linear, "islocal", true));

				iTween.ScaleTo(GameObject.Find("lighter"), iTween.Hash("x",0.619f, "y", 0.488f, "time",0.5f,"easetype", iTween.EaseType.linear, "islocal", true));
				iTween.RotateTo(GameObject.Find("lighter"), iTween.Hash("z", 0.0f, "time",1.0f,"easetype", iTween.EaseType.linear, "islocal", true));
				// The Animator is switched off right after the return move starts, while the move,
				// scale and rotation tweens keep running.
				GameObject.Find ("lighter").GetComponent<Animator>().enabled = false;

				yield return new WaitForSeconds(1.0f);
				GameObject.Find ("SmokePar").GetComponent<ParticleSystem>().Play();
				GameObject.Find ("chipsParticles").GetComponent<ParticleSystem>().Play();
				GameObject.Find ("openCap").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("closeCap").GetComponent<SpriteRenderer>().enabled = false;
				// The can's Animator is enabled for 0.65 s only, then disabled, which plays just
				// that slice of its animation.
				GameObject.Find ("chipsCan1").GetComponent<Animator>().enabled = true;
				GameObject.Find ("blastSound").GetComponent<AudioSource>().Play ();
				yield return new WaitForSeconds(0.65f);
				GameObject.Find ("chipsCan1").GetComponent<Animator>().enabled = false;
			
				yield return new WaitForSeconds(0.7f);

				// Reveals every object tagged "chips" that is active in the scene.
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("chips")){
					go.GetComponent<SpriteRenderer>().enabled = true;
				}
				
				GameObject.Find ("workDoneParticles").GetComponent<ParticleSystem>().Play();
				
				// GetInt returns 0 when the key is missing. The increment only happens while level
				// is at most 7, so it caps at 8: 7 becomes 8, and 8 stays 8.
				int level = PlayerPrefs.GetInt("level");
				if(level <= 7) level++;
				PlayerPrefs.SetInt("level", level);
				
				// levelCheck rises by one on every completion, with no cap.
				int levelCheck = PlayerPrefs.GetInt("levelCheck");
				levelCheck++;
				PlayerPrefs.SetInt("levelCheck",levelCheck);
				
				// The text animation runs as its own coroutine, and this handler ends right after
				// starting it.
				StartCoroutine(AnimateText1(result));

			}
		}

		// Pump stage: it fades in the pump art and the pump button, then unlocks the balloon.
		if(transform.gameObject.name == "pumpCollider" && col.gameObject.name == "airPump") {
			GameObject.Find ("hitPump").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("tikTik").GetComponent<AudioSource>().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
			GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",-2.0f, "y",0.88f, "time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("pumpCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			
			for (var i = 0.0f; i <= 1.0f; i += 0.01f) {
				GameObject.Find ("airPump1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,i);
				GameObject.Find ("pumpOnBtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,i);
				yield return new WaitForSeconds(0.01f);
				
			}

			iTween.MoveTo(GameObject.Find("rightSide1"), iTween.Hash("y",0.0f, "time",2.0f,"easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			yield return new WaitForSeconds(1.0f);
			GameObject.Find ("click").GetComponent<AudioSource>().Play ();
			GameObject.Find ("baloonCollider").GetComponent<BoxCollider>().enabled = true;
			iTween.ScaleTo(GameObject.Find("baloon"), iTween.Hash("x",0.77f, "y",0.6f, "time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
			GameObject.Find ("baloon").AddComponent<Drag> ();
		}

		// Balloon stage: once the balloon is faded in, it enables the pump button instead of
		// another draggable.
		if(transform.gameObject.name == "baloonCollider" && col.gameObject.name == "baloon") {
			GameObject.Find ("hitBaloon").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("tikTik").GetComponent<AudioSource>().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
			GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",0.29f, "y",-1.95f, "time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("baloonCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			
			for (var i = 0.0f; i <= 1.0f; i += 0.01f) {
				GameObject.Find ("animatedBaloon").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,i);				
				yield return new WaitForSeconds(0.01f);
			}
			// pumpOnBtn was faded in during the pump stage, and only now is its tk2dButton enabled
			// and pulsing.
			GameObject.Find ("pumpOnBtn").GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(GameObject.Find("pumpOnBtn"), iTween.Hash("x",0.95f, "y",0.95f, "time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		}

	
	}
	
	
	/// <summary>
	/// Types strComplete one character every 0.045 s, so 40 characters take about 1.8 s. The
	/// background volume is lowered to 0.1 during typing and set to 0.3 afterwards. strComplete
	/// must not be null, because its Length is read.
	/// </summary>
	IEnumerator AnimateText1(string strComplete) {
		int i = 0;
		string str = string.Empty;
		GameObject.Find ("Experiment7Result").GetComponent<AudioSource>().Play ();
		GameObject.Find ("window1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("bgSound").GetComponent<AudioSource>().volume = 0.1f;
		while (i < strComplete.Length) {
			str += strComplete[i++];
			// The Text is reassigned with the growing prefix on every step, not appended to.
			GameObject.Find ("Text1").GetComponent<Text>().text = str;
			yield return new WaitForSeconds(0.045f);
		}
		GameObject.Find ("bgSound").GetComponent<AudioSource>().volume = 0.3f;
		// The next button is scaled to full size and enabled only after the whole text has
		// appeared.
		iTween.ScaleTo(GameObject.Find("nextBtn"), iTween.Hash("x",1.0f, "y",1.0f, "time",1.0f,"easetype", iTween.EaseType.easeInBounce, "islocal", true));
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = true;
	}

	void Update () {
	
	}
}
