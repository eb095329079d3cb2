using UnityEngine;

public class MyTrigger : MonoBehaviour
{
	public GameObject triggerObject;
	public ITrigger myTrigger;
	
	// Use this for initialization
	void Start() 
	{
	myTrigger = triggerObject.GetComponent(typeof (ITrigger)) as ITrigger;
	}
	
	// Update is called once per frame
	void Update() 
	{
	}

	void OnTriggerEnter(Collider other)
	{
		// Fires for any collider, so triggerObject must carry an ITrigger.
		myTrigger.Activate();
	}
}
