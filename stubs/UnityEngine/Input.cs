// Stand-in for the Unity engine: Input (keys, one finger, tilt) as the host sets it, with Touch and KeyCode.
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319 }

public struct Touch
{
	public Vector2 position, deltaPosition;
}

public static class Input
{
	static HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
	static bool finger, touching;
	static Vector2 fingerDelta;
	static Touch touch;

	public static Vector3 acceleration { get; internal set; }
	public static int touchCount => touching ? 1 : 0;
	public static Touch GetTouch(int index) => touch;

	// True during the one frame after the host pressed the key.
	public static bool GetKeyDown(KeyCode key) => down.Contains(key);

	internal static void Press(KeyCode key) => queued.Add(key);

	internal static void Finger(bool on, Vector2 delta)
	{
		finger = on;
		fingerDelta = delta;
	}

	// The finger moves by its delta each frame it is down.
	internal static void NextFrame()
	{
		down = queued;
		queued = new HashSet<KeyCode>();
		if (finger)
		{
			if (!touching) touch.position = new Vector2(Screen.width / 2f, Screen.height / 2f);
			touch.deltaPosition = fingerDelta;
			touch.position += fingerDelta;
		}
		touching = finger;
	}

	internal static void Reset()
	{
		queued.Clear();
		down.Clear();
		finger = touching = false;
		touch = default;
		acceleration = Vector3.zero;
	}
}
