/*
 * Shows the best distance in metres every frame and, once GameManager reports a login, hides the
 * login button and shows the post button. The last instance to wake becomes the static instance.
 */
using UnityEngine;

public class MaxDistanceCount : MonoBehaviour {

	public UILabel starNumber;
	
	public UIButton but;
	
	public GameObject ok;
	public GameObject login;
	public GameObject post;
	
	public static MaxDistanceCount _instance = null;
	public static MaxDistanceCount Instance() { return _instance; }
	
	// Use this for initialization
	void Awake () {
		_instance = this;
	}

	// Use this for initialization
	void Start () {
		ok.SetActive(false);
		
		but.isEnabled = true;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		starNumber.text = GameManager.Instance().maxDistance.ToString()+"m";
		
		// Neither change is undone if the login flag later turns false.
		if(GameManager.Instance().isLoggedIn && login.activeSelf)
			login.SetActive(false);
		if(GameManager.Instance().isLoggedIn && !post.activeSelf)
			post.SetActive(true);
	}
}
