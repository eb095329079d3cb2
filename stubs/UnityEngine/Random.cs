// Stand-in for the Unity engine: Random, the engine's shared random numbers.
namespace UnityEngine;

public static class Random
{
	static readonly System.Random rnd = new System.Random();
	public static float value => (float)rnd.NextDouble();
	// the int form excludes max, the float form may reach it
	public static int Range(int min, int max) => max > min ? rnd.Next(min, max) : min;
	public static float Range(float min, float max) => min + (max - min) * value;
	public static Vector3 insideUnitSphere
	{
		get
		{
			Vector3 v;
			do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1);
			return v;
		}
	}
}
