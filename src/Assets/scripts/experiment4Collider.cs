using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drives the experiment as a chain: stand, flask, bag, zip, water flask, pencil. Each branch hides
/// or parks the placed item, enables the next target collider, then adds Drag to the next item.
/// </summary>
public class experiment4Collider : MonoBehaviour
{
	/*Variables declared to define the gameObjects*/
	public GameObject fillingWater;///declare an object of type GameObject filling the water in the bag when the target is attained
	public string result;///declare a string which will be displayed inside window as a conclusion

	// Use this for initialization
	void Start ()
	{
	}

	/*Function to trigger something when our gameObject collides with another gameObject*/
	IEnumerator OnTriggerEnter (Collider col)
	{
		// Both names must match, so a wrong item entering a target collider does nothing.
		if (gameObject.name == "standCollider" && col.gameObject.name == "stand") {///condition to check that the target is attained
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();//audio to indicate that the object has a target location
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();//stops an ongoing audio when the object has a target location
			GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;//disabling the Sprite renderer component to hide object
			iTween.MoveTo (GameObject.Find ("sign"), iTween.Hash ("x", 2.280f, "y", -2.360f, "time", 0.1f, "easetype", 
				iTween.EaseType.linear, "islocal", true));//method to move the "sign" to its target location
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;///disabling the sprite renderer to hide the gameobject
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;///disabling the boxcollider to avoid multiple reaction
			// Turning off the target as well keeps a second overlap from replaying this branch
			// during its waits.
			GameObject.Find ("standCollider").GetComponent<BoxCollider> ().enabled = false;///disabling the boxcollider to avoid multiple reaction
			Destroy (col.gameObject.GetComponent<Drag> ());///stops that gameObject from following finger
			float i = 0.0f;///initial value of i to run the while loop
			// Roughly 100 steps of 0.01, each at least a frame long, so the fade-in lasts at least
			// 1 s.
			while (i <= 1.0f) {///condition to check that the i value is incremented to a value lesser than 1
				GameObject.Find ("paperStand").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);///changes the color in a way that it causes the paper stand to appear
				yield return new WaitForSeconds (0.01f);///waits for some specific amount of seconds
				i += 0.01f;///increments the i value by that much constant amount
			}
			// The target collider is ready before the flask gets Drag below, so its drop cannot be
			// missed.
			GameObject.Find ("flaskCollider").GetComponent<BoxCollider> ().enabled = true;///enables the boxcollider to give the flask an ability to trigger something when it collides with another object
			iTween.MoveTo (GameObject.Find ("leftSide2"), iTween.Hash ("y", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutElastic, 
				"islocal", true));///method to move the "leftSide2" to its target location
			yield return new WaitForSeconds (1.0f);///waits for some specific amount of seconds
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();///audio to indicate that the object has a target location
			iTween.ScaleTo (GameObject.Find ("flask"), iTween.Hash ("x", 0.77f, "y", 0.6f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));///method to scale the flask by some specific amount in x-axis and y-axis applied in a ping pong way
			GameObject.Find ("flask").AddComponent<Drag> ();///activates drag script to make "flask" follow finger
		}

