// Small working replacement for iTween, the tweening library: MoveTo slides an object's position to
// "x" and "y" over "time" seconds after "delay" seconds, in a straight line (no easing), driven by
// the frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	Hashtable args;
	Vector3 from;
	bool moving;
	float elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		target.AddComponent<iTween> ().args = args;
	}

	// A key left out keeps the given value.
	float Get (string key, float value) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : value;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Get ("delay", 0);
		if (elapsed < delay)
			return;
		if (!moving) {
			from = transform.position;
			moving = true;
		}
		float t = Math.Min (1, (elapsed - delay) / Get ("time", 1));
		transform.position = new Vector3 (from.x + (Get ("x", from.x) - from.x) * t, from.y + (Get ("y", from.y) - from.y) * t, from.z);
	}
}
