// Stand-in for the Unity engine: immediate-mode GUI, GUIStyle, Screen and Gizmos (nothing is drawn).
namespace UnityEngine;

public static class GUI
{
	public static int depth;
	public static void Label(Rect position, string text) { }
	public static void Label(Rect position, Texture image, GUIStyle style) { }
}

public class GUIStyle
{
	public GUIStyleState normal = new GUIStyleState();
}

public class GUIStyleState
{
	public Texture2D background;
}

public static class Screen
{
	public static int width { get; set; } = 1280;
	public static int height { get; set; } = 720;
}

public static class Gizmos
{
	public static Color color;
	public static void DrawLine(Vector3 from, Vector3 to) { }
	public static void DrawWireSphere(Vector3 center, float radius) { }
}