		if (gameObject.name == "flaskCollider" && col.gameObject.name == "flask") {///condition to check that the target is attained
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();///audio to indicate that the object has a target location
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();///stops an ongoing audio when the object has a target location
			GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;///disabling the Sprite renderer component to hide object
			iTween.MoveTo (GameObject.Find ("sign"), iTween.Hash ("x", -0.41f, "y", 0.26f, "time", 0.1f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to move the "sign" to its target location
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;///disabling the sprite renderer to hide the gameobject
			// flaskWater is hidden together with the flask sprite.
			GameObject.Find ("flaskWater").GetComponent<SpriteRenderer> ().enabled = false;///disabling the sprite renderer to hide the gameobject
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;///disabling the boxcollider to avoid multiple reaction
			GameObject.Find ("flaskCollider").GetComponent<BoxCollider> ().enabled = false;///disabling the boxcollider to avoid multiple reaction
			Destroy (col.gameObject.GetComponent<Drag> ());///stops that gameObject from following finger
			float i = 0.0f;///initial value of i to run the while loop
			while (i <= 1.0f) {///condition to check that the i value is incremented to a value lesser than 1
				GameObject.Find ("waterFlask").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);///changes the color in a way that it causes the water flask to appear
				GameObject.Find ("water").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);///changes the color in a way that it causes the water to appear
				yield return new WaitForSeconds (0.01f);///waits for some specific amount of seconds
				i += 0.01f;///increments the i value by that much constant amount
			}
			// Same ordering: bagCollider is on before the bag becomes draggable.
			GameObject.Find ("bagCollider").GetComponent<BoxCollider> ().enabled = true;///enables the boxcollider to give the bag an ability to trigger something when it collides with another object
			iTween.MoveTo (GameObject.Find ("leftSide3"), iTween.Hash ("y", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutElastic, 
				"islocal", true));///method to move the "leftSide3" to its target location
			yield return new WaitForSeconds (1.0f);///waits for some specific amount of seconds
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();///audio to indicate that the object has a target location
			iTween.ScaleTo (GameObject.Find ("bag"), iTween.Hash ("x", 0.57f, "y", 0.56f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));///method to scale the bag by some specific amount in x-axis and y-axis applied in a ping pong way
			GameObject.Find ("bag").AddComponent<Drag> ();///activates drag script to make "bag" follow finger
		}

