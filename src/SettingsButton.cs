/*
 * Shows and hides the music, sound, language and info buttons by playing each button's named clip
 * forward to reveal it and backward to retract it, and passes the music, sound and language
 * choices to GameManager. Start hides all four buttons. ToggleSettings reveals or retracts each
 * button depending on whether it is active, and sets a *Gone flag when it retracts one. Update
 * clears that flag and deactivates the button once its reverse clip stops, so the exit animation
 * stays visible.
 */
using System;
using UnityEngine;

public class SettingsButton : MonoBehaviour
{
	private void Awake()
	{
		// The toggles are inverted, so checked means off: a stored useMusic of true gives
		// startsActive false.
		this.musicButton.gameObject.GetComponent<UIToggle>().startsActive = (!GameManager.Instance().useMusic);
		this.soundButton.gameObject.GetComponent<UIToggle>().startsActive = (!GameManager.Instance().useSound);
	}

	private void Start()
	{
		// With every button hidden, the first ToggleSettings call takes the reveal branch for each
		// one.
		this.musicGone = false;
		this.soundGone = false;
		this.languageGone = false;
		this.infoGone = false;
		this.musicButton.gameObject.SetActive(false);
		this.soundButton.gameObject.SetActive(false);
		this.languageButton.gameObject.SetActive(false);
		this.infoButton.gameObject.SetActive(false);
	}

	private void Update()
	{
		// A *Gone flag is set only by the retract branch of ToggleSettings. Clearing it here stops
		// the deactivation from repeating on later frames.
		if (!this.musicButton.isPlaying && this.musicGone)
		{
			this.musicGone = false;
			this.musicButton.gameObject.SetActive(false);
		}
		if (!this.soundButton.isPlaying && this.soundGone)
		{
			this.soundGone = false;
			this.soundButton.gameObject.SetActive(false);
		}
		if (!this.languageButton.isPlaying && this.languageGone)
		{
			this.languageGone = false;
			this.languageButton.gameObject.SetActive(false);
		}
		if (!this.infoButton.isPlaying && this.infoGone)
		{
			this.infoGone = false;
			this.infoButton.gameObject.SetActive(false);
		}
	}

	public void MusicChange(bool pChecked)
	{
		// pChecked true turns music off, which matches the inverted startsActive set in Awake.
		GameManager.Instance().SetMusic(!pChecked);
	}

	public void SoundChange(bool pChecked)
	{
		GameManager.Instance().SetSound(!pChecked);
		// Checking the toggle stops everything SoundManager is playing, and unchecking it restarts
		// the menu audio through MenuPlayer.
		if (pChecked)
		{
			SoundManager.Instance().StopAllAudio();
		}
		else
		{
			MenuPlayer.Instance().StartAudio();
		}
	}

	public void ToggleLanguage()
	{
		// Advances to the next known language and wraps to index 0 after the last. If the current
		// language is not in the list, nextIndex stays 0 and the first language is chosen.
		int nextIndex = 0;
		string[] knownLanguages = Localization.knownLanguages;
		// The loop does not stop at a match, so if a name appears twice, the later index decides.
		for (int i = 0; i < knownLanguages.Length; i++)
		{
			if (Localization.language.Equals(knownLanguages[i]))
			{
				nextIndex = i + 1;
			}
		}
		// Example: with six known languages and the current one at index 5, nextIndex becomes 6,
		// which is past the end and wraps to 0.
		if (nextIndex > knownLanguages.Length - 1)
		{
			nextIndex = 0;
		}
		Localization.language = knownLanguages[nextIndex];
		// Any name not listed here falls back to English.
		switch (Localization.language)
		{
		case "English":
			GameManager.Instance().SetLanguage(SystemLanguage.English);
			break;
		case "Deutsch":
			GameManager.Instance().SetLanguage(SystemLanguage.German);
			break;
		case "French":
			GameManager.Instance().SetLanguage(SystemLanguage.French);
			break;
		case "Italian":
			GameManager.Instance().SetLanguage(SystemLanguage.Italian);
			break;
		case "Spanish":
			GameManager.Instance().SetLanguage(SystemLanguage.Spanish);
			break;
		case "Portuguese":
			GameManager.Instance().SetLanguage(SystemLanguage.Portuguese);
			break;
		default:
			GameManager.Instance().SetLanguage(SystemLanguage.English);
			break;
		}
	}

	public void ToggleSettings()
	{
		// Presses are ignored while the music, sound or language clip is still playing.
		if (!this.musicButton.isPlaying && !this.soundButton.isPlaying && !this.languageButton.isPlaying)
		{
			if (!this.musicButton.gameObject.activeSelf)
			{
				// Speed is set back to 1 because an earlier retract left it at -1.
				this.musicButton.gameObject.SetActive(true);
				this.musicButton["MusicButton"].speed = 1f;
				this.musicButton.Play("MusicButton");
			}
			else
			{
				// To retract, the clip jumps to its last frame and plays at speed -1, so it runs
				// backward to the start.
				this.musicButton["MusicButton"].time = this.musicButton["MusicButton"].length;
				this.musicButton["MusicButton"].speed = -1f;
				this.musicButton.Play("MusicButton");
				this.musicGone = true;
			}
			if (!this.soundButton.gameObject.activeSelf)
			{
				this.soundButton.gameObject.SetActive(true);
				this.soundButton["SoundButton"].speed = 1f;
				this.soundButton.Play("SoundButton");
			}
			else
			{
				this.soundButton["SoundButton"].time = this.soundButton["SoundButton"].length;
				this.soundButton["SoundButton"].speed = -1f;
				this.soundButton.Play("SoundButton");
				this.soundGone = true;
			}
			if (!this.languageButton.gameObject.activeSelf)
			{
				this.languageButton.gameObject.SetActive(true);
				this.languageButton["LanguageButton"].speed = 1f;
				this.languageButton.Play("LanguageButton");
			}
			else
			{
				this.languageButton["LanguageButton"].time = this.languageButton["LanguageButton"].length;
				this.languageButton["LanguageButton"].speed = -1f;
				this.languageButton.Play("LanguageButton");
				this.languageGone = true;
			}
			if (!this.infoButton.gameObject.activeSelf)
			{
				this.infoButton.gameObject.SetActive(true);
				this.infoButton["InfoButton"].speed = 1f;
				this.infoButton.Play("InfoButton");
			}
			else
			{
				this.infoButton["InfoButton"].time = this.infoButton["InfoButton"].length;
				this.infoButton["InfoButton"].speed = -1f;
				this.infoButton.Play("InfoButton");
				this.infoGone = true;
			}
		}
	}

	/// <summary>
	/// Each Animation must hold a clip named after its button, which ToggleSettings looks up by
	/// that name.
	/// </summary>
	public Animation soundButton;

	public Animation musicButton;

	public Animation languageButton;

	public Animation infoButton;

	private bool musicGone;

	private bool soundGone;

	private bool languageGone;

	private bool infoGone;
}
