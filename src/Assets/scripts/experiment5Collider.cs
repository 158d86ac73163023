/*
 * Runs a fixed sequence of drag-and-drop assembly steps: bottle, screw, pipe, glue, funnel top,
 * jug and balloon. The same component sits on several trigger colliders and picks its branch from
 * its own GameObject name and the name of the object that entered. Each branch plays its effects,
 * turns off the colliders of the piece just placed and removes that piece's Drag component. It
 * then enables the next target collider and adds Drag to the next piece, so the steps can only
 * happen in that order. Scene objects are looked up by name on every use, and the last step saves
 * progress to PlayerPrefs and types out the result text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class experiment5Collider : MonoBehaviour 
{

	/// <summary>
	/// UI Image whose fillAmount shows the water level. The jug step fills it from 0 to about 1,
	/// and the balloon step drains it back down to about 0.15.
	/// </summary>
	public GameObject bottleWater;
	/// <summary>
	/// Message typed out by AnimateText1 once the balloon step finishes.
	/// </summary>
	public string result;

	// Use this for initialization
	void Start () 
	{
	}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so each yield pauses only this
	/// step's animation and not the game. The branches are separate ifs, but only one can match per
	/// call because the collider names differ.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		// Bottle step. Both the bottle's collider and this trigger are disabled before the fade
		// starts, so a second entry cannot start the step again while the coroutine is suspended.
		if(this.transform.gameObject.name  == "bottleCollider" && col.gameObject.name == "bottle")
		{
			// GameObject.Find only returns active objects, so every name used here must be active
			// in the scene at this moment or the GetComponent call throws.
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			// The sign jumps to a different local position in each step; here it is (-0.65, -1.7)
			// over 0.1 s.
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", -0.65f, "y", -1.7f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find("hitBottle").GetComponent<ParticleSystem>().Play();
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("bottleCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			// Fades the assembled sprite in by raising alpha in 0.01 steps with a 0.01 s wait
			// each. That is about 100 passes, and it takes at least a second because each wait
			// lasts at least a frame.
			for(float i = 0f; i <= 1f; i+= 0.01f)
			{
				GameObject.Find("waterBottle").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
				yield return new WaitForSeconds(0.01f);
			}
			// The screw's target collider is enabled before Drag is added, so the screw can be
			// placed as soon as it can move. The ping-pong scale makes it pulse.
			GameObject.Find("screwCollider").GetComponent<BoxCollider>().enabled = true;
			iTween.ScaleTo(GameObject.Find("screw"), iTween.Hash("x", 0.77f, "y", 0.6f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
			GameObject.Find("screw").AddComponent<Drag>();
		}


		// Screw step. Unlike the bottle, the screw stays visible and is animated in: it moves to
		// (-4.68, -0.5) over 1 s, then slides to x = -3.86 over 3 s with its Animator on.
		if(this.transform.gameObject.name  == "screwCollider" && col.gameObject.name == "screw")
		{
			GameObject.Find("hitScrew").GetComponent<ParticleSystem>().Play();
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", -0.08f, "y", -1.45f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("screwCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			iTween.ScaleTo(GameObject.Find("screw"), iTween.Hash("x", 1.5f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo(GameObject.Find("screw"), iTween.Hash("x", -4.68f, "y", -0.5f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			// Each 1 s wait matches the 1 s tween before it, so the next tween starts from where
			// the previous one ended.
			yield return new WaitForSeconds(1f);
			GameObject.Find("screw").GetComponent<Animator>().enabled = true;
			iTween.MoveTo(GameObject.Find("screw"), iTween.Hash("x", -3.86f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
			// The effects start 1 s into the 3 s slide. The 2 s wait below ends them as the slide
			// finishes, and then the screw is sent off screen to x = -20.
			yield return new WaitForSeconds(1f);
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			GameObject.Find("screwHolling").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(2f);
			iTween.MoveTo(GameObject.Find("screw"), iTween.Hash("x", -20f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("screwHolling").GetComponent<AudioSource>().Stop();
			// The elastic tween brings rightSide to local y = 0 over 2 s. The click sound and the
			// pipe cue come 1 s into it.
			iTween.MoveTo(GameObject.Find("rightSide"), iTween.Hash("y", -0f, "time", 2f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			yield return new WaitForSeconds(1f);
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			iTween.ScaleTo(GameObject.Find("pipe"), iTween.Hash("x", 1.15f, "y", 1.15f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
			GameObject.Find("pipe").AddComponent<Drag>();
			GameObject.Find("pipeCollider").GetComponent<BoxCollider>().enabled = true;
		}

		// Pipe step, using the same hide-then-fade pattern as the bottle step, with bottlePipe as
		// the sprite that fades in.
		if(this.transform.gameObject.name  == "pipeCollider" && col.gameObject.name == "pipe")
		{
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", -0.08f, "y", -1.45f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find("hitPipe").GetComponent<ParticleSystem>().Play();
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("pipeCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			for(float i = 0f; i <= 1f; i+= 0.01f)
			{
				GameObject.Find("bottlePipe").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
				yield return new WaitForSeconds(0.01f);
			}
            GameObject.Find("glueCollider").GetComponent<BoxCollider>().enabled = true;
			iTween.ScaleTo(GameObject.Find("glue"), iTween.Hash("x", 1.15f, "y", 1.15f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
			GameObject.Find("glue").AddComponent<Drag>();
		}

        // Glue step. The glue moves over the bottle, tilts to -143.54 degrees, fades glueParticle
        // in, tilts back and leaves, and then pairs drops in and the funnel top becomes the next
        // piece.
        if (this.transform.gameObject.name == "glueCollider" && col.gameObject.name == "glue")
        {
            GameObject.Find("hitPipe").GetComponent<ParticleSystem>().Play();
            GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", 0.74f, "y", 0.42f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo(GameObject.Find("glue"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("glueCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			// 1.79 is a double literal; the other values here are floats.
			iTween.MoveTo(GameObject.Find("glue"), iTween.Hash("x", -3.98f, "y", 1.79 ,"time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds(1f);
			iTween.RotateTo(GameObject.Find("glue"), iTween.Hash("z", -143.54f , "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds(1f);
			for(float i = 0f; i <= 1f; i+= 0.01f)
			{
				GameObject.Find("glueParticle").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
				// Once alpha reaches 0.65 (about the 66th pass), the sound starts. The isPlaying
				// check stops Play from restarting the clip on every later pass.
				if( i >= 0.65 && !GameObject.Find("glueSound").GetComponent<AudioSource>().isPlaying)
				{
					GameObject.Find("glueSound").GetComponent<AudioSource>().Play();
				}
				yield return new WaitForSeconds(0.01f);
			}
			iTween.RotateTo(GameObject.Find("glue"), iTween.Hash("z", 0f , "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("glue"), iTween.Hash("x", -20f , "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo(GameObject.Find("pairs"), iTween.Hash("y", 0f, "time", 2f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			yield return new WaitForSeconds(1f);
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			iTween.ScaleTo(GameObject.Find("funnelTop"), iTween.Hash("x", 0.8f, "y", 0.9f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
			GameObject.Find("funnelTop").AddComponent<Drag>();
			GameObject.Find("funnelCollider").GetComponent<BoxCollider>().enabled = true;
		}

		// Funnel step. Both the dragged top and funnelBottom are hidden, and the two bottleFunnel
		// sprites fade in together in one loop.
		if(this.transform.gameObject.name  == "funnelCollider" && col.gameObject.name == "funnelTop")
		{
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", 2.47f, "y", 1.06f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find("hitFunnel").GetComponent<ParticleSystem>().Play();
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("funnelBottom").GetComponent<SpriteRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("funnelCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			for(float i = 0f; i <= 1f; i+= 0.01f)
			{
				GameObject.Find("bottleFunnelTop").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
				GameObject.Find("bottleFunnelBottom").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
				yield return new WaitForSeconds(0.01f);
			}
			GameObject.Find("jugCollider").GetComponent<BoxCollider>().enabled = true;
			iTween.ScaleTo(GameObject.Find("jug"), iTween.Hash("x", 0.95f, "y", 0.95f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
			GameObject.Find("jug").AddComponent<Drag>();
		}
		// Jug step. The jug sprites fade in, particles run for 1 s, and then the pour fills
		// bottleWater while pouringSound plays.
		if(this.transform.gameObject.name  == "jugCollider" && col.gameObject.name == "jug")
		{
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			iTween.MoveTo(GameObject.Find("sign"), iTween.Hash("x", 0.77f, "y", 0.2f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find("hitJug").GetComponent<ParticleSystem>().Play();
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("jugCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			for(float i = 0f; i <= 1f; i+= 0.01f)
			{
				GameObject.Find("waterJug").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
				GameObject.Find("water").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i);
				yield return new WaitForSeconds(0.01f);
			}
			GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(1f);
            GameObject.Find("pouringSound").GetComponent<AudioSource>().Play();
            // Fills the water level in 0.01 steps, about 100 passes of at least 0.01 s each.
            for (float i = 0f; i <= 1f; i+= 0.01f)
			{
				bottleWater.GetComponent<Image>().fillAmount = i;
				yield return new WaitForSeconds(0.01f);
			}
            GameObject.Find("pouringSound").GetComponent<AudioSource>().Stop();
			yield return new WaitForSeconds(1f);
			GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Stop();
			iTween.MoveTo(GameObject.Find("waterJug"), iTween.Hash("x", 20f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo(GameObject.Find("bottleFunnelTop"), iTween.Hash("x", -20f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			// The balloon descends over 5 s. The 5 s wait below keeps its collider off and Drag
			// unadded until the descent has finished.
			iTween.MoveTo(GameObject.Find("baloon"), iTween.Hash("y", -1.25f, "time", 5f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds(5f);
			GameObject.Find("baloonCollider").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("baloon").GetComponent<Animator>().enabled = false;
			GameObject.Find("baloon").AddComponent<Drag>();
		}

		// Balloon step. This is the only step that does not move the sign. The balloon is set
		// upright and moved to (0.67, 1.1), then scaled and moved over 3 s while the pipe
		// particles and sound run.
		if(this.transform.gameObject.name  == "baloonCollider" && col.gameObject.name == "baloon")
		{
			GameObject.Find("indicator").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("hitBaloon").GetComponent<ParticleSystem>().Play();
			GameObject.Find("tikTik").GetComponent<AudioSource>().Stop();
			GameObject.Find("slide").GetComponent<AudioSource>().Play();
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("baloonCollider").GetComponent<BoxCollider>().enabled = false;
			Destroy(col.gameObject.GetComponent<Drag>());
			iTween.RotateTo(GameObject.Find("baloon"), iTween.Hash("z", 0f , "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo(GameObject.Find("baloon"), iTween.Hash("x", 0.67f, "y", 1.1f , "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds(1f);
			GameObject.Find("baloonSound").GetComponent<AudioSource>().Play();
			iTween.ScaleTo(GameObject.Find("baloon"), iTween.Hash("x", 0.6685399f, "y", 0.4684974f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo(GameObject.Find("baloon"), iTween.Hash("x", 0.69f, "y", 0.62f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find("pipeParticles").GetComponent<ParticleSystem>().Play();
			GameObject.Find("waterPipeSound").GetComponent<AudioSource>().Play();
			// Every object tagged waterParticles grows to scale (1, 1) over 3 s with an elastic
			// ease.
			foreach(GameObject gameObj in GameObject.FindGameObjectsWithTag("waterParticles"))
			{
				iTween.ScaleTo(gameObj, iTween.Hash("x", 1, "y", 1f, "time", 3f, "easetype", iTween.EaseType.easeInOutElastic, "islocal", true));
			}
			// Drains the water level from 1 in 0.005 steps while i stays at or above 0.15. That is
			// about 171 passes, at least 1.7 s, so it ends before the 3 s balloon tweens do.
			for (float i = 1f; i >= 0.15f; i-= 0.005f)
			{
				bottleWater.GetComponent<Image>().fillAmount = i;
				yield return new WaitForSeconds(0.01f);
			}
			GameObject.Find("baloonSound").GetComponent<AudioSource>().Stop();
			GameObject.Find("waterPipeSound").GetComponent<AudioSource>().Stop();
			GameObject.Find("droppingParticle").GetComponent<ParticleSystem>().Play();
            GameObject.Find("workDoneParticles").GetComponent<ParticleSystem>().Play();
            GameObject.Find("waterDrops").GetComponent<AudioSource>().Play();
            // GetInt returns 0 when the key is missing. The increment only applies while level is
            // 5 or less, so the stored value stops at 6 (5 becomes 6, and 6 stays 6). levelCheck
            // has no cap and rises on every completion.
            int level = PlayerPrefs.GetInt("level");
            if(level <= 5) level = level + 1;
            PlayerPrefs.SetInt("level", level);
            int levelCheck = PlayerPrefs.GetInt("levelCheck");
            levelCheck = levelCheck + 1;
            PlayerPrefs.SetInt("levelCheck", levelCheck);
            // Starts the text as a separate coroutine; this trigger coroutine ends right after.
            StartCoroutine(AnimateText1(result));
        }
	}

    /// <summary>
    /// Typewriter effect that shows window1, plays the result audio and lowers bgSound to 0.1 while
    /// typing. It appends one character every 0.045 s, so 40 characters take at least 1.8 s. Then
    /// it restores the volume to 0.3, scales nextBtn in and enables its tk2dButton, so the button
    /// only works after the text is complete. An empty string skips the loop. A null string throws
    /// at Length after the window and audio have already started.
    /// </summary>
    IEnumerator AnimateText1(string strComplete)
    {
        int i = 0;
        string str = string.Empty;
        GameObject.Find("Experiment5Result").GetComponent<AudioSource>().Play();
        GameObject.Find("window1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.1f;
        while (i <strComplete.Length)
        {
            // The prefix grows by one character per pass; i++ advances the index after reading it.
            str = str + strComplete[i++];
            GameObject.Find("Text1").GetComponent<Text>().text = str;
            yield return new WaitForSeconds(0.045f);
        }
        GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0.3f;
        iTween.ScaleTo(GameObject.Find("nextBtn"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInBounce, "islocal", true));
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
    }

    // Update is called once per frame
    void Update () 
	{
	}
}
