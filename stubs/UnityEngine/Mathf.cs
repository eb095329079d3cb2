// Stand-in for the Unity engine: Mathf, float maths with angles in degrees.
using System;

namespace UnityEngine;

public static class Mathf
{
	public const float PI = MathF.PI, Deg2Rad = PI / 180, Rad2Deg = 180 / PI;

	public static float Abs(float f) => Math.Abs(f);
	public static int FloorToInt(float f) => (int)MathF.Floor(f);
	public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	public static float Clamp01(float v) => Clamp(v, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	public static float Repeat(float t, float length) => Clamp(t - MathF.Floor(t / length) * length, 0, length);
	public static float DeltaAngle(float a, float b) { float d = Repeat(b - a, 360); return d > 180 ? d - 360 : d; }
	public static float LerpAngle(float a, float b, float t) => a + DeltaAngle(a, b) * Clamp01(t);
}
