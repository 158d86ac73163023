using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Scene controller: intro text, menu and volume toggles, the zip step, and scene changes.
/// </summary>
public class experiment4Script : MonoBehaviour
{

	public GameObject openZip;///declaring a object of type GameObject which opens the zip of the bag
	private bool menuFlag;///declaring a boolen variable which will take care of menu
	private int volume;///declaring an integer variable which will decide the volume On or Off
	public string str;///declaring a string which takes input of the text which is supposed to be animated on the screens

	// Use this for initialization
	IEnumerator Start ()
	{
		// Forces a 3:2 aspect on every device so the fixed local positions below line up.
		Camera.main.aspect = 1.5f;///sets the aspect ratio of the main camera to 1.5
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.Bottom);///Shows banner at the bottom
		yield return new WaitForSeconds (0.5f);//waits for some specific amount of seconds
		// str is passed by value here; AnimateText then clears the field and rebuilds it, so it
		// ends equal to the full text.
		StartCoroutine (AnimateText (str));//method to animate the text in the window
	}

	/*Function of Coroutine to animate the whole text slowly*/
	IEnumerator AnimateText (string strComplete)
	{
		int i = 0;///initial value of i to run the while loop
		str = string.Empty;///declares an empty string
		GameObject.Find ("Experiment4Sound").GetComponent<AudioSource> ().Play ();///plays audio to provide instruction to the user
		GameObject.Find ("bgSound").GetComponent<AudioSource> ().volume = 0.1f;//sets the volume of background music to lesser than it was
		while (i < strComplete.Length) {/*condition to check that i is lesser than the length of the string "strComplete"*/
			str = str + strComplete [i++];/*The string "str" is concatenated with a character of "strComplete" and then incremented with the value of i*/
			GameObject.Find ("Text").GetComponent<Text> ().text = str;///Text gameObject named "Text", sets its text equal to "str".
			yield return new WaitForSeconds (0.045f);///wait for some specific amount of seconds
		}
		// The text stays readable 1 s after the last character before being hidden.
		yield return new WaitForSeconds (1.0f);/// wait for some specific amount of seconds
		GameObject.Find ("Text").GetComponent<Text> ().enabled = false;// disabling the Text gameObject
		iTween.MoveTo (GameObject.Find ("table"), iTween.Hash ("y", -3.63f, "time", 1.0f, "easetype", 
			iTween.EaseType.easeInOutElastic, "islocal", true));//method to move the "table" to its target location
		GameObject.Find ("bgSound").GetComponent<AudioSource> ().volume = 0.3f;/// sets the volume of background music to its normal volume
		yield return new WaitForSeconds (0.2f);/// wait for some specific amount of seconds
		// 1 means sound on; menuBtn uses this to choose which volume button to enable.
		volume = 1;// sets the volume to 1
		iTween.ScaleTo (GameObject.Find ("buttons"), iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 2.0f, "easetype", 
			iTween.EaseType.easeInOutElastic, "islocal", true));/// method to scale the buttons
		// false means the menu is closed; menuBtn opens it on the next press.
		menuFlag = false;/// sets the boolean value to false in order to take care of the menu buttons
		/*method to move the "leftSide1"*/
		iTween.MoveTo (GameObject.Find ("leftSide1"), iTween.Hash ("y", 0.0f, "time", 2.0f, "easetype", 
			iTween.EaseType.easeInOutElastic, "islocal", true));///method to move the object to its target location
		yield return new WaitForSeconds (1.0f);///wait for some specific amount of seconds
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();///audio to indicate that the object has a target location
		yield return new WaitForSeconds (1.0f);///wait for some specific amount of seconds
		/*method to scale the "stand" to some specific amount in "x" and "y" axes*/
		iTween.ScaleTo (GameObject.Find ("stand"), iTween.Hash ("x", 1.150f, "y", 1.150f, "time", 1.0f, "easetype", 
			iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));///method to scale the object by some specific amount in x-axis and y-axis applied in a ping pong way
		// The stand becomes draggable only after the intro; standCollider in experiment4Collider
		// handles its drop.
		GameObject.Find ("stand").AddComponent<Drag> ();///activates drag script to make "stand" follow finger
	}


	/*function of Coroutine for bagZipBtn*/
	IEnumerator bagZipBtn ()
	{
		GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;///disabling the Sprite renderer component to hide object
		iTween.MoveTo (GameObject.Find ("sign"), iTween.Hash ("x", 1.280f, "y", 1.710f, "time", 0.1f, "easetype", 
			iTween.EaseType.linear, "islocal", true));///method to move the "sign" to its target location
		GameObject.Find ("zipBtn").GetComponent<tk2dButton> ().enabled = false;///disabling the 2d tool toolkit button to avoid multiple reaction
		// Stops the looping ping-pong scale first; otherwise it keeps running during the slide.
		iTween.Stop (GameObject.Find ("zipBtn"));///Stops iTween method which scales the "zipBtn" in ping pong way
		iTween.MoveTo (GameObject.Find ("zipBtn"), iTween.Hash ("x", -0.780f, "time", 1.5f, "easetype", 
			iTween.EaseType.linear, "islocal", true));///moving the "zipBtn" to its target location
		GameObject.Find ("fireBurnSound").GetComponent<AudioSource> ().Play ();///plays the fire sound
		float i = 0.0f;///initial value of i to run the while loop
		// About 100 steps of 0.01, so the zip opens over at least 1 s while the sound plays.
		while (i <= 1.0f) {///condition to check that the i's value is lesser than 1
			openZip.GetComponent<Image> ().fillAmount = i;///opens the zip in "bag" until the whole zipper is opened
			yield return new WaitForSeconds (0.01f);///wait for some specific amount of seconds
			i += 0.01f;///increments the value of i by that much constant amount
		}
		GameObject.Find ("fireBurnSound").GetComponent<AudioSource> ().Stop ();///stops the fire sound
		/*method to scale the "waterFlask" to some specific amount in "x" and "y" axes*/
		iTween.ScaleTo (GameObject.Find ("waterFlask"), iTween.Hash ("x", 1.150f, "y", 1.150f, "time", 1.0f, "easetype", 
			iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));///method to scale the object by some specific amount in x-axis and y-axis applied in a ping pong way
		// Drag and waterFlaskCollider are set in the same frame, so the drop is always detectable.
		GameObject.Find ("waterFlask").AddComponent<Drag> ();///activates drag script to make "waterFlask" follow finger
		GameObject.Find ("waterFlaskCollider").GetComponent<BoxCollider> ().enabled = true;///enables the boxcollider to trigger something when gameObject collides with any another gameObject
	}


	/*function of Coroutine for menuBtn*/
	IEnumerator menuBtn ()
	{
		// The menu button stays off for the tween time, 2 s when opening and 1 s when closing, so
		// presses cannot overlap a slide.
		GameObject.Find ("menuBtn").GetComponent<tk2dButton> ().enabled = false;///disables the 2d tool toolkit button to avoid multiple reaction when it is pressed
		GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();///audio to indicate that the button has been pressed
		if (!menuFlag) {/*condition to check !menuFlag i.e. menu is closed*/
			/*method to move the "homeBtn" gameObject to its target location*/
			iTween.MoveTo (GameObject.Find ("homeBtn"), iTween.Hash ("x", -0.73f, "time", 1.0f, "easetype", 
				iTween.EaseType.easeInOutElastic, "islocal", true));
			/*method to move the "volumeOnBtn" gameObject to its target location*/
			iTween.MoveTo (GameObject.Find ("volumeOnBtn"), iTween.Hash ("x", -1.46f, "time", 1.0f, "easetype", 
				iTween.EaseType.easeInOutElastic, "islocal", true));
			/*method to move the "moreGames" gameObject to its target location*/
			iTween.MoveTo (GameObject.Find ("moreGames"), iTween.Hash ("x", -2.19f, "time", 1.0f, "easetype", 
				iTween.EaseType.easeInOutElastic, "islocal", true));

			menuFlag = true;///sets the value of boolean as true i.e. menu is opened
			yield return new WaitForSeconds (1.0f);///wait for some specific amount of seconds
			GameObject.Find ("homeBtn").GetComponent<tk2dButton> ().enabled = true;///enables the 2d tool toolkit buttons to open the menu
			GameObject.Find ("moreGames").GetComponent<tk2dButton> ().enabled = true;///enables the 2d tool toolkit buttons to open the menu
			// Only the toggle matching the current state is enabled: volumeOnBtn when muted,
			// volumeOffBtn when sound is on.
			if (volume == 0) {
				GameObject.Find ("volumeOnBtn").GetComponent<tk2dButton> ().enabled = true;///enables the 2d tool toolkit buttons to open the menu
			}
			if (volume == 1) {
				GameObject.Find ("volumeOffBtn").GetComponent<tk2dButton> ().enabled = true;///enables the 2d tool toolkit buttons to open the menu
			}
		} else {

			/*method to move the "homeBtn" gameObject to its target location*/
			iTween.MoveTo (GameObject.Find ("homeBtn"), iTween.Hash ("x", 0.0f, "time", 1.0f, "easetype", 
				iTween.EaseType.easeInOutElastic, "islocal", true));
			/*method to move the "volumeOnBtn" gameObject to its target location*/
			iTween.MoveTo (GameObject.Find ("volumeOnBtn"), iTween.Hash ("x", 0.0f, "time", 1.0f, "easetype", 
				iTween.EaseType.easeInOutElastic, "islocal", true));
			/*method to move the "moreGames" gameObject to its target location*/
			iTween.MoveTo (GameObject.Find ("moreGames"), iTween.Hash ("x", 0.0f, "time", 1.0f, "easetype", 
				iTween.EaseType.easeInOutElastic, "islocal", true));

			// Closing disables all four, whichever volume button was live.
			GameObject.Find ("volumeOnBtn").GetComponent<tk2dButton> ().enabled = false;///disabling the 2d tool toolkit buttons to avoid multiple reaction
			GameObject.Find ("volumeOffBtn").GetComponent<tk2dButton> ().enabled = false;///disabling the 2d tool toolkit buttons to avoid multiple reaction
			GameObject.Find ("homeBtn").GetComponent<tk2dButton> ().enabled = false;///disabling the 2d tool toolkit buttons to avoid multiple reaction
			GameObject.Find ("moreGames").GetComponent<tk2dButton> ().enabled = false;///disabling the 2d tool toolkit buttons to avoid multiple reaction

			menuFlag = false;///sets the value of boolean as false  i.e. menu is closed
		}
		yield return new WaitForSeconds (1.0f);///wait for some specific amount of seconds
		GameObject.Find ("menuBtn").GetComponent<tk2dButton> ().enabled = true;///sets the 2d tool toolkit buttons to "on" to perform operations on click
	}


	/*method for volumeOnBtn*/
	void volumeOnBtn ()
	{
		GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();/// indicator that the button has been pressed
		volume = 1;/// sets the variable "volume" as 1
		// AudioListener.volume is global, so this mutes or restores every audio source together.
		AudioListener.volume = 1;/// sets the volume of AudioListener as 1 i.e. volume is turned on
		// After this, volumeOffBtn is the usable toggle, which menuBtn also picks when volume is
		// 1.
		GameObject.Find ("volumeOnBtn").GetComponent<tk2dButton> ().enabled = false;///different importance in menu
		GameObject.Find ("volumeOffBtn").GetComponent<tk2dButton> ().enabled = true;///different importance in menu
		GameObject.Find ("volumeOnBtn").GetComponent<SpriteRenderer> ().enabled = true;///different importance in menu
		GameObject.Find ("volumeOffBtn").GetComponent<SpriteRenderer> ().enabled = false;///different importance in menu
	}

	/*method for volumeOffBtn*/
	void volumeOffBtn ()
	{
		GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();/// indicator that the button has been pressed
		volume = 0;/// sets the variable "volume" as 0
		AudioListener.volume = 0;/// sets the volume of AudioListener as 0 i.e. volume is turned off
		// Mirror of volumeOnBtn: volumeOnBtn becomes the usable toggle, matching volume 0 in
		// menuBtn.
		GameObject.Find ("volumeOnBtn").GetComponent<tk2dButton> ().enabled = true;///different importance in menu
		GameObject.Find ("volumeOffBtn").GetComponent<tk2dButton> ().enabled = false;///different importance in menu
		GameObject.Find ("volumeOnBtn").GetComponent<SpriteRenderer> ().enabled = false;///different importance in menu
		GameObject.Find ("volumeOffBtn").GetComponent<SpriteRenderer> ().enabled = true;///different importance in menu
	}

	/*method for homeBtn*/
	IEnumerator homeBtn ()
	{
		GameObject.Find ("homeBtn").GetComponent<tk2dButton> ().enabled = false;///disables the 2d tool toolkit button to avoid multiple reactions
		GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();///audio to indicate that the button has been pressed
		// The 0.3 s wait lets the slide sound begin before the scene is replaced.
		yield return new WaitForSeconds (0.3f);///wait for some specific amount of seconds
		Application.LoadLevel ("loadingScene");///loads the "loadingScene"
		// LoadingScene reads this static value only after its one-second wait.
		LoadingScene.SceneNumber = 11;///sets the value of SceneNumber to 11
	}

	/*method for nextBtn*/
	IEnumerator nextBtn ()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;///disables the 2d tool toolkit button to avoid multiple reactions
		GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();///audio to indicate that the button has been pressed
		yield return new WaitForSeconds (0.3f);///wait for some specific amount of seconds
		Application.LoadLevel ("loadingScene");///loads the "loadingScene"
		// Same hand-off: LoadingScene loads scene 5 after its wait.
		LoadingScene.SceneNumber = 5;///sets the value of SceneNumber to the next experiment, 5
	}

	/*method for moreFun*/
	IEnumerator moreFun ()
	{
		GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();///audio to indicate that the button has been pressed
		yield return new WaitForSeconds (0.3f);///wait for some specific amount of seconds
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplegames");///opens the URL specified on the web browser
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
