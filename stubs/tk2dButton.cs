// Stand-in for 2D Toolkit's tk2dButton: no part of the game. A click (Player.Click) sends
// messageName to targetObject while the button is enabled; nothing is drawn.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
}
