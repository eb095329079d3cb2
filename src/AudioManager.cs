/*
 * Plays clips from a table set up in the inspector, where each entry has a name and its own
 * volume, as one-shots on the AudioSource this component requires; a sound is picked by array
 * index or by name, and the last instance to wake becomes the static instance.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour 
{	
	public static AudioManager _instance;
	public static AudioManager Instance(){return _instance;} 
	public MySounds[] mySounds;

	void Awake()
	{
		_instance = this;
	}

	[System.Serializable]
	public class MySounds
	{
		public string name;
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
	}

	public void PlayOneShot(int pSoundID)
	{
		// pSoundID must be a valid index into mySounds.
		audio.PlayOneShot( mySounds[pSoundID].clip, mySounds[pSoundID].volume );
	}

	public void PlayOneShot(string pSoundName)
	{
		MySounds mys = getSoundByName( pSoundName );

		// An unknown name makes the lookup return null, so nothing is played.
		if(mys != null)
		{
			audio.PlayOneShot( mys.clip , mys.volume );
		}
	}

	private MySounds getSoundByName(string pName)
	{
		// Returns the first entry whose name matches exactly, case included, so a later entry with
		// the same name is never used.
		MySounds mys = System.Array.Find(mySounds, s => s.name.Equals(pName) );
		return mys;
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
