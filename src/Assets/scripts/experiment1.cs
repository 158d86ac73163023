/*
 * Runs experiment 1. At start the stand pulses in scale and becomes draggable. The milk button
 * fades the glass of milk in, turns on its collider, and makes the stick pulse and become
 * draggable. Once GameManager's textFlag and writingFlag are both set, the lighter becomes
 * draggable. The next button plays a sound, waits 0.3 seconds and loads the loading scene with
 * scene 2 as its target.
 */
using UnityEngine;
using System.Collections;

public class experiment1 : MonoBehaviour {

	void Start () {
		iTween.ScaleTo (GameObject.Find ("stand"), iTween.Hash ("x", 1.15f, "y", 1.15f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		GameObject.Find ("stand").AddComponent<Drag> ();
	}

	IEnumerator milkBtn () {
		GameObject.Find ("milk1").GetComponent<tk2dButton> ().enabled = false;
		iTween.Stop (GameObject.Find ("milk1"));
		GameObject.Find ("waterDropSound").GetComponent<AudioSource> ().Play ();
		// The alpha rises in steps of 0.01, with one 0.01-second wait per step, so the fade lasts
		// about a second.
		for (float i = 0f; i <= 1; i += 0.01f) {
			GameObject.Find ("glassMilk").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);
			yield return new WaitForSeconds (0.01f);
		}
		// The glass's collider is enabled only after the fade finishes.
		GameObject.Find ("glassMilk").GetComponent<BoxCollider> ().enabled = true;
		iTween.ScaleTo (GameObject.Find ("stick"), iTween.Hash ("x", 1.15f, "y", 1.15f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		GameObject.Find ("stick").AddComponent<Drag> ();
	}

	IEnumerator nextBtn () {
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("loadingScene");
		LoadingScene.SceneNumber = 2;
	}

	void Update () {
		// Both flags are cleared before the Drag is added, so the lighter gets a single Drag
		// however long both stay set.
		if (GameManager.Instance.textFlag && GameManager.Instance.writingFlag) {
			GameManager.Instance.textFlag = false;
			GameManager.Instance.writingFlag = false;
			GameObject.Find ("lighter").AddComponent<Drag> ();
		}
	}
}
