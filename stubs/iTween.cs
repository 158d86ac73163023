// Stand-in for iTween (the tweening library): no part of the game. Each tween is a component on
// its object that takes the given axes of the position, scale or rotation linearly to the target
// in "time" seconds, or back and forth until stopped with pingPong; easing is not drawn.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBounce, easeInElastic, easeOutElastic, easeInOutElastic }

	public enum LoopType { none, pingPong }

	string kind;
	bool local, pingPong;
	float time = 1f, elapsed;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }

	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }

	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }

	// A shake ends where it began: the rotation is left as it was.
	public static void ShakeRotation (GameObject target, Hashtable args) { }

	public static void Stop (GameObject target)
	{
		foreach (Component component in Player.ComponentsOf (target))
			if (component is iTween)
				Destroy (component);
	}

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (Component component in Player.ComponentsOf (target))
			if (component is iTween && ((iTween)component).kind == kind)
				Destroy (component);
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		tween.pingPong = args.ContainsKey ("looptype") && (LoopType)args ["looptype"] == LoopType.pingPong;
		if (args.ContainsKey ("time"))
			tween.time = Convert.ToSingle (args ["time"]);
		tween.from = tween.Value ();
		tween.to = tween.from;
		if (args.ContainsKey ("x"))
			tween.to.x = Convert.ToSingle (args ["x"]);
		if (args.ContainsKey ("y"))
			tween.to.y = Convert.ToSingle (args ["y"]);
		if (args.ContainsKey ("z"))
			tween.to.z = Convert.ToSingle (args ["z"]);
	}

	Vector3 Value ()
	{
		if (kind == "scale")
			return transform.localScale;
		if (kind == "rotate")
			return transform.localEulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	void Update ()
	{
		elapsed += Player.FrameTime;
		float part = time > 0f ? elapsed / time : 1f;
		if (pingPong) {
			part %= 2f;
			if (part > 1f)
				part = 2f - part;
		} else if (part > 1f)
			part = 1f;
		Vector3 value = from + (to - from) * part;
		if (kind == "scale")
			transform.localScale = value;
		else if (kind == "rotate")
			transform.localEulerAngles = value;
		else if (local)
			transform.localPosition = value;
		else
			transform.position = value;
		if (!pingPong && part >= 1f)
			Destroy (this);
	}
}
