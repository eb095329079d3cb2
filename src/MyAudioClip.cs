using UnityEngine;

public class MyAudioClip : MonoBehaviour
{
	public AudioClip clip;
	
	public bool isMusic;
	
	/// <summary>
	/// Inspector limits: volume 0 to 1, pitch -3 to 3.
	/// </summary>
	[Range(0, 1)]
	public float volume = 1;
	[Range(-3, 3)]
	public float pitch = 1;
	
	// Use this for initialization
	void Start () 
	{
	    
	}
	
	// Update is called once per frame
	void Update () 
	{
	    
	}
}
