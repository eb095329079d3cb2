/*
 * Downloads a numbered ad image and its target link from a web server, and opens the link on click
 * once both have arrived. Each download runs in its own coroutine, and if either one fails the
 * whole object is deactivated.
 */
using UnityEngine;
using System.Collections;

public class EgoAds : MonoBehaviour {

	public bool enabledImage = false;
	
	public bool enabledLink = false;
	
	public string linkurl;
	
	/// <summary>
	/// index picks which numbered image and text file are fetched.
	/// </summary>
	public int index = 1;
	
	public UITexture picture;
	
	// Use this for initialization
	void Start () {
	
		picture = gameObject.GetComponent<UITexture>();
	
		LoadImage("http://www.studio.example/egoads/egoad-"+index+".png");
		LoadLink("http://www.studio.example/egoads/egoad-"+index+".txt");
		
	}
	void Update () {
	
	}
	
	void OnClick()
	{
		// Both flags must be set, so a click before both downloads finish does nothing.
		if(enabledImage && enabledLink)
		Application.OpenURL(linkurl);
	}
	
	public void LoadImage(string url)
	{
		StartCoroutine(LoadImageRoutine(url));
	}
	
	IEnumerator LoadImageRoutine(string url)
	{
		WWW www = new WWW(url);
        yield return www;

		if(www.error == null)
		{
			picture.mainTexture = www.texture;
			enabledImage = true;
		}
        else
		{
			gameObject.SetActive(false);
		}		
	}
	
	public void LoadLink(string url)
	{
		StartCoroutine(LoadLinkRoutine(url));
	}
	
	IEnumerator LoadLinkRoutine(string url)
	{
		WWW www = new WWW(url);
        yield return www;

		Debug.Log(www.error);
		
		if(www.error == null)
		{
			// The whole response body is used as the URL to open.
			linkurl = www.text;
			Debug.Log(linkurl);
			enabledLink = true;
		}
        else
		{
			gameObject.SetActive(false);
		}			
	}
}
