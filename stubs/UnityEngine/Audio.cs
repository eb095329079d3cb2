// Stand-in for the Unity engine: AudioClip, AudioSource and AudioListener (play state only, no sound).
using System;

namespace UnityEngine;

public class AudioClip : Object
{
	public float length { get; }
	public AudioClip(string name, float length) { this.name = name; this.length = length; }
}

public class AudioListener : Behaviour
{
	public static bool pause;
	public static float volume = 1;
}

// Play runs the clip (for ever when looping); a one-shot also counts as playing until its clip ends.
public class AudioSource : Behaviour
{
	public AudioClip clip;
	public float volume = 1, pitch = 1;
	public bool loop;
	[NonSerialized] bool playing;
	[NonSerialized] float time, oneShot;

	public bool isPlaying => playing || oneShot > 0;
	public void Play() { playing = clip != null; time = 0; }
	public void Stop() { playing = false; oneShot = 0; }
	public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1);
	public void PlayOneShot(AudioClip c, float volumeScale) => oneShot = Math.Max(oneShot, c.length);

	void Update()
	{
		if (AudioListener.pause) return;
		float dt = Time.deltaTime * Math.Abs(pitch);
		oneShot -= dt;
		if (playing && !loop && (time += dt) >= clip.length) playing = false;
	}
	void OnDisable() => Stop();
}
