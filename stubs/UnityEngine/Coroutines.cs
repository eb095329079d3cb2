// Stand-in for the Unity engine: coroutines (Coroutine, YieldInstruction, WaitForEndOfFrame) and their scheduling.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class YieldInstruction { }

public sealed class WaitForEndOfFrame : YieldInstruction { }

public sealed class Coroutine : YieldInstruction
{
	internal MonoBehaviour owner;
	internal string name;
	internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
	internal object wait;
	internal int frame;
	internal bool done;
}

internal static class Coroutines
{
	internal static readonly List<Coroutine> all = new List<Coroutine>();

	// Runs at once to the first yield; an object that is not active cannot start one.
	internal static Coroutine Start(MonoBehaviour b, IEnumerator e, string name)
	{
		if (!Engine.Live(b.gameObject))
		{
			Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
			return null;
		}
		Coroutine r = new Coroutine { owner = b, name = name };
		r.stack.Push(e);
		b.routines.Add(r);
		all.Add(r);
		Step(r);
		return r;
	}

	internal static Coroutine Start(MonoBehaviour b, string name, bool hasArg, object arg)
	{
		foreach (var m in Engine.Methods(b.GetType(), name))
		{
			var ps = m.GetParameters();
			object v = null;
			if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && ps.Length == (hasArg ? 1 : 0) && (!hasArg || Engine.Coerce(arg, ps[0].ParameterType, out v)))
				return Start(b, (IEnumerator)Engine.Run(m, b, hasArg ? new[] { v } : null), name);
		}
		Console.Error.WriteLine("Coroutine '" + name + "' couldn't be started!");
		return null;
	}

	static void Step(Coroutine r)
	{
		r.frame = Time.frameCount;
		r.wait = null;
		while (!r.done)
		{
			IEnumerator e = r.stack.Peek();
			bool more;
			try { more = e.MoveNext(); }
			catch (Exception x) { Console.Error.WriteLine(x); Stop(r); return; }
			if (!more)
			{
				r.stack.Pop();
				if (r.stack.Count == 0) Stop(r);
			}
			else if (e.Current is IEnumerator sub) r.stack.Push(sub);
			else { r.wait = e.Current; return; }
		}
	}

	internal static void Stop(Coroutine r)
	{
		r.done = true;
		r.owner.routines.Remove(r);
	}

	internal static void StopAll(MonoBehaviour b)
	{
		foreach (Coroutine r in b.routines) r.done = true;
		b.routines.Clear();
	}

	// endOfFrame: those that yielded WaitForEndOfFrame; else those that yielded anything else in an earlier frame
	// (a WWW once it is done, a Coroutine once it has finished).
	internal static void Resume(bool endOfFrame)
	{
		all.RemoveAll(r => r.done);
		foreach (Coroutine r in all.ToArray())
		{
			if (r.done || (r.wait is WaitForEndOfFrame) != endOfFrame) continue;
			if (!endOfFrame && r.frame >= Time.frameCount) continue;
			if (r.wait is WWW w && !w.isDone || r.wait is Coroutine c && !c.done) continue;
			Step(r);
		}
	}
}
