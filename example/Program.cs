/*
 * Drives the game from console commands. Main registers the scenes, prints each swipe, starts the
 * app, then reads lines until a quit is requested or input ends, passing the space-split words to
 * Run. Run picks an action by the first word and returns false for an unknown command or a missing
 * object, which Main prints as unknown.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: does the engine's part for the two scenes and reads the player's commands.
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		MiniGestureRecognizer.OnSwipe += direction => Console.WriteLine("swipe " + direction);
		EngineHost.StartApp();
		string line;
		while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			bool known;
			try
			{
				// An empty line counts as known, so it prints nothing.
				known = words.Length == 0 || Run(words);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				// A missing word, a bad number or an unknown key name lands here and is reported
				// like an unknown command.
				known = false;
			}
			if (!known)
			{
				Console.WriteLine("unknown: " + line);
			}
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	public static bool Run(string[] words)
	{
		switch (words[0])
		{
		case "frames":
			EngineHost.RunFrames(int.Parse(words[1]));
			return true;
		case "press":
			GameObject target = GameObject.Find(words[1]);
			if (target == null) return false;
			UIButton button = target.GetComponent<UIButton>();
			// A disabled button swallows the press: it returns true without sending, so nothing is
			// reported.
			if (button != null && !button.isEnabled) return true;
			if (words.Length < 4) target.SendMessage(words[2]);
			else target.SendMessage(words[2], Argument(words[3]));
			return true;
		case "key":
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			EngineHost.RunFrames(1);
			return true;
		case "drag":
			// Example: drag 10 0 5 holds a touch of (10, 0) for five frames, then lifts and runs
			// one more frame.
			int frames = words.Length > 3 ? int.Parse(words[3]) : 1;
			EngineHost.Touch(new Vector2(Number(words[1]), Number(words[2])));
			EngineHost.RunFrames(frames);
			EngineHost.Lift();
			EngineHost.RunFrames(1);
			return true;
		case "tilt":
			EngineHost.Tilt(new Vector3(Number(words[1]), Number(words[2]), 0));
			return true;
		case "hit":
			GameObject other = GameObject.Find(words[1]);
			if (other == null || PlayerController.Instance() == null) return false;
			// Each side gets the other's collider, and DontRequireReceiver keeps a missing handler
			// from being an error.
			PlayerController.Instance().SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			other.SendMessage("OnTriggerEnter", PlayerController.Instance().GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			return true;
		case "pause":
		case "resume":
			EngineHost.SendApplicationPause(words[0] == "pause");
			return true;
		case "show":
			Show();
			return true;
		}
		return false;
	}

	static object Argument(string word)
	{
		int i;
		float f;
		bool b;
		// Tried in order int, float, bool, then plain text: 3 gives int 3, 3.5 gives a float, and
		// true gives a bool.
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		if (bool.TryParse(word, out b)) return b;
		return word;
	}

	static string Path(Transform t)
	{
		// Builds a slash path from the root down, e.g. HUD/CoinsLabel.
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}

	public static void Show()
	{
		foreach (UILabel label in (UILabel[])UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
		{
			Console.WriteLine(Path(label.transform) + ": " + label.text);
		}
		foreach (UIButton button in (UIButton[])UnityEngine.Object.FindObjectsOfType(typeof(UIButton)))
		{
			Console.WriteLine("[" + Path(button.transform) + "]" + (button.isEnabled ? "" : " disabled"));
		}
	}
}
