using UnityEngine;

public class ClickSound : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// NGUI click message; plays only when the sound setting is on.
	/// </summary>
	void OnClick()
	{
		if( GameManager.Instance().useSound )
		{
			SoundManager.Instance().PlayAudio("Click");
		}
	}
}
