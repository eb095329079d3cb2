// Stand-in for the Unity engine: Resources.Load (a prefab the host registered, else Resources/<path>.txt beside the program) and TextAsset.
using System;
using System.IO;

namespace UnityEngine;

public class TextAsset : Object
{
	public string text { get; }
	public TextAsset(string text) { this.text = text; }
}

public static class Resources
{
	public static Object Load(string path)
	{
		if (Engine.prefabs.TryGetValue(path, out GameObject p) && p != null) return p;
		string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
		return File.Exists(f) ? new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) } : null;
	}

	public static T Load<T>(string path) where T : Object => Load(path) as T;
}