		// The water flask is not hidden; it is tilted to pour and later brought back, so its own
		// collider stays on and only the target is disabled.
		if (gameObject.name == "waterFlaskCollider" && col.gameObject.name == "waterFlask") {///condition to check that the target is attained
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();///audio to indicate that the object has a target location
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();///stops an ongoing audio when the object has a target location
			GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;///disabling the Sprite renderer component to hide object
			iTween.MoveTo (GameObject.Find ("sign"), iTween.Hash ("x", 0.78f, "y", 0.52f, "time", 0.1f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to move the "sign" to its target location
			iTween.ScaleTo (GameObject.Find ("waterFlask"), iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to scale the "waterFlask" to its target size
			// Drag is removed before the tween so dragging cannot fight the MoveTo.
			Destroy (col.gameObject.GetComponent<Drag> ());///stops that gameObject from following finger
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", 2.090f, "y", 1.280f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to move the object to its target location
			// 57.79 degrees is the pouring tilt; it goes back to 0 further down.
			iTween.RotateTo (col.gameObject, iTween.Hash ("z", 57.79f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to rotate the object to its target angle
			// Disabled here rather than at the branch start; nothing above yields, so no second
			// entry can run first.
			GameObject.Find ("waterFlaskCollider").GetComponent<BoxCollider> ().enabled = false;///disabling the Boxcollider to avoid multiple reaction
			yield return new WaitForSeconds (1.0f);///waits for some specific amount of seconds
			// Starts only after the 1 s tilt tween has finished, then the tilted sprite replaces
			// the upright water.
			GameObject.Find ("waterParticles").GetComponent<ParticleSystem> ().Play ();///plays the particle effect on gameObject
			GameObject.Find ("water").GetComponent<SpriteRenderer> ().enabled = false;///disables the sprite renderer of the gameObject so that it seems like the water is being poured
			GameObject.Find ("tiltWater").GetComponent<SpriteRenderer> ().enabled = true;///enables the sprite renderer of the gameObject so that it seems like the water is being poured
			GameObject.Find ("pouringSound").GetComponent<AudioSource> ().Play ();///play audio to indicate the water is being poured
			yield return new WaitForSeconds (1.0f);///waits for some specific amount of seconds
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();///plays the particle effect on gameObject to indicate that reaction has been started
			float i = 0.0f;///initial value of i to run the while loop
			// Steps of 0.005 give about 200 iterations, so the fill takes at least 2 s, twice the
			// fades elsewhere.
			while (i <= 1.0f) {///condition to check that the i value is incremented to a value lesser than 1
				fillingWater.GetComponent<Image> ().fillAmount = i;///filling the water in the bag just to show the water has been poured
				yield return new WaitForSeconds (0.01f);///waits for some specific amount of seconds
				i += 0.005f;///increments the i value by that much constant amount
			}
			GameObject.Find ("pouringSound").GetComponent<AudioSource> ().Stop ();///stop the on going audio
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Stop ();///stops the play of particle effect on gameObject
			/*Resetting the values to normal*/
			fillingWater.GetComponent<Image> ().fillAmount = 0.0f;///setting the filling of water to initial value i.e. 0
			GameObject.Find ("bagWater").GetComponent<SpriteRenderer> ().enabled = true;///enabling the spriteRenderer to show the water in bag
			GameObject.Find ("waterParticles").GetComponent<ParticleSystem> ().Stop ();///stops the play of particle effect on gameObject
			yield return new WaitForSeconds (1.0f);//waits for some specific amount of seconds
			GameObject.Find ("water").GetComponent<SpriteRenderer> ().enabled = true;///setting the "water" gameObject to normal to play again
			GameObject.Find ("tiltWater").GetComponent<SpriteRenderer> ().enabled = false;///disabling the "tiltWater" to initial state
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", 2.280f, "y", -2.360f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to move the object to its original state
			iTween.RotateTo (col.gameObject, iTween.Hash ("z", 0.0f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to rotate the object to its original state
			yield return new WaitForSeconds (1.0f);//waits for some specific amount of seconds
			// pencilCollider is enabled before the pencil becomes draggable.
			GameObject.Find ("pencilCollider").GetComponent<BoxCollider> ().enabled = true;///enabling the "pencilCollider" to trigger something with collison
			iTween.MoveTo (GameObject.Find ("rightSide"), iTween.Hash ("y", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutElastic, 
				"islocal", true));///method to move the object to the target location
			yield return new WaitForSeconds (1.0f);//waits for some specific amount of seconds
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();///audio to indicate that the object has a target location
			iTween.ScaleTo (GameObject.Find ("pencil"), iTween.Hash ("x", 0.67f, "y", 0.8f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));///method to scale the pencil by some specific amount in x-axis and y-axis applied in a ping pong way
			GameObject.Find ("pencil").AddComponent<Drag> ();///activates the Drag script
		}

		// This branch does not enable the next collider; the zip button does, through
		// experiment4Script.bagZipBtn, which enables waterFlaskCollider.
		if (gameObject.name == "bagCollider" && col.gameObject.name == "bag") {///condition to check that the target is attained
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();///audio to indicate that the object has a target location
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();//stops an ongoing audio when the object has a target location
			GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;///disabling the Sprite renderer component to hide object
			iTween.MoveTo (GameObject.Find ("sign"), iTween.Hash ("x", 0.39f, "y", 1.57f, "time", 0.1f, "easetype",
				iTween.EaseType.linear, "islocal", true));///method to move the "sign" to its target location
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;///disabling the sprite renderer to hide the gameobject
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;///disabling the boxcollider to avoid multiple reaction
			GameObject.Find ("bagCollider").GetComponent<BoxCollider> ().enabled = false;///disabling the boxcollider to avoid multiple reaction
			Destroy (col.gameObject.GetComponent<Drag> ());///stops that gameObject from following finger
			float i = 0.0f;///initial value of i to run the while loop
			// Stops near 0.7, after about 70 steps, so waterBag and zipBtn stay partly
			// transparent.
			while (i <= 0.7f) {///condition to check that the i value is incremented to a value lesser than 0.7
				GameObject.Find ("waterBag").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, i);///changes the color in a way that it causes the water bag to appear
				GameObject.Find ("zipBtn").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,i);///changes the color in a way that it causes the zipBtn to appear
				yield return new WaitForSeconds (0.01f);///waits for some specific amount of seconds
				i += 0.01f;///increments the i value by that much constant
			}
			// The indicator was hidden at the start of this branch and is shown again to point at
			// the zip.
			GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = true;///enabling the Sprite renderer component to show the indicator on the object
			GameObject.Find ("zipBtn").GetComponent<tk2dButton> ().enabled = true;///enables the 2d tool toolkit button to trigger method while the button is pressed
			iTween.ScaleTo (GameObject.Find ("zipBtn"), iTween.Hash ("x", 1.15f, "y", 0.8f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));///method to scale the "zipBtn" by some specific amount in x-axis and y-axis applied in a ping pong way
		}

		// Last step: only this branch saves progress and shows the result.
		if (gameObject.name == "pencilCollider" && col.gameObject.name == "pencil") {///condition to check that the target is attained
			GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("tikTik").GetComponent<AudioSource> ().Stop ();//stops an ongoing audio when the object has a target location
			GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;///disabling the Sprite renderer component to hide object
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;///disabling the boxcollider to avoid multiple reaction
			Destroy (col.gameObject.GetComponent<Drag> ());///stops that gameObject from following finger
			GameObject.Find ("pencilCollider").GetComponent<BoxCollider> ().enabled = false;///disabling the boxcollider to avoid multiple reaction
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", -2.020f, "y", 5.290f, "time", 1.0f, "easetype",
				iTween.EaseType.linear, "islocal", true));///method to move the object to its target location
			iTween.ScaleTo (col.gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to scale the object to its target size
			iTween.RotateTo (col.gameObject, iTween.Hash ("z", 0.0f, "time", 1.0f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to rotate the object to its target angle
			yield return new WaitForSeconds (1.0f);///waits for some specific amount of seconds
			GameObject.Find ("fireBurnSound").GetComponent<AudioSource> ().Play ();///plays the fire sound
			// Only x is animated; the 4 s wait covers the 3 s move plus one more second.
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", -4.400f, "time", 3.0f, "easetype", 
				iTween.EaseType.linear, "islocal", true));///method to move the object to its target location
			yield return new WaitForSeconds (4.0f);///waits for some specific amount of seconds
			GameObject.Find ("fireBurnSound").GetComponent<AudioSource> ().Stop ();///stops the fire sound
			GameObject.Find ("workDoneParticles").GetComponent<ParticleSystem> ().Play ();///plays the particle effect on gameObject
			int level = PlayerPrefs.GetInt ("level");///getting the integer value from playerprefs
			// Capped so this scene raises level to at most 5; 4 becomes 5, 5 stays 5.
			if (level <= 4) level++;///increments the value of level by one, unless this level was cleared before
			PlayerPrefs.SetInt ("level", level);///Setting the new value of "level" to the playerprefs so that it could be accessed through all the scenes
			int levelCheck = PlayerPrefs.GetInt ("levelCheck");///getting the integer value from playerprefs
			// levelCheck rises on every completion, replays included.
			levelCheck++;///increments the value of levelCheck by one
			PlayerPrefs.SetInt ("levelCheck", levelCheck);///Setting the new value of "levelCheck" to the playerprefs so that it could be accessed through all the scenes
			StartCoroutine (AnimateText1 (result));//method to animate the text in the window
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/*Function of Coroutine to animate the whole text slowly*/
	IEnumerator AnimateText1 (string strComplete)
	{
		// One character every 0.045 s, so 60 characters take about 2.7 s. Music ducks to 0.1 and
		// returns to 0.3; nextBtn works only once typing ends. A null result throws at Length.
		int i = 0;///initial value of i to run the while loop
		string str = string.Empty;///declares an empty string
		GameObject.Find ("Experiment4Result").GetComponent<AudioSource> ().Play ();///plays audio to indicate the conclusion
		GameObject.Find ("window1").GetComponent<SpriteRenderer> ().enabled = true;///enables the sprite renderer to show the "window1" gameObject
		GameObject.Find ("bgSound").GetComponent<AudioSource> ().volume = 0.1f;///sets the volume of background music to lesser than it was
		while (i < strComplete.Length) {/*condition to check that i is lesser than the length of the string "strComplete"*/
			str = str + strComplete [i++];/*The string "str" is concatenated with a character of "strComplete" and then incremented with the value of i*/
			GameObject.Find ("Text1").GetComponent<Text> ().text = str;///Text gameObject named "Text1", sets its text equal to "str".
			yield return new WaitForSeconds (0.045f);///wait for some specific amount of seconds
		}
		GameObject.Find ("bgSound").GetComponent<AudioSource> ().volume = 0.3f;/// sets the volume of background music to its normal volume
		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 1.0f, "easetype", 
			iTween.EaseType.easeInBounce, "islocal", true));///method to make the object bounce in a way that its size gets up to target size
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;///enables the 2d tool toolkit button to trigger method whenever button is pressed
	}
}
