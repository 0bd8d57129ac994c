// Stand-in for the iTween tween library: MoveBy moves the object by its "x" once "delay" plus "time" have
// passed on the engine stand-in's clock; no easing curve is drawn.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { spring }
	float x;

	// Pairs its arguments: name, value, name, value...
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveBy(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.x = Convert.ToSingle(args["x"]);
		tween.Invoke("finish", Convert.ToSingle(args["delay"]) + Convert.ToSingle(args["time"]));
	}

	void finish() {
		Vector3 position = gameObject.transform.position;
		position.x += x;
		gameObject.transform.position = position;
	}
}
