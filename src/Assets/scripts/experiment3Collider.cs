/*
 * Runs a drag-and-drop sequence in which dragged objects are dropped onto trigger colliders. The
 * same script does different work depending on its own object's name. A melon drop fades in two
 * sprites and makes five ribbons draggable and pulsing. Each ribbon drop fades in a coloured
 * sprite, updates counters on GameManager.Instance and may slide a panel into view. When pairCount
 * reaches 2 or ribbonCount reaches 5, workDone plays the finishing animation, saves progress to
 * PlayerPrefs and then has AnimateText1 type out result. Every object is looked up by name with
 * GameObject.Find, so the scene must contain objects with those exact names.
 */
using UnityEngine;
using System.Collections ;
using UnityEngine.UI ;
using System.Collections.Generic;
public class experiment3Collider : MonoBehaviour
{public string result ;
	// Use this for initialization
	void Start ()
	{

	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this trigger handler as a coroutine, so the fades
	/// below can wait between frames. The branch taken depends on this object's name first and the
	/// incoming object's name second.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider col)
	{
		if (transform.gameObject.name == "mealonCollider" && col.gameObject.name == "smallMealon") {
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			  GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("sign"), iTween.Hash ("x", 0.18f, "y", -1.61f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			// Turning off the dropped piece's collider and removing its Drag stops it from firing
			// again or being dragged further. Turning off this collider makes the melon step run
			// only once.
			col.gameObject.GetComponent<BoxCollider> ().enabled =  false;
			Destroy (col.gameObject.GetComponent<Drag> ());
			transform.gameObject.GetComponent<BoxCollider> ().enabled =  false;
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			// Raises alpha from 0 in steps of 0.01, waiting 0.01 s per step, so the fade takes
			// about 100 steps. It lasts at least one frame per step and therefore runs longer at
			// low frame rates.
			for (float i = 0; i <= 1.0f; i += 0.01f) {

				GameObject.Find ("melon1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
				GameObject.Find ("melon2").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
				yield return new WaitForSeconds (0.01f);

			}
			// The ribbons only get Drag here, after the melon has landed, so they cannot be
			// dropped earlier. Their ping-pong scale loops until something stops it.
			for (int i = 1; i <= 5; i++) {
				iTween.ScaleTo (GameObject.Find ("ribon" + i), iTween.Hash ("x", 1.15f, "y", 1.15f, "time", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
				GameObject.Find ("ribon" + i).AddComponent<Drag> ();
			}


		}
		// This collider stays on while ribbons arrive. Each ribbon is handled once because its own
		// collider and Drag are removed in its case.
		if (transform.gameObject.name == "ribbonCollider") {
			switch (col.gameObject.name) {

			case"ribon1":
				GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
				  GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				Destroy (col.gameObject.GetComponent<Drag> ());
				// ribon1 and ribon4 share leftCount. Whichever of the two lands second brings the
				// count to 2 and slides pair in.
				GameManager.Instance.leftCount = GameManager.Instance.leftCount + 1;
				col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				for (float i = 0; i <= 1.0f; i += 0.01f) {

					GameObject.Find ("red").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
					yield return new WaitForSeconds (0.01f);
				
				}
				if (GameManager.Instance.leftCount == 2) {
					// The slide takes 2 s with an elastic ease. The click sound plays 1 s in,
					// halfway through the motion.
					iTween.MoveTo (GameObject.Find ("pair"), iTween.Hash ("y", 0, "time", 2.0f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("click").GetComponent<AudioSource> ().Play ();

				}
				break;
			case"ribon2":
				GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
				  GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				Destroy (col.gameObject.GetComponent<Drag> ());
				// ribon2 and ribon5 share pairCount. The second of the two to land ends the round.
				GameManager.Instance.pairCount = GameManager.Instance.pairCount + 1;
				col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				for (float i = 0; i <= 1.0f; i += 0.01f) {

					GameObject.Find ("blue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
					yield return new WaitForSeconds (0.01f);
				
				}
				if (GameManager.Instance.pairCount == 2) {
					// Turning off this collider before starting workDone keeps later drops from
					// re-entering this handler while the finish plays.
					transform.gameObject.GetComponent<BoxCollider> ().enabled = false;
					StartCoroutine (workDone ());
					

				}
				break;
			case"ribon3":
				GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
				  GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				iTween.MoveTo (GameObject.Find ("sign"), iTween.Hash ("x", 0.19f, "y", -1.72f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				Destroy (col.gameObject.GetComponent<Drag> ());
				// ribbonCount is incremented in this case, and the finishing check for it sits
				// here after the leftSide slide. Unlike the other cases, leftSide moves on every
				// ribon3 drop, not only at a threshold.
				GameManager.Instance.ribbonCount = GameManager.Instance.ribbonCount + 1;
				col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				for (float i = 0; i <= 1.0f; i += 0.01f) {

					GameObject.Find ("yellow").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
					yield return new WaitForSeconds (0.01f);
				
				}
				iTween.MoveTo (GameObject.Find ("leftSide"), iTween.Hash ("y", 0, "time", 2.0f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
				yield return new WaitForSeconds (1f);
				GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
				if (GameManager.Instance.ribbonCount == 5) {
					transform.gameObject.GetComponent<BoxCollider> ().enabled =  false;
					StartCoroutine (workDone ());

				}
				break;
			case"ribon4":
				GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
				  GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				Destroy (col.gameObject.GetComponent<Drag> ());
				GameManager.Instance.leftCount = GameManager.Instance.leftCount + 1;
				col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				for (float i = 0; i <= 1.0f; i += 0.01f) {

					GameObject.Find ("darkBlue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
					yield return new WaitForSeconds (0.01f);
				
				}
				if (GameManager.Instance.leftCount == 2) {
					iTween.MoveTo (GameObject.Find ("pair"), iTween.Hash ("y", 0, "time", 2.0f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("click").GetComponent<AudioSource> ().Play ();

				}
				break;
			case"ribon5":
				GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
				  GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
				GameManager.Instance.pairCount = GameManager.Instance.pairCount + 1;
				col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				Destroy (col.gameObject.GetComponent<Drag> ());
				for (float i = 0; i <= 1.0f; i += 0.01f) {

					GameObject.Find ("pink").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
					yield return new WaitForSeconds (0.01f);
				
				}
				if (GameManager.Instance.pairCount == 2) {
					transform.gameObject.GetComponent<BoxCollider> ().enabled =  false;
					StartCoroutine (workDone ());


				}

				break;
			}

		}
	}

	/// <summary>
	/// Waits 0.5 s, then plays the fire sound and pulses the mealon object's y scale and position
	/// for 5 s. After that it hides the fruit and all five coloured sprites, plays the blast sound
	/// and particles, and shows melon3. One second later it plays the completion particles and
	/// records progress.
	/// </summary>
	IEnumerator workDone()
	{
		yield return new WaitForSeconds (0.5f);
		 GameObject.Find ("fireBurnSound").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo (GameObject.Find ("mealon"), iTween.Hash ("y", 0.8f, "time", 5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		iTween.MoveTo (GameObject.Find ("mealon"), iTween.Hash ("y", -0.52f, "time", 5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	
		yield return new WaitForSeconds (5f);
		 GameObject.Find ("fireBurnSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("melon1").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("melon2").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("red").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("blue").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("yellow").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("darkBlue").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("pink").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("blastSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("P1").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("melon3").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds(1f);
		GameObject.Find ("workDoneParticles").GetComponent<ParticleSystem> ().Play ();
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first completion reads 0.
		int level = PlayerPrefs.GetInt ("level");
		// Capped growth: 3 becomes 4, but 4 stays 4, so level never goes above 4 through this
		// path.
		if (level <= 3) level++;
		PlayerPrefs.SetInt ("level", level);
		int levelCheck = PlayerPrefs.GetInt ("levelCheck");
		// levelCheck has no cap and grows by one on every completion.
		levelCheck++;
		PlayerPrefs.SetInt ("levelCheck", levelCheck);
		StartCoroutine (AnimateText1(result));

	}

	/// <summary>
	/// Shows window1 and types strComplete one character every 0.045 s, so 20 characters take about
	/// 0.9 s. An empty string skips the loop and goes straight to the button.
	/// </summary>
	IEnumerator AnimateText1(string strComplete)
	{
		int i = 0;
		string str = string.Empty;
		GameObject.Find ("Experiment3Result").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("window1").GetComponent<SpriteRenderer> ().enabled = true;
		// Background music drops to 0.1 while the text types and returns to 0.3 afterwards.
		GameObject.Find ("bgSound").GetComponent<AudioSource> ().volume = 0.1f;
		while( i < strComplete.Length )
		{
			str += strComplete[i++];
			GameObject.Find ("Text1").GetComponent<Text>().text = str;
			yield return new WaitForSeconds(0.045f);
		} 
		GameObject.Find ("bgSound").GetComponent<AudioSource> ().volume = 0.3f;
		// The next button only grows to full size and becomes clickable after the whole text has
		// been shown.
		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash ("x",1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInBounce, "islocal", true));
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
