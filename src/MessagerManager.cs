using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessagerManager : MonoBehaviour
{
	public FontColor fontColor;
	
	public static MessagerManager _instance = null;
	
	public static MessagerManager Instance()
	{
		return MessagerManager._instance;
	}

	public UILabel[] message;

	void Awake()
	{
		MessagerManager._instance = this;
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	bool shutdown = false;
	
	float messageTimeTotal = 0f;
	int messageCounter = 0;
	
	/// <summary>
	/// Blink timing is in seconds. blinkCycles is the number of hide-and-show cycles, and each
	/// cycle counts two toggles.
	/// </summary>
	float messageOnDuration = 2f;
	float messageOffDuration = 0.5f;
	int blinkCycles = 1;
	
	public void makeMessage(string pName, FontColor pColor)
	{
		// StopCoroutine by name only stops coroutines started by name, which is why StartCoroutine
		// below uses the string form.
		StopCoroutine("Message");
		
		setAllFontDeactive();
		
		messageTimeTotal = 0f;
		messageCounter = 0;
		
		// The FontColor value indexes message, so the array needs one label per colour in enum
		// order.
		message[(int)pColor].text = pName;
		
		StartCoroutine("Message", pColor);
	}
	
	void setAllFontDeactive()
	{
		for (int i = 0; i < message.Length; i++)
		{
			message[i].gameObject.SetActive(false);
		}
	}
	
	IEnumerator Message(FontColor pColor)
	{
		message[(int)pColor].gameObject.SetActive(true);
		
		if (GameManager.Instance().useSound)
		{
			SoundManager.Instance().PlayAudio("Message");
		}
		
		// With blinkCycles 1 the label shows for about 2 s, hides for 0.5 s, and the loop then ends.
		while ((messageCounter < blinkCycles*2))
		{
			// Time.deltaTime is scaled, so the blink stalls while timeScale is 0.
			yield return new WaitForEndOfFrame();
			
			messageTimeTotal += Time.deltaTime;
			
			if (messageTimeTotal > messageOnDuration)
			{
				if (message[(int)pColor].gameObject.activeSelf)
				{
					// Resetting the timer keeps the off check below from firing in the same frame.
					messageTimeTotal = 0;
					message[(int)pColor].gameObject.SetActive(!message[(int)pColor].gameObject.activeSelf); 
					messageCounter++;
				}
			}
			
			if (messageTimeTotal > messageOffDuration)
			{
				if (!message[(int)pColor].gameObject.activeSelf)
				{
					messageTimeTotal = 0;
					message[(int)pColor].gameObject.SetActive(!message[(int)pColor].gameObject.activeSelf);
					messageCounter++;
					
					if (GameManager.Instance().useSound && messageCounter < blinkCycles*2)
					{
						SoundManager.Instance().PlayAudio("Message");
					}
				}
			}
		}
		
		// The label always ends hidden, whatever the last toggle was.
		message[(int)pColor].gameObject.SetActive(false);
	}
}
