// Stand-in for iTween: value tweens ticked each frame by a component on the target, and Catmull-Rom paths.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine }

	class Tween
	{
		public float from, to, time, elapsed;
		public bool sine;
		public string onUpdate, onComplete;
	}

	List<Tween> tweens = new List<Tween>();

	public static void Init(GameObject target)
	{
		if (target.GetComponent<iTween>() == null) target.AddComponent<iTween>();
	}

	public static void Stop(GameObject target)
	{
		iTween it = target.GetComponent<iTween>();
		if (it != null) it.tweens.Clear();
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Hashtable h = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		Init(target);
		// Only easeOutSine changes the curve in this stub, and any other or missing easetype runs
		// linear, where iTween defaults to easeOutExpo. The onupdatetarget and oncompletetarget
		// keys are ignored, so messages always go to the target itself.
		target.GetComponent<iTween>().tweens.Add(new Tween
		{
			from = Convert.ToSingle(h["from"]),
			to = Convert.ToSingle(h["to"]),
			time = h["time"] == null ? 1f : Convert.ToSingle(h["time"]),
			sine = string.Equals(Convert.ToString(h["easetype"]), "easeOutSine", StringComparison.OrdinalIgnoreCase),
			onUpdate = h["onupdate"] as string,
			onComplete = h["oncomplete"] as string
		});
	}

	void Update()
	{
		foreach (Tween w in tweens.ToArray())
		{
			if (!tweens.Contains(w)) continue;
			w.elapsed += Time.deltaTime;
			float p = w.time > 0f ? Math.Min(w.elapsed / w.time, 1f) : 1f;
			if (w.sine) p = (float)Math.Sin(p * Math.PI / 2);
			if (w.onUpdate != null) SendMessage(w.onUpdate, w.from + (w.to - w.from) * p, SendMessageOptions.DontRequireReceiver);
			if (w.elapsed >= w.time && tweens.Remove(w) && w.onComplete != null) SendMessage(w.onComplete, SendMessageOptions.DontRequireReceiver);
		}
	}

	// A Catmull-Rom curve through the points, the end points doubled as control points; 0 to 1 runs the whole path.
	public static Vector3 PointOnPath(Transform[] path, float percent)
	{
		int segments = path.Length - 1;
		float f = Math.Clamp(percent, 0f, 1f) * segments;
		int s = Math.Min((int)f, segments - 1);
		float u = f - s;
		Vector3 a = path[Math.Max(s - 1, 0)].position, b = path[s].position;
		Vector3 c = path[s + 1].position, d = path[Math.Min(s + 2, segments)].position;
		return (b * 2f + (c - a) * u + (a * 2f - b * 5f + c * 4f - d) * (u * u) + (b * 3f - a - c * 3f + d) * (u * u * u)) * 0.5f;
	}

	public static void PutOnPath(GameObject target, Transform[] path, float percent)
	{
		target.transform.position = PointOnPath(path, percent);
	}
}
