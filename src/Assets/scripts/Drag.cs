using UnityEngine;
using System.Collections;

public class Drag : MonoBehaviour {

	void OnMouseDrag () {
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Keeps its own z; assumes an orthographic main camera for x and y.
		transform.position = new Vector3 (point.x, point.y, transform.position.z);
	}
}
