using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {

	public static int SceneNumber;

	/// <summary>
	/// Static SceneNumber is read after one second, so callers set it beforehand.
	/// </summary>
	IEnumerator Start () {
		yield return new WaitForSeconds (1f);
		Application.LoadLevel (SceneNumber);
	}
}
