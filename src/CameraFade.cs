/*
 * Fades the screen to a colour, loads a scene by name or by build index, then fades back, by
 * drawing a one-pixel texture stretched over the screen in OnGUI. The static LoadLevel overloads
 * put the colour, with alpha zero, and the target scene on the singleton. StartFade then raises
 * the Fading flag and runs the Fade coroutine, which moves the overlay alpha up and then down.
 * OnGUI draws only while that flag is set, and any request made during a fade is ignored.
 */
using UnityEngine;
using System.Collections;

public class CameraFade : Singleton<CameraFade> {
	
	// Textures and materials
	private Texture2D m_FadeTexture;
	
	// Defaults
	private GUIStyle m_BackgroundStyle = new GUIStyle();
	public Color m_CurrentScreenOverlayColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	
	/// <summary>
	/// A low GUI depth draws this overlay above other OnGUI content.
	/// </summary>
	private int m_FadeGUIDepth = -1000;
	
	// Internal variables
	private int m_LevelIndex;
	/// <summary>
	/// An empty name makes Fade load by m_LevelIndex instead.
	/// </summary>
	private string m_LevelName = string.Empty;
	
	private bool m_Fading;
	
	// Returns readonly version of the private variable
	public static bool Fading { get {  return Instance.m_Fading; } }
	
	public override void Awake () 
	{		
		base.Awake();
		
		// A 1x1 texture is enough because the label stretches it; its single pixel holds the
		// overlay colour.
		m_FadeTexture = new Texture2D(1, 1);
		
		m_BackgroundStyle.normal.background = m_FadeTexture;
		
		SetScreenOverlayColor(m_CurrentScreenOverlayColor);
	}
	
	// Draw the texture and perform the fade.
	void OnGUI()
	{
		if (Fading)
		{
			// The coroutine only changes the colour field, so the pixel is rewritten on every GUI
			// pass to show the new alpha.
			SetScreenOverlayColor(m_CurrentScreenOverlayColor);
			
			GUI.depth = m_FadeGUIDepth;
			GUI.Label(new Rect(-10, -10, Screen.width + 10, Screen.height + 10), m_FadeTexture, m_BackgroundStyle);
		}
	}
	
	public void SetScreenOverlayColor(Color newScreenOverlayColor)
	{
		m_CurrentScreenOverlayColor = newScreenOverlayColor;
		m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
		m_FadeTexture.Apply();
	}
	
	IEnumerator Fade(float aFadeOutTime, float aFadeInTime)
	{		
		float t = 0.0f;
		
		while (t < 1.0f)
		{
			yield return new WaitForEndOfFrame();
			// Alpha rises by deltaTime / fade-out time each frame; with 0.5 s at 60 fps, each step
			// adds about 0.033, so alpha reaches 1 after roughly 30 frames. A zero time gives an
			// infinite step, which the clamp turns into 1.
			t = Mathf.Clamp01(t + Time.deltaTime / aFadeOutTime);
			m_CurrentScreenOverlayColor.a = t;
		}
		
		if (m_LevelName != string.Empty)
		{
			// The scene loads only once alpha has reached 1, while the screen is fully covered.
			Application.LoadLevel(m_LevelName);
		} else {
			Application.LoadLevel(m_LevelIndex);
		}
		
		while (t > 0.0f)
		{
			yield return new WaitForEndOfFrame();
			t = Mathf.Clamp01(t - Time.deltaTime / aFadeInTime);
			m_CurrentScreenOverlayColor.a = t;
		}
		
		// Clearing the flag stops OnGUI from drawing and lets the next LoadLevel call through.
		m_Fading = false;
	}
	
	private void StartFade (float aFadeOutTime, float aFadeInTime) 
	{	
		m_Fading = true;
		
		StartCoroutine(Fade(aFadeOutTime, aFadeInTime));
	}
	
	public static void LoadLevel(string aLevelName, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		if (Fading)
			return;
		
		Instance.m_CurrentScreenOverlayColor = aColor;
		// Only the hue of aColor is kept, so every fade starts from transparent.
		Instance.m_CurrentScreenOverlayColor.a = 0.0f;
		Instance.m_LevelName = aLevelName;
		Instance.StartFade(aFadeOutTime, aFadeInTime);
	}
	
	public static void LoadLevel(int aLevelIndex, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		if (Fading)
			return;
		
		// Clears any name left by an earlier call, so that Fade takes the index path.
		Instance.m_LevelName = string.Empty;
		Instance.m_LevelIndex = aLevelIndex;
		Instance.m_CurrentScreenOverlayColor = aColor;
		Instance.m_CurrentScreenOverlayColor.a = 0.0f;
		Instance.StartFade(aFadeOutTime, aFadeInTime);
	}
}
