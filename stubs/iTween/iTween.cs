// Stand-in for iTween (Pixelplacement's animation helper): MoveTo, RotateTo and ScaleTo move the object to the
// target over `time` seconds through the frame loop, linearly (easing names are accepted), once or ping-pong.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }

	string kind;
	bool local;
	LoopType loop;
	float time, elapsed;
	Vector3 start, end;

	static void Add(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponentsInChildren<iTween>())
			if (old.gameObject == target && old.kind == kind) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tween.start = tween.Current();
		tween.end = tween.start;
		if (args.ContainsKey("position")) tween.end = (Vector3)args["position"];
		if (args.ContainsKey("rotation")) tween.end = (Vector3)args["rotation"];
		if (args.ContainsKey("scale")) tween.end = (Vector3)args["scale"];
		if (args.ContainsKey("x")) tween.end.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tween.end.y = System.Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tween.end.z = System.Convert.ToSingle(args["z"]);
	}

	Vector3 Current()
	{
		if (kind == "scale") return transform.localScale;
		if (kind == "rotate") return local ? transform.localEulerAngles : transform.eulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	void Apply(Vector3 v)
	{
		if (kind == "scale") transform.localScale = v;
		else if (kind == "rotate") { if (local) transform.localEulerAngles = v; else transform.eulerAngles = v; }
		else if (local) transform.localPosition = v;
		else transform.position = v;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(kind == "rotate" ? Quaternion.Slerp(Quaternion.Euler(start), Quaternion.Euler(end), t).eulerAngles : Vector3.Lerp(start, end, t));
		if (t < 1f) return;
		if (loop == LoopType.none) { Destroy(this); return; }
		elapsed = 0f;
		if (loop == LoopType.pingPong) { Vector3 s = start; start = end; end = s; }
	}
}
