/*
 * When the object named stick1 enters this trigger, plays the hitWriting particles, hides the
 * indicator, moves the sign and sets GameManager.Instance.textFlag; stick1's trail shows only
 * while it is inside.
 */
using UnityEngine;

public class experiment1WritingScript : MonoBehaviour {
	public string result;
	void Start () {
	
	}
	void OnTriggerEnter(Collider col){



		if(col.gameObject.name == "stick1"){
			Debug.Log ("Enter");
			GameObject.Find ("hitWriting").GetComponent<ParticleSystem>().Play ();
		    GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;

			// Slides sign linearly to local x -0.34, y -2.01 over 0.1 seconds.
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x",-0.34f,"y",-2.01f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameManager.Instance.textFlag = true;
			GameObject.Find ("stick1").GetComponent<TrailRenderer> ().enabled = true;
			// Sorting order 10 draws the trail above sprites with lower order.
			GameObject.Find ("stick1").GetComponent<TrailRenderer> ().sortingOrder = 10;
			
		}
			
				

	}
	void OnTriggerExit(Collider col){
			if( col.gameObject.name == "stick1"){

			GameObject.Find ("stick1").GetComponent<TrailRenderer> ().enabled = false;

			Debug.Log ("Exit");
		}
	}
	
	void Update () {
	
	}


}
