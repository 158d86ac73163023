/*
 * A single trigger handler drives a fixed sequence of drag-and-drop steps. The same script sits on
 * several collider objects, and each branch pairs this object's name with the entering object's
 * name to tell which step just finished. Every step stops the "tikTik" sound, plays "slide" and
 * hides "indicator". Most steps then move "sign", fade in new sprites, and arm the next step by
 * enabling a collider or tk2dButton, pulsing the next item and adding Drag to it. The order holds
 * only through which colliders are enabled and which objects carry Drag, and every lookup goes
 * through GameObject.Find by name, so renaming a scene object breaks the chain.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class experiment8Collider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}


	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below pause only this
	/// handler and not the frame. No two branches test the same pair of names, so one trigger event
	/// runs at most one branch.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		if (transform.gameObject.name == "jarCollider" && col.gameObject.name == "jar")
		{
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("indicator").GetComponent <SpriteRenderer> ().enabled = false;
			// A 0.1 second linear tween makes "sign" jump almost at once to the next target's
			// local position.
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",  - 0.84f, "y",  - 1.11f,"time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			// Disabling this trigger stops the jar step from firing again when the jar is dragged
			// back in.
			transform.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			// The fade raises alpha in 0.01 steps with a 0.01 second wait each, about 100 steps,
			// so it lasts at least one second. Each wait also takes at least a frame, so low frame
			// rates stretch it.
			for (float j = 0.0f; j <= 1; j += 0.01f)
			{

				GameObject.Find ("jar1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, j);
				GameObject.Find ("jarCap").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, j);
				GameObject.Find ("jarUpper").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, j);
				yield return new WaitForSeconds (0.01f);

			}
			// Enabling the flask trigger arms the next step, which expects "funnel" to be dropped
			// on it.
			GameObject.Find ("flaskCollider").GetComponent<BoxCollider>().enabled = true;
			// A ping-pong scale to 1.15 pulses the funnel without end, to draw the player to it.
			iTween.ScaleTo(GameObject.Find("funnel"), iTween.Hash("x",1.15f ,"y", 1.15f ,"time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal",true));
			GameObject.Find ("funnel").AddComponent<Drag>();


		}


		// The funnel step disables the flask trigger, and the lighter step enables it again for
		// the dichromate jar.
		if (transform.gameObject.name == "flaskCollider" && col.gameObject.name == "funnel")
		{
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("indicator").GetComponent <SpriteRenderer> ().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",  - 2.80f, "y",  - 2.04f,"time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			transform.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			for (float j = 0.0f; j <=1; j += 0.01f)
			{

				// The tag is queried again on each fade step, so every object tagged "myFlask"
				// fades in together, including any created during the fade.
				GameObject[] emptyFlasks = GameObject.FindGameObjectsWithTag ("myFlask");
				foreach (GameObject emptyFlask in emptyFlasks) {
					emptyFlask.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, j);

				}
				yield return new WaitForSeconds (0.01f);

			}
			// Enabling the tk2dButton makes the jar cap clickable. The pulse that follows
			// highlights it.
			GameObject.Find ("jarCap").GetComponent<tk2dButton> ().enabled = true;
			iTween.ScaleTo(GameObject.Find("jarCap"), iTween.Hash("x",1.15f ,"y", 1.15f ,"time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal",true));
		






		}


		// The candle step leaves its own collider on and re-enables it below, because the lighter
		// step uses the same "candleCollider".
		if (transform.gameObject.name == "candleCollider" && col.gameObject.name == "candleExp8")
		{
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("indicator").GetComponent <SpriteRenderer> ().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",  - 2.80f, "y",  - 2.04f,"time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			col.gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			for (float j = 0.0f; j <=1; j += 0.01f)
			{

				GameObject.Find ("candle1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, j);
				yield return new WaitForSeconds (0.01f);

			}
			GameObject.Find ("candleCollider").GetComponent<BoxCollider>().enabled = true;
			iTween.ScaleTo(GameObject.Find("lighterExp8"), iTween.Hash("x",0.76f ,"y", 0.63f ,"time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal",true));
			GameObject.Find ("lighterExp8").AddComponent<Drag>();





		}

		// The lighter sequence waits one second between stages to match the one-second tweens, so
		// each stage starts after the previous motion ends.
		if (gameObject.name == "candleCollider" && col.gameObject.name == "lighterExp8")
		{
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("indicator").GetComponent <SpriteRenderer> ().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",  - 0.46f, "y",  - 1.84f,"time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			// Removing Drag stops the player from pulling the lighter away while it is tweened
			// into position.
			Destroy (col.gameObject.GetComponent<Drag>());
			transform.gameObject.GetComponent<BoxCollider> ().enabled = false;


			iTween.MoveTo(GameObject.Find("lighterExp8"), iTween.Hash("x",  - 7.67f, "y", 1.49f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.RotateTo(GameObject.Find("lighterExp8"), iTween.Hash("z",-74f,"time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1);
			// The animator starts only after the one-second move and rotation have finished.
			GameObject.Find ("lighterExp8").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("lighterSound").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (1);
			GameObject.Find ("fireBurnSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("lighterFlame").GetComponent <SpriteRenderer> ().enabled = true;
			yield return new WaitForSeconds (1);
			// Steam starts one second after the flame appears. The lighter then tweens back to its
			// upright pose, scaled down.
			GameObject.Find ("Steam").GetComponent<ParticleSystem> ().Play ();
			iTween.MoveTo(GameObject.Find("lighterExp8"), iTween.Hash("x",-0.04f, "y", 3.057f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo(GameObject.Find("lighterExp8"), iTween.Hash("x",  0.619f, "y",  0.488f ,"time",0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.RotateTo(GameObject.Find("lighterExp8"), iTween.Hash("z",0f,"time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find ("flaskCollider").GetComponent<BoxCollider> ().enabled = true;
			// The elastic ease makes "leftSide" overshoot and bounce as it settles at local y 0.
			iTween.MoveTo(GameObject.Find("leftSide"), iTween.Hash("y", 0f, "time", 2f , "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));

			iTween.ScaleTo(GameObject.Find("dichromateJar"), iTween.Hash("x",1.15f ,"y", 1.15f ,"time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal",true));
			GameObject.Find ("dichromateJar").AddComponent<Drag>();
		}


		// The dichromate jar step fades in every object tagged "bowl", then arms the spoon step.
		if (transform.gameObject.name == "flaskCollider" && col.gameObject.name == "dichromateJar")
		{
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("indicator").GetComponent <SpriteRenderer> ().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",  - 2.15f, "y",  - 0.83f,"time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			transform.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent <SpriteRenderer> ().enabled = false;


			for (float j = 0.0f; j <=1; j += 0.01f)
			{

				// Like the flask fade, the tag lookup runs on every iteration.
				GameObject[] bowls = GameObject.FindGameObjectsWithTag ("bowl");
				foreach (GameObject bowl in bowls) {
					bowl.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, j);

				}
				yield return new WaitForSeconds (0.01f);

			}
			GameObject.Find ("spoonCollider").GetComponent<BoxCollider> ().enabled = true;
			iTween.ScaleTo(GameObject.Find("spoon"), iTween.Hash("x",1.15f ,"y", 1.15f ,"time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal",true));
			GameObject.Find ("spoon").AddComponent<Drag>();



		}


		// Dropping the spoon fades in "spoon1" and turns it into a clickable button.
		if (transform.gameObject.name == "spoonCollider" && col.gameObject.name == "spoon")
		{
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("indicator").GetComponent <SpriteRenderer> ().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",  2.29f, "y",  - 1.04f,"time",0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			transform.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			for (float j = 0.0f; j <=1; j += 0.01f)
			{

				GameObject.Find ("spoon1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, j);
				yield return new WaitForSeconds (0.01f);

			}
			GameObject.Find ("spoon1").GetComponent <tk2dButton> ().enabled = true;
			iTween.ScaleTo(GameObject.Find("spoon1"), iTween.Hash("x",1.15f ,"y", 1.15f ,"time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal",true));





		}

		// Unlike the other steps, this one leaves "sign" where it is. The spoon is rotated, moved
		// and rescaled in timed stages.
		if (transform.gameObject.name == "jarCollider" && col.gameObject.name == "spoon1")
		{
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("indicator").GetComponent <SpriteRenderer> ().enabled = false;
			transform.gameObject.GetComponent<BoxCollider> ().enabled = false;
			// Drag is removed so the scripted spoon animation cannot be interrupted by dragging.
			Destroy(col.gameObject.GetComponent<Drag>());
			iTween.RotateTo(GameObject.Find("spoon1"), iTween.Hash("z",  - 22.5f,"time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1);
			iTween.MoveTo(GameObject.Find("spoon1"), iTween.Hash("x",  2.1f, "y", 1.57f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1);
			// Raising the sorting order to 11 draws the spoon over sprites with a lower order on
			// its sorting layer.
			GameObject.Find ("spoon1").GetComponent<SpriteRenderer> ().sortingOrder = 11;
			iTween.ScaleTo(GameObject.Find("spoon1"), iTween.Hash("x",  0.83f, "y",  1f ,"time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1);
			// This last move is not waited on, so the jar cap becomes clickable while the spoon is
			// still sliding down.
			iTween.MoveTo(GameObject.Find("spoon1"), iTween.Hash("y",-0.59f , "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find ("jarCap").GetComponent<tk2dButton> ().enabled = true;
			iTween.ScaleTo(GameObject.Find("jarCap"), iTween.Hash("x",1.15f ,"y", 1.15f ,"time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, "islocal",true));



		

		}

	}
}
