/*
 * Plays named sounds. Awake registers the instance, collects the MyAudioClip components on this
 * object and its children, and gives each one an AudioSource with its clip, volume and pitch. The
 * public methods look a source up by the clip object's name and do nothing when no name matches.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager _instance;
	public static SoundManager Instance(){ return _instance; }

	private MyAudioClip[] sounds;

	void Awake () {
		_instance = this;
		sounds = GetComponentsInChildren<MyAudioClip>();
		for (int i = 0; i < sounds.Length; i++) {
			AudioSource source = sounds[i].gameObject.AddComponent<AudioSource>();
			source.clip = sounds[i].clip;
			source.volume = sounds[i].volume;
			source.pitch = sounds[i].pitch;
		}
	}

	private AudioSource GetSource(string pName){
		for (int i = 0; i < sounds.Length; i++) {
			if(sounds[i].gameObject.name == pName){
				return sounds[i].audio;
			}
		}
		return null;
	}

	public void PlayAudio(string pName){
		AudioSource source = GetSource(pName);
		if(source != null){
			// PlayOneShot lets repeated plays of the same sound overlap instead of restarting it.
			source.PlayOneShot(source.clip, source.volume);
		}
	}

	public void PlayAudioLoop(string pName){
		AudioSource source = GetSource(pName);
		// A sound already looping and playing is left alone, so repeated calls do not restart it
		// from the beginning.
		if(source != null && !(source.loop && source.isPlaying)){
			source.loop = true;
			source.Play();
		}
	}

	public void StopAudio(string pName){
		AudioSource source = GetSource(pName);
		if(source != null){
			source.Stop();
		}
	}

	public void StopAllAudio(){
		for (int i = 0; i < sounds.Length; i++) {
			sounds[i].audio.Stop();
		}
	}

	public void setVolume(string pName, float pVolume){
		AudioSource source = GetSource(pName);
		if(source != null){
			source.volume = pVolume;
		}
	}
}
