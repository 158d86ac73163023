/*
 * Handles the drop targets of the experiment6 level. The same script sits on each target object
 * and picks its branch by its own name and the name of the object that entered. The drops are
 * meant to follow a chain. bottle1 on bottle1Collider reveals bottle11, enables bottle2Collider
 * and makes paisa draggable. paisa on bottle2Collider reveals paisaa and makes bottle2 draggable.
 * bottle2 on bottle2Collider reveals bottle22 and enables the paisaa button. Each branch hides the
 * dropped object, disables its collider, removes its Drag and fades the revealed sprite in before
 * unlocking the next step.
 */
using UnityEngine;
using System.Collections;

public class experiment6Collider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Unity lets OnTriggerEnter be a coroutine, which allows each branch to pause for the fade and
	/// the tweens.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		if (transform.gameObject.name == "bottle1Collider") {
			if (col.gameObject.name == "bottle1") {
				GameObject.Find ("hit1").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("tikTik").GetComponent<AudioSource>().Stop ();
				GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
				iTween.MoveTo(GameObject.Find("sign"),iTween.Hash("x",0.04f,"y",-0.24f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
				col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				col.gameObject.GetComponent<BoxCollider>().enabled = false;
				// Turning off the target's own collider during the handling keeps a second overlap
				// from starting the same branch again.
				GameObject.Find ("bottle1Collider").GetComponent<BoxCollider>().enabled = false;
				Destroy (col.gameObject.GetComponent<Drag>());
				// The alpha rises by 0.01 per wait of at least 0.01 s, from 0 until it passes 1.
				// That is about 100 steps, so the fade lasts at least about a second and longer at
				// low frame rates.
				float i= 0;
				while (i <= 1) {
					GameObject.Find ("bottle11").GetComponent<SpriteRenderer>().color = new Color (1,1,1,i);
					yield return new WaitForSeconds(0.01f );
					i += 0.01f;
				}
				// bottle2Collider is off until this point, so paisa and bottle2 can only be
				// dropped after bottle1.
				GameObject.Find ("bottle2Collider").GetComponent<BoxCollider>().enabled = true;
				iTween.MoveTo (GameObject.Find ("leftSide2"),iTween.Hash("y",0f,"time",2,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
				yield return new WaitForSeconds(1);
				GameObject.Find ("click").GetComponent<AudioSource>().Play ();
				iTween.ScaleTo (GameObject.Find ("paisa"),iTween.Hash("x",0.77f,"y",1.05f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
				GameObject.Find ("paisa").AddComponent<Drag>();

			}
		}
		// This branch and the paisa branch below are separate ifs on the same target, but each
		// needs a different name for the entering object, so only one of them runs per contact.
		if (transform.gameObject.name == "bottle2Collider") {
			if (col.gameObject.name == "bottle2") {
				GameObject.Find ("hit2").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("tikTik").GetComponent<AudioSource>().Stop ();
				GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
				col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				col.gameObject.GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("bottle2Collider").GetComponent<BoxCollider>().enabled = false;
				Destroy (col.gameObject.GetComponent<Drag>());
				float i= 0;
				while (i <= 1) {
					GameObject.Find ("bottle22").GetComponent<SpriteRenderer>().color = new Color (1,1,1,i);
					yield return new WaitForSeconds(0.01f );
					i += 0.01f;
				}
				// Unlocks the paisaa button that experiment6.paisaFun disables, with a looping
				// scale pulse to draw attention to it.
				GameObject.Find ("paisaa").GetComponent<tk2dButton>().enabled = true;
				iTween.ScaleTo(GameObject.Find ("paisaa"),iTween.Hash("x",1.15f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
			}
		}
		if (transform.gameObject.name == "bottle2Collider") {
			if (col.gameObject.name == "paisa") {
				GameObject.Find ("hit2").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("tikTik").GetComponent<AudioSource>().Stop ();
				GameObject.Find ("slide").GetComponent<AudioSource>().Play ();
				GameObject.Find ("indicator").GetComponent<SpriteRenderer>().enabled = false;
				iTween.MoveTo(GameObject.Find("sign"),iTween.Hash("x",0.095f,"y",0.78f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
				col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				col.gameObject.GetComponent<BoxCollider>().enabled = false;
				GameObject.Find ("bottle2Collider").GetComponent<BoxCollider>().enabled = false;
				Destroy (col.gameObject.GetComponent<Drag>());
				float i= 0;
				while (i <= 1) {
					GameObject.Find ("paisaa").GetComponent<SpriteRenderer>().color = new Color (1,1,1,i);
					yield return new WaitForSeconds(0.01f );
					i += 0.01f;
				}
				// The target's collider is turned back on after the paisa drop, so the same target
				// can accept bottle2 next.
				GameObject.Find ("bottle2Collider").GetComponent<BoxCollider>().enabled = true;
				iTween.MoveTo (GameObject.Find ("leftSide3"),iTween.Hash("y",0f,"time",2,"easetype",iTween.EaseType.easeInOutElastic,"islocal",true));
				yield return new WaitForSeconds(1);
				GameObject.Find ("click").GetComponent<AudioSource>().Play ();
				yield return new WaitForSeconds(1);
				GameObject.Find ("bottle2").GetComponent<Animator>().enabled = false;
				iTween.ScaleTo (GameObject.Find ("bottle2"),iTween.Hash("x",0.82f,"y",0.69f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
				GameObject.Find ("bottle2").AddComponent<Drag>();
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
