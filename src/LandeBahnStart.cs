using UnityEngine;

public class LandeBahnStart : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{		
	}
	
	// Update is called once per frame
	void Update() 
	{
		// Disables itself once the camera is more than 20 units past it on z.
		if (Camera.main.transform.position.z - 20 > transform.position.z)
		{
			gameObject.SetActive(false);
		}
	}
}
