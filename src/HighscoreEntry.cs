/*
 * Shows one row of the score list: a loading object stays visible until the profile picture for
 * this row's own user arrives, and then the picture replaces it. The row listens to the static
 * picture-arrived event only while enabled and ignores events for other user IDs.
 */
using UnityEngine;
using System.Collections;

public class HighscoreEntry : MonoBehaviour {

	public UILabel number;
	public UILabel name;
	public UILabel score;
	public UITexture picture;
	
	public string userID;
	
	public GameObject loading;
	
	
	// Use this for initialization
	void Start () 
	{
		loading.SetActive(true);
		picture.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnEnable()
	{
		// Unsubscribing in OnDisable works with a new delegate because delegates for the same
		// method and target compare equal.
		FacebookSNSAgent.OnUserProfilePictureArrived += new FacebookSNSAgent.OnUserProfilePictureArrived_Delegate(OnUserProfilePictureArrived);
	}
	
	void OnDisable()
	{
		FacebookSNSAgent.OnUserProfilePictureArrived -= new FacebookSNSAgent.OnUserProfilePictureArrived_Delegate(OnUserProfilePictureArrived);
	}
	
	public void LoadImage(string url)
	{
		StartCoroutine(LoadImageRoutine(url));
	}
	
	IEnumerator LoadImageRoutine(string url)
	{
		WWW www = new WWW(url);
        yield return www;
		
		picture.mainTexture = www.texture;
        picture.gameObject.SetActive(true);
		
		loading.SetActive(false);	
	}
	
	void OnUserProfilePictureArrived(string pUserId, string pictureUrl)
	{	
		// HighscoreManager sets userID before it requests the picture for that user.
		if(userID.Equals(pUserId))
		{
			LoadImage(pictureUrl);
		}
	}
}
