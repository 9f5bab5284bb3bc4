// Stand-in for the iTween plug-in (not iTween's code): Hash and MoveBy (linear), then the onComplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 amount;
	float time;
	float delay;
	string onComplete;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	static float Num(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.amount = new Vector3(Num(args, "x"), Num(args, "y"), Num(args, "z"));
		t.time = args.ContainsKey("time") ? Num(args, "time") : 1f;
		t.delay = Num(args, "delay");
		t.onComplete = args["onComplete"] as string;
	}

	void Update()
	{
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		float step = time > 0f ? Math.Min(Time.deltaTime, time - elapsed) / time : 1f;
		elapsed += Time.deltaTime;
		transform.position = transform.position + amount * step;
		if (time > 0f && elapsed < time) return;
		Destroy(this);
		if (onComplete != null) gameObject.SendMessage(onComplete);
	}
}
