/*
 * Chooses the UI localisation language at start. With no saved "lang" preference it maps the
 * system language to a localisation name and saves it through GameManager.SetLanguage. Otherwise
 * it maps GameManager's stored language to the same names without saving. Six languages are
 * mapped, and any other falls back to English.
 */
using UnityEngine;

public class LocalizationManager : MonoBehaviour {

	public static LocalizationManager _instance;
	public static LocalizationManager Instance(){ return _instance; } 	
	
	// Use this for initialization
	void Awake () 
	{	_instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		//Language is not set select automatic language from system 
		if(!PlayerPrefs.HasKey("lang")) 
		{
			// German is named "Deutsch" here, while the other languages use their English names.
			switch(Application.systemLanguage)
			{
				case SystemLanguage.English:
					Localization.language = "English";
					GameManager.Instance().SetLanguage(SystemLanguage.English);
				break;
			
				case SystemLanguage.German:
					Localization.language = "Deutsch";
					GameManager.Instance().SetLanguage(SystemLanguage.German);
				break;
			
				case SystemLanguage.French:
					Localization.language = "French";
					GameManager.Instance().SetLanguage(SystemLanguage.French);
				break;
			
				case SystemLanguage.Italian:
					Localization.language = "Italian";
					GameManager.Instance().SetLanguage(SystemLanguage.Italian);
				break;
			
				case SystemLanguage.Spanish:
					Localization.language = "Spanish";
					GameManager.Instance().SetLanguage(SystemLanguage.Spanish);
				break;
			
				case SystemLanguage.Portuguese:
					Localization.language = "Portuguese";
					GameManager.Instance().SetLanguage(SystemLanguage.Portuguese);
				break;
			
				// An unlisted system language is shown in English and also saved as English.
				default:
					Localization.language = "English";
					GameManager.Instance().SetLanguage(SystemLanguage.English);
				break;
			}
		}
		else
		{
			//Language is set, take given Language
			switch(GameManager.Instance().language)
			{
			// This mapping mirrors the first switch, so a saved language selects the same
			// localisation name.
			case SystemLanguage.English:
				Localization.language = "English";
				break;
			
			case SystemLanguage.German:
				Localization.language = "Deutsch";
				break;
			
			case SystemLanguage.French:
				Localization.language = "French";
				break;
			
			case SystemLanguage.Italian:
				Localization.language = "Italian";
				break;
			
			case SystemLanguage.Spanish:
				Localization.language = "Spanish";
				break;
			
			case SystemLanguage.Portuguese:
				Localization.language = "Portuguese";
				break;
			
			// A stored language outside the six is shown in English.
			default:
				Localization.language = "English";
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
