// Stand-in for the Unity engine: MonoBehaviour, the base of scripts (Invoke and coroutines).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	internal readonly List<Coroutine> routines = new List<Coroutine>();

	// Calls the method by name once Time.time has advanced by time seconds.
	public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Time.now + time });

	public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine, null);
	public Coroutine StartCoroutine(string methodName) => Coroutines.Start(this, methodName, false, null);
	public Coroutine StartCoroutine(string methodName, object value) => Coroutines.Start(this, methodName, true, value);

	// Stops the coroutines started by this name.
	public void StopCoroutine(string methodName)
	{
		foreach (Coroutine r in routines.ToArray()) if (r.name == methodName) Coroutines.Stop(r);
	}

}
