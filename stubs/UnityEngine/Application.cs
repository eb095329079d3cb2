// Stand-in for the Unity engine: Application (playing state, language from LANG, URLs and quitting print a line, scene loads).
using System;

namespace UnityEngine;

public static class Application
{
	public static bool isPlaying => true;
	public static int targetFrameRate { get; set; } = -1;

	public static SystemLanguage systemLanguage
	{
		get
		{
			string l = (Environment.GetEnvironmentVariable("LANG") ?? "").ToLowerInvariant();
			l = l.Length >= 2 ? l.Substring(0, 2) : l;
			return l == "de" ? SystemLanguage.German : l == "fr" ? SystemLanguage.French : l == "it" ? SystemLanguage.Italian
				: l == "es" ? SystemLanguage.Spanish : l == "pt" ? SystemLanguage.Portuguese : SystemLanguage.English;
		}
	}

	public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);

	public static void Quit()
	{
		Console.WriteLine("Application.Quit");
		EngineHost.quitRequested = true;
	}

	// Takes effect at the end of the frame.
	public static void LoadLevel(int index) => Engine.loadPending = index;

	public static void LoadLevel(string name)
	{
		foreach (var s in Engine.scenes) if (s.Value.name == name) Engine.loadPending = s.Key;
	}
}
