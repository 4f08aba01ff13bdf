// Stand-in for the Unity engine: the player loop. Frame() runs one frame of 1/60 s of scaled time:
// Start, FixedUpdate for each 0.02 s, Update, due Invoke calls, then trigger overlaps of box colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Runtime
{
	internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new();
	static readonly HashSet<MonoBehaviour> started = new();
	static readonly HashSet<(Collider, Collider)> touching = new();
	static float fixedTime;

	public static void Frame()
	{
		Time.deltaTime = Time.timeScale / 60;
		for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
			Run("FixedUpdate");
		Run("Update");
		Time.time += Time.deltaTime;
		foreach (var call in invokes.Where(c => c.time <= Time.time).ToList())
		{
			invokes.Remove(call);
			if (call.target)
				call.target.Send(call.method);
		}
		Triggers();
	}

	internal static List<T> Live<T>() => GameObject.Active().SelectMany(g => g.components).OfType<T>().ToList();

	static void Run(string message)
	{
		List<MonoBehaviour> list = Live<MonoBehaviour>();
		Func<MonoBehaviour, bool> ready = b => b && b.enabled && b.gameObject.activeInHierarchy;
		foreach (MonoBehaviour b in list)
			if (ready(b) && started.Add(b))
				b.Send("Start");
		foreach (MonoBehaviour b in list)
			if (ready(b) && started.Contains(b))
				b.Send(message);
	}

	// A box is its collider's size about its object's position; a trigger message goes to both objects.
	static void Triggers()
	{
		List<Collider> boxes = Live<Collider>();
		touching.RemoveWhere(p => !boxes.Contains(p.Item1) || !boxes.Contains(p.Item2));
		for (int i = 0; i < boxes.Count; i++)
			for (int j = i + 1; j < boxes.Count; j++)
			{
				Collider a = boxes[i], b = boxes[j];
				bool now = (a.isTrigger || b.isTrigger) && Overlap(a, b);
				if (now && touching.Add((a, b)))
					Tell(a, b, "OnTriggerEnter");
				else if (!now && touching.Remove((a, b)))
					Tell(a, b, "OnTriggerExit");
			}
	}

	static bool Overlap(Collider a, Collider b)
	{
		Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
		return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
	}

	static void Tell(Collider a, Collider b, string message)
	{
		foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
			m.Send(message, b);
		foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
			m.Send(message, a);
	}
}
