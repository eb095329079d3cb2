using UnityEngine;

public class MaxDistanceCounter : MonoBehaviour 
{
	public UILabel coinCounter;
	
	// Use this for initialization
	void Start() 
	{
		// The int cast truncates, so 123.9 shows as 123m. It is set only once, in Start.
		coinCounter.text = Mathf.FloorToInt((int)GameManager.Instance().maxDistance).ToString() + "m";
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
}
