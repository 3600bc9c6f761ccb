// Stand-in for iTween, the tweening add-on script: each tween applies its final values at once,
// as if its time had passed. Only the calls and arguments that the game makes are handled.
using System;
using System.Collections;
using UnityEngine;

public class iTween {
	public static Hashtable Hash (params object[] args) {
		var table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	/// <summary>Sets the given axes of the target's local rotation ("islocal" true is the only mode
	/// the game uses).</summary>
	public static void RotateTo (GameObject target, Hashtable args) {
		target.transform.localEulerAngles = Apply (target.transform.localEulerAngles, args);
	}

	/// <summary>Sets the given axes of the target's local position.</summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		target.transform.localPosition = Apply (target.transform.localPosition, args);
	}

	/// <summary>Sets the target's local scale to "scale".</summary>
	public static void ScaleTo (GameObject target, Hashtable args) {
		target.transform.localScale = (Vector3)args ["scale"];
	}

	/// <summary>Hands "to" to the "onupdate" callback, the last value a tween from "from" gives.</summary>
	public static void ValueTo (GameObject target, Hashtable args) {
		((Action<object>)args ["onupdate"]) (args ["to"]);
	}

	static Vector3 Apply (Vector3 vector, Hashtable args) {
		if (args.ContainsKey ("x")) {
			vector.x = Convert.ToSingle (args ["x"]);
		}
		if (args.ContainsKey ("y")) {
			vector.y = Convert.ToSingle (args ["y"]);
		}
		if (args.ContainsKey ("z")) {
			vector.z = Convert.ToSingle (args ["z"]);
		}
		return vector;
	}
}
