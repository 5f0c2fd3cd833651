// Stand-in for the iTween tweening library: moves or scales its object over time with linear or
// ease-out-cubic easing, then sends oncomplete. A tween is an iTween behaviour on the moved object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutCubic }

	public enum LoopType { none }

	private Hashtable args;
	private bool isScale, isOffset, isLocal, isRunning;
	private Vector3 from, to;
	private float time, delay, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch(target, args, false, false);
	}

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
	}

	/// <summary>
	/// x, y and z are offsets from where the object is.
	/// </summary>
	public static void MoveBy (GameObject target, Hashtable args)
	{
		Launch(target, args, false, true);
	}

	/// <summary>
	/// The scale jumps to x, y and z and goes back to what it was.
	/// </summary>
	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, true, false);
		tween.to = target.transform.localScale;
		tween.from = tween.Target(tween.to);
		target.transform.localScale = tween.from;
		tween.isRunning = true;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch(target, args, true, false);
	}

	private static iTween Launch (GameObject target, Hashtable args, bool isScale, bool isOffset)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.isScale = isScale;
		tween.isOffset = isOffset;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.time = Number("time", args, 1f);
		tween.delay = Number("delay", args, 0f);
		return tween;
	}

	private static float Number (string key, Hashtable args, float missing)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : missing;
	}

	private Vector3 Current
	{
		get { return isScale ? transform.localScale : isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (isScale)
				transform.localScale = value;
			else if (isLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	private Vector3 Target (Vector3 start)
	{
		Vector3 basis = isOffset ? Vector3.zero : start;
		Vector3 given = new Vector3(Number("x", args, basis.x), Number("y", args, basis.y), Number("z", args, basis.z));
		return isOffset ? start + given : given;
	}

	void Update ()
	{
		if ((delay -= Time.deltaTime) > 0f)
			return;
		if (!isRunning)
		{
			from = Current;
			to = Target(from);
			isRunning = true;
		}
		elapsed -= delay;
		delay = 0f;
		float t = elapsed + 0.0001f >= time ? 1f : elapsed / time;
		float eased = (EaseType)(args["easetype"] ?? EaseType.linear) == EaseType.easeOutCubic ? 1f - (1f - t) * (1f - t) * (1f - t) : t;
		Current = from + (to - from) * eased;
		if (t < 1f)
			return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}
}
