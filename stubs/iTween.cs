// Stand-in for the iTween tweening library: MoveTo and RotateTo move the object's local position or
// angles linearly to x, y, z over "time" seconds of game time, then send "onComplete" to
// "onCompleteTarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	private Hashtable args;
	private bool rotate;
	private Vector3 from;
	private float elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, false);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, args, true);
	}

	private static void Launch (GameObject target, Hashtable args, bool rotate)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.rotate = rotate;
		tween.from = rotate ? target.localEulerAngles : target.localPosition;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min (1f, elapsed / (float)args["time"]);
		Vector3 now = new Vector3 (Lerp (from.x, "x", t), Lerp (from.y, "y", t), Lerp (from.z, "z", t));
		if (rotate) {
			gameObject.localEulerAngles = now;
		} else {
			gameObject.localPosition = now;
		}
		if (t >= 1f) {
			enabled = false;
			((GameObject)args["onCompleteTarget"]).SendMessage ((string)args["onComplete"]);
		}
	}

	private float Lerp (float start, string axis, float t)
	{
		return start + ((float)args[axis] - start) * t;
	}
}
