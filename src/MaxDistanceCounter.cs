using UnityEngine;

public class MaxDistanceCounter : MonoBehaviour 
{
	public UILabel coinCounter;
	
	// Use this for initialization
	void Start() 
	{
		// It is set only once, in Start.
		coinCounter.text = Mathf.FloorToInt(GameManager.Instance().maxDistance).ToString() + "m";
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
}
