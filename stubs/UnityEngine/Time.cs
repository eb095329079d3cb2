// Stand-in for the Unity engine: Time, 60 frames a second scaled by timeScale.
namespace UnityEngine;

public static class Time
{
	internal static double now;
	public static float time => (float)now;
	public static float deltaTime { get; internal set; } = 1f / 60f;
	public static float timeScale { get; set; } = 1f;
	public static int frameCount { get; internal set; }

	internal static void Reset()
	{
		now = 0;
		deltaTime = 1f / 60f;
		timeScale = 1f;
		frameCount = 0;
	}
}
