/*
 * Runs a drag-and-drop experiment in stages, driven by trigger contacts on the objects that carry
 * this component. The branches for objects tagged menuItems form a chain (stand, paper, glass,
 * milk, candle): each accepted drop hides the dropped item, fades in its placed version, and only
 * then enables the next target collider and makes the next item draggable. The candle1 branch
 * plays the lighting sequence, updates the saved progress keys and starts AnimateText1 to type out
 * result. The glassMilk branch reacts to the stick and sets GameManager.Instance.writingFlag.
 * Objects are looked up by name each time, so the scene must contain every name used.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class experiment1Collider : MonoBehaviour {
		/// <summary>
		/// Text typed out by AnimateText1 once the lighter reaches candle1; as a public field it is
		/// set per object in the Unity inspector.
		/// </summary>
		public string result;

	void Start () {
	
	}

	/// <summary>
	/// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so each yield below
	/// pauses only this contact's handler while the game keeps running.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		// Every chain branch tests the entering object's name, not this object's name, so one
		// target collider can accept each item in turn once that item's collider has been enabled.
		if (transform.gameObject.tag == "menuItems") {
						// Each chain branch follows the same order: feedback (particles, sound
						// swap, hidden indicator, sign move), then the dropped item's renderer and
						// collider are turned off and its Drag removed so it cannot be picked up
						// or dropped a second time.
						if (col.gameObject.name == "stand") {
								GameObject.Find ("hitStand").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
								GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", -0.4f,"y",0.28f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
								col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
								col.gameObject.GetComponent<BoxCollider> ().enabled = false;
								// Turning off standCollider as well keeps any further contact from
								// reaching this branch while the fade below is still running.
								GameObject.Find ("standCollider").GetComponent<BoxCollider> ().enabled = false;
								Destroy (col.gameObject.GetComponent<Drag> ());
						
								// Fade-in: alpha rises from 0 by 0.01 per pass, about 100 passes,
								// each waiting at least 0.01 s and one frame, so the fade takes
								// roughly one second or longer depending on frame rate.
								for (float i=0f; i<=1; i += 0.01f) {
										GameObject.Find ("paperStand").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
										GameObject.Find ("needle").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
										yield return new WaitForSeconds (0.01f);
								}
				// The next target is enabled only after the fade ends, so the following item
				// cannot be accepted before its placed sprite is visible.
				GameObject.Find ("paperCollider").GetComponent<BoxCollider> ().enabled = true;

				// The ping-pong scale tween keeps pulsing the next item with no end time, marking
				// it as the one to drag.
				iTween.ScaleTo(GameObject.Find("paper"), iTween.Hash("x", 1.15f,"y",1.15f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal", true));
				 
				GameObject.Find("paper").AddComponent<Drag>();
				

						}

						// Paper can only arrive after the stand branch has enabled paperCollider
						// and given paper its Drag, which is what forces the stand, paper, glass,
						// milk, candle order.
						if (col.gameObject.name == "paper") {
								GameObject.Find ("hitPaper").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
								GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", 1.21f,"y",-1.8f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
				Destroy (col.gameObject.GetComponent<Drag> ());
								GameObject.Find ("paperCollider").GetComponent<BoxCollider> ().enabled = false;
								col.gameObject.GetComponent<BoxCollider> ().enabled = false;
								col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				for (float i=0f; i<=1; i += 0.01f) {
					GameObject.Find ("standPaper").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
					yield return new WaitForSeconds (0.01f);
				}
				GameObject.Find ("glassCollider").GetComponent<BoxCollider> ().enabled = true;
				
				iTween.ScaleTo(GameObject.Find("glass"), iTween.Hash("x", 1.15f,"y",1.15f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal", true));
				 
				GameObject.Find("glass").AddComponent<Drag>();
						}
						if (col.gameObject.name == "glass") {
								GameObject.Find ("hitGlass").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
								GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
								iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", 2.58f,"y",-0.8f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
								Destroy (col.gameObject.GetComponent<Drag> ());
								GameObject.Find ("glassCollider").GetComponent<BoxCollider> ().enabled = false;
								col.gameObject.GetComponent<BoxCollider> ().enabled = false;
								col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
								for (float i=0f; i<=1; i += 0.01f) {
										GameObject.Find ("glassFront").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
										GameObject.Find ("glassBack").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
										yield return new WaitForSeconds (0.01f);
								}
				GameObject.Find ("milkCollider").GetComponent<BoxCollider> ().enabled = true;
				iTween.ScaleTo(GameObject.Find("milk"), iTween.Hash("x", 1.15f,"y",1.15f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal", true));				
				GameObject.Find("milk").AddComponent<Drag>();
						}
						if (col.gameObject.name == "milk") {
								GameObject.Find ("hitMilk").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", -0.34f,"y",-2.01f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
				
				Destroy (col.gameObject.GetComponent<Drag> ());
								GameObject.Find ("milkCollider").GetComponent<BoxCollider> ().enabled = false;
								col.gameObject.GetComponent<BoxCollider> ().enabled = false;
								col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
								for (float i=0f; i<=1; i += 0.01f) {
					GameObject.Find ("milk1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
										yield return new WaitForSeconds (0.01f);
								}
				GameObject.Find ("candleCollider").GetComponent<BoxCollider> ().enabled = true;
				iTween.ScaleTo(GameObject.Find("candle"), iTween.Hash("x", 1.15f,"y",1.15f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal", true));
				GameObject.Find("candle").AddComponent<Drag>();
						}
						// The candle is the last item in the chain; instead of preparing another
						// draggable, this branch enables the tk2dButton on milk1 and pulses it.
						if (col.gameObject.name == "candle") {
								GameObject.Find ("hitCandle").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				
				iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", 1.2f,"y",-1.4f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
				Destroy (col.gameObject.GetComponent<Drag> ());
								GameObject.Find ("candleCollider").GetComponent<BoxCollider> ().enabled = false;
								col.gameObject.GetComponent<BoxCollider> ().enabled = false;
								col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
								for (float i=0f; i<=1; i += 0.01f) {
									GameObject.Find ("candle1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
										yield return new WaitForSeconds (0.01f);
								}
				GameObject.Find ("milk1").GetComponent<tk2dButton>().enabled = true;
				iTween.ScaleTo(GameObject.Find("milk1"), iTween.Hash("x", 1.15f,"y",1.15f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal", true));
						}
		}
		// Matches on this object's own name rather than on the tag, so only the candle1 object
		// reacts when the lighter touches it.
		if (this.gameObject.transform.name == "candle1" && col.gameObject.name == "lighter") {
						GameObject.Find ("hitCandle").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
			
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", 1.2f,"y",-1.4f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			Destroy(col.gameObject.GetComponent<Drag>());
						// Disabling candle1's collider right away keeps a second lighter contact
						// from starting this roughly six-second sequence again.
						transform.gameObject.GetComponent<BoxCollider> ().enabled = false;
						
			iTween.MoveTo(GameObject.Find("lighter"), iTween.Hash("x",-5f,"y",-0.37f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.RotateTo(GameObject.Find("lighter"), iTween.Hash("z",-74f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			
						// Each one-second wait lines up with the one-second lighter tweens, so the
						// animator, flame, sound and steam start only after the motion before them
						// has finished.
						yield return new WaitForSeconds (1f);

						GameObject.Find ("lighter").GetComponent<Animator> ().enabled = true;
						GameObject.Find ("lighterSound").GetComponent<AudioSource> ().Play ();
						yield return new WaitForSeconds (1f);

						GameObject.Find ("lighterFlame").GetComponent<SpriteRenderer> ().enabled = true;
						GameObject.Find ("fireBurnSound").GetComponent<AudioSource> ().Play ();
						yield return new WaitForSeconds (1f);
						GameObject.Find ("Steam").GetComponent<ParticleSystem> ().Play ();
						yield return new WaitForSeconds (1f);

			iTween.MoveTo(GameObject.Find("lighter"), iTween.Hash("x",-0.04f,"y",3.057f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo(GameObject.Find("lighter"), iTween.Hash("x",0.619f,"y",0.488f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.RotateTo(GameObject.Find("lighter"), iTween.Hash("z",0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1f);
			GameObject.Find ("stick1").GetComponent<TrailRenderer> ().enabled = true;

			
			// The trail's material alpha is raised with the same 0.01-step loop as the chain
			// fades.
			for (float i=0f; i<=1; i += 0.01f) {
				GameObject.Find ("stick1").GetComponent<TrailRenderer> ().material.color = new Color (1f, 1f, 1f, i);
				yield return new WaitForSeconds (0.01f);
			}
			GameObject.Find ("workDoneParticles").GetComponent<ParticleSystem>().Play ();



						// PlayerPrefs.GetInt returns 0 when the key is missing. The level is
						// raised only while it is 1 or lower: 0 becomes 1, 1 becomes 2, and 2 or
						// more stays unchanged. levelCheck, by contrast, grows by one on every
						// completion.
						int level = PlayerPrefs.GetInt ("level");
						if (level <= 1) level++;
						PlayerPrefs.SetInt ("level", level);
						int levelCheck = PlayerPrefs.GetInt ("levelCheck");
						levelCheck++;
						PlayerPrefs.SetInt ("levelCheck", levelCheck);
			
			// The typewriter runs as its own coroutine, so this handler ends while the text is
			// still being typed.
			StartCoroutine(AnimateText1(result));
		}

		// The glassMilk collider is turned off before the one-second wait, so repeated stick
		// contacts during it do not start this branch again. Afterwards the indicator is shown
		// again and writingCollider is enabled, together with the GameManager.Instance.writingFlag
		// flag.
		if (this.gameObject.name == "glassMilk" && col.gameObject.name == "stick") {
						GameObject.Find ("waterDropSound").GetComponent<AudioSource> ().Stop ();
						GameObject.Find ("glassMilk").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("hitGlass").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
						iTween.MoveTo (GameObject.Find ("sign"), iTween.Hash ("x", -0.4f, "y", 0.28f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
						yield return new WaitForSeconds (1f);
						GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = true;
						GameObject.Find ("writingCollider").GetComponent<BoxCollider> ().enabled = true;
						GameObject.Find ("glassMilk").GetComponent<BoxCollider> ().enabled = false;
						GameManager.Instance.writingFlag = true;
			
				}
		
	}

	/// <summary>
	/// Typewriter display of strComplete in Text1. Background music is lowered to 0.1 while typing
	/// and restored to 0.3 afterwards.
	/// </summary>
	IEnumerator AnimateText1(string strComplete){
		int i = 0;
		string str = string.Empty;
		GameObject.Find ("Experiment1Result").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("window1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("bgSound").GetComponent<AudioSource> ().volume = 0.1f;
		GameObject.Find ("Text1").GetComponent<Text> ().enabled = true;
		// Appends one character per pass with a 0.045 s pause, so a 40-character string takes
		// about 1.8 s. An empty string skips straight to restoring the volume.
		while ( i < strComplete.Length ){
			str += strComplete[i++];
			GameObject.Find("Text1").GetComponent<Text>().text = str;
						
						
			yield return new WaitForSeconds(.045f);
		}
		GameObject.Find ("bgSound").GetComponent<AudioSource> ().volume = 0.3f;

		  // nextBtn is scaled in and enabled only after the whole text is shown, so the player
		  // cannot move on in the middle of the message.
		  iTween.ScaleTo(GameObject.Find("nextBtn"), iTween.Hash("x",1f,"y",1f, "time", 1f, "easetype", iTween.EaseType.easeInBounce,"islocal",true));
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;
	}
	void Update () {
	
	}
}
