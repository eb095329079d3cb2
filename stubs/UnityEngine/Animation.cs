// Stand-in for the Unity engine: Animation (legacy), named clips that play their time forward or backward.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class AnimationClip : Object
{
	public float length;
}

[Serializable]
public class AnimationState
{
	public string name;
	public AnimationClip clip;
	public float time, speed = 1;
	public bool enabled;
	public float length => clip.length;
}

public class Animation : Behaviour
{
	readonly List<AnimationState> states = new List<AnimationState>();

	public AnimationState this[string name] => states.Find(s => s.name == name);
	public void AddClip(AnimationClip clip, string newName) => states.Add(new AnimationState { name = newName, clip = clip });
	public bool isPlaying => states.Exists(s => s.enabled);

	// Plays the named clip from its state's time, stopping the others.
	public bool Play(string name)
	{
		if (this[name] == null) return false;
		foreach (AnimationState s in states) s.enabled = s.name == name;
		return true;
	}

	// A clip that passes either end stops and rewinds.
	void Update()
	{
		foreach (AnimationState s in states)
		{
			if (!s.enabled) continue;
			s.time += Time.deltaTime * s.speed;
			if (s.time < 0 || s.time > s.length) { s.enabled = false; s.time = 0; }
		}
	}
}
