// Stand-in for the Unity engine: Animator, keeping the parameters set on it.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
	[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
	public void SetBool(string name, bool value) => bools[name] = value;
	public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
}
