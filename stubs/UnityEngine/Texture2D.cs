// Stand-in for the Unity engine: Texture and Texture2D, a size and pixels in memory.
namespace UnityEngine;

public class Texture : Object
{
	public int width { get; protected set; }
	public int height { get; protected set; }
}

public class Texture2D : Texture
{
	Color[] pixels;
	public Texture2D(int width, int height) { this.width = width; this.height = height; }
	public void SetPixel(int x, int y, Color c) => (pixels ??= new Color[width * height])[y * width + x] = c;
	public void Apply() { }
}
