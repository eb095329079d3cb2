// Stand-in for the Unity engine: Debug, printing to the console.
using System;

namespace UnityEngine;

public static class Debug
{
	static string Text(object m) => m == null ? "Null" : m.ToString();
	public static void Log(object message) => Console.WriteLine(Text(message));
	public static void LogWarning(object message) => Console.WriteLine("Warning: " + Text(message));
	public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
}
