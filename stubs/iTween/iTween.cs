// Stand-in for the iTween tweening library: each tween is a component on its GameObject, run by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInExpo, easeOutExpo, linear }
	public enum LoopType { loop, pingPong }

	static readonly List<iTween> running = new List<iTween>();

	string kind, tweenName, onUpdate, onComplete;
	GameObject onCompleteTarget;
	object onCompleteParams;
	float time = 1f, elapsed, lastP;
	EaseType easeType = EaseType.easeOutExpo;
	LoopType? loopType;
	bool reverse;
	// Start and end of a move or scale, the original scale and amount of a punch, the angles of a rotation, the values (x) of a ValueTo.
	Vector3 from, to;

	/// Keys are matched without regard to case ("onComplete" and "OnComplete" are the same key).
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "move", target.transform.position, Axes(args, target.transform.position));
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 end = target.transform.position;
		target.transform.position = Axes(args, end);
		Launch(target, args, "move", target.transform.position, end);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale", target.transform.localScale, Axes(args, target.transform.localScale));
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 end = target.transform.localScale;
		target.transform.localScale = Axes(args, end);
		Launch(target, args, "scale", target.transform.localScale, end);
	}

	/// The scale shakes by the given amount and settles back where it was.
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, args, "punch", target.transform.localScale, Axes(args, Vector3.zero));
	}

	/// Amounts are whole turns.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotate", Vector3.zero, Axes(args, Vector3.zero) * 360f);
	}

	/// Calls "onUpdate" with the float going from "from" to "to".
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "value", new Vector3(Convert.ToSingle(args["from"]), 0, 0), new Vector3(Convert.ToSingle(args["to"]), 0, 0));
	}

	public static void StopByName(string name)
	{
		foreach (iTween tween in running.ToArray())
			if (tween.tweenName == name)
				tween.Stop();
	}

	static Vector3 Axes(Hashtable args, Vector3 v)
	{
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static void Launch(GameObject target, Hashtable args, string kind, Vector3 from, Vector3 to)
	{
		// A new move, scale, punch or rotation replaces the one already running on the object;
		// value tweens run side by side.
		if (kind != "value")
			foreach (iTween other in running.ToArray())
				if (other.gameObject == target && other.kind == kind)
					other.Stop();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.tweenName = args["name"] as string;
		tween.onUpdate = args["onUpdate"] as string;
		tween.onComplete = args["onComplete"] as string;
		tween.onCompleteTarget = (args["onCompleteTarget"] as GameObject) ?? target;
		tween.onCompleteParams = args["onCompleteParams"];
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.Contains("easeType")) tween.easeType = (EaseType)args["easeType"];
		if (args.Contains("loopType")) tween.loopType = (LoopType)args["loopType"];
		running.Add(tween);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
		Apply(reverse ? 1f - t : t);
		if (t < 1f)
			return;
		if (loopType == null)
		{
			Stop();
			Send(onCompleteTarget, onComplete, onCompleteParams);
			return;
		}
		elapsed = 0;
		if (loopType == LoopType.pingPong)
			reverse = !reverse;
		else
			lastP = 0;
	}

	void Apply(float t)
	{
		float p = Ease(t);
		switch (kind)
		{
		case "move":
			transform.position = Vector3.Lerp(from, to, p);
			break;
		case "scale":
			transform.localScale = Vector3.Lerp(from, to, p);
			break;
		case "punch":
			transform.localScale = from + to * (float)(Math.Sin(t * 4 * Math.PI) * (1 - t));
			break;
		case "rotate":
			transform.Rotate(to * (p - lastP));
			lastP = p;
			break;
		case "value":
			Send(gameObject, onUpdate, Mathf.Lerp(from.x, to.x, p));
			break;
		}
	}

	float Ease(float t)
	{
		switch (easeType)
		{
		case EaseType.easeInExpo:
			return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
		case EaseType.easeOutExpo:
			return t == 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
		default:
			return t;
		}
	}

	void Stop()
	{
		running.Remove(this);
		enabled = false;
		Destroy(this);
	}

	void OnDestroy()
	{
		running.Remove(this);
	}

	/// Calls the named method, with the value if it takes one, on every script of the target, as
	/// Unity's SendMessage does.
	static void Send(GameObject target, string method, object value)
	{
		if (method == null)
			return;
		foreach (MonoBehaviour script in target.transform.GetComponentsInChildren<MonoBehaviour>())
		{
			if (script.gameObject != target)
				continue;
			for (Type type = script.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo m = Array.Find(type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly), x => x.Name == method);
				if (m != null)
				{
					m.Invoke(script, m.GetParameters().Length == 0 ? null : new object[] { value });
					break;
				}
			}
		}
	}
}
