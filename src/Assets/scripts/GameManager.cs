/*
 * Holds the flags and counters that experiment scripts share, reached through the static Instance
 * set in Awake.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;
	public bool textFlag;
	public bool writingFlag;
	public int dotsCount;
	public int experiment2Count;
	public int ribbonCount;
	public int leftCount;
	public int pairCount;

	void Awake () {
		Instance = this;
	}
}
