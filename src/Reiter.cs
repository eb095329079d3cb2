using UnityEngine;

public class Reiter : MonoBehaviour {

	public bool reiterActive = false;
	
	public GameObject activeObjects;
	public GameObject unactiveObjects;
	public GameObject content;
	
	
	/// <summary>
	/// Active shows the active look and the content; inactive shows only the other look.
	/// </summary>
	public void SetReiterActive(bool pActive)
	{
		reiterActive = pActive;
		activeObjects.SetActive(pActive);
		content.SetActive(pActive);
		unactiveObjects.SetActive(!pActive);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
