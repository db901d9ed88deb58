// Stand-in for the iTween plug-in, written from its callers: each move runs once, as a component
// on the object whose Update moves it by each frame's eased share of the whole move.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none }

	Vector3 move;
	float time, elapsed, done;
	string easeType;

	// Name/value pairs; names are case-insensitive.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves to the given axes' values, keeping the others.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.position;
		Move(target, new Vector3(Value(args, "x", from.x), Value(args, "y", from.y), from.z) - from, args);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Move(target, new Vector3(Value(args, "x", 0), Value(args, "y", 0), 0), args);
	}

	static float Value(Hashtable args, string name, float otherwise) =>
		args.ContainsKey(name) ? Convert.ToSingle(args[name]) : otherwise;

	static void Move(GameObject target, Vector3 move, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.move = move;
		tween.time = Value(args, "time", 1);
		tween.easeType = args["easetype"] as string;
	}

	void Update()
	{
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		float p = time > 0 ? elapsed / time : 1;
		float eased = easeType == "easeInOutQuad" ? (p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p)) : p;
		transform.position += move * (eased - done);
		done = eased;
		enabled = p < 1;
	}
}
