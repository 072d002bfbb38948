/*
 * Stand-in for the iTween tweening library: ScaleTo and RotateTo move an object's scale or rotation
 * from its value to the target ("scale"/"rotation", or "x", "y", "z") over "time" seconds or at
 * "speed" per second; ShakeRotation shakes the rotation by "x", "y", "z" degrees, dying away over
 * "time". "looptype" "loop" starts again and "pingpong" goes back and forth; the easing is plain.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public string type, loopType = "none";
	public Vector3 from, to;
	public float duration, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void ScaleTo (GameObject target, Hashtable args) => Add (target, "scale", target.transform.localScale, Target (args, "scale", target.transform.localScale), args);
	public static void RotateTo (GameObject target, Hashtable args) => Add (target, "rotate", target.transform.localEulerAngles, Target (args, "rotation", target.transform.localEulerAngles), args);
	public static void ShakeRotation (GameObject target, Hashtable args) => Add (target, "shake", target.transform.localEulerAngles, Target (args, "amount", Vector3.zero), args);

	static Vector3 Target (Hashtable args, string key, Vector3 current)
	{
		if (args [key] is Vector3 v) return v;
		float Axis (string k, float now) => args [k] is float f ? f : now;
		return new Vector3 (Axis ("x", current.x), Axis ("y", current.y), Axis ("z", current.z));
	}

	static void Add (GameObject target, string type, Vector3 from, Vector3 to, Hashtable args)
	{
		foreach (var old in target.GetComponents<iTween> ().Where (t => t.type == type)) Destroy (old);
		var tween = target.AddComponent<iTween> ();
		tween.type = type;
		tween.from = from;
		tween.to = to;
		tween.loopType = args ["looptype"] as string ?? "none";
		float distance = type == "shake" ? 1 : (to - from).magnitude;
		tween.duration = args ["time"] is float t ? t : args ["speed"] is float s ? distance / s : 1;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float p = duration <= 0 ? 1 : Mathf.Clamp (elapsed / duration, 0, 1);
		if (type == "scale") transform.localScale = Vector3.Lerp (from, to, p);
		else if (type == "rotate") transform.localEulerAngles = Vector3.Lerp (from, to, p);
		else transform.localEulerAngles = from + to * ((1 - p) * (Mathf.Repeat (elapsed, 0.1f) < 0.05f ? 1 : -1));
		if (p < 1) return;
		if (loopType == "pingpong" && type != "shake") { var v = from; from = to; to = v; elapsed = 0; }
		else if (loopType == "loop" || loopType == "pingpong") elapsed = 0;
		else Destroy (this);
	}
}
