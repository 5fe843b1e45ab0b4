// Stand-in for iTween, the tween plug-in: a small working replacement written from the scripts' calls.
// Each tween is a component on its object that moves x and y, scales, or turns z to the values given
// over "time" seconds after "delay" seconds, frame by frame, with "looptype" "loop" or "pingpong".
// Every ease is run as linear. A new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBounce, easeInOutBounce, easeInOutQuart, easeInOutSine }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2)
		{
			table[pairs[i]] = pairs[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (Component c in target.components)
		{
			if (c is iTween old && old.kind == kind)
			{
				old.enabled = false;
				Destroy(old);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		delay -= Time.deltaTime;
		if (delay > 0)
		{
			return;
		}
		if (!begun)
		{
			begun = true;
			from = Read();
			to = from;
			if (kind == "scale")
			{
				to = (Vector3)args["scale"];
			}
			else if (kind == "rotate")
			{
				to.z = Number(args, "z", to.z);
			}
			else
			{
				to.x = Number(args, "x", to.x);
				to.y = Number(args, "y", to.y);
			}
		}
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(elapsed / time, 1);
		Write(new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t));
		if (t < 1)
		{
			return;
		}
		string loop = args["looptype"] as string;
		elapsed = 0;
		if (loop == "pingpong")
		{
			Vector3 back = from;
			from = to;
			to = back;
		}
		else if (loop != "loop")
		{
			enabled = false;
			Destroy(this);
		}
	}

	Vector3 Read()
	{
		return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;
	}

	void Write(Vector3 value)
	{
		if (kind == "move")
		{
			transform.position = value;
		}
		else if (kind == "scale")
		{
			transform.localScale = value;
		}
		else
		{
			transform.eulerAngles = value;
		}
	}
}
