using UnityEngine;

public class MyDebug : MonoBehaviour {

	public UILabel l;
	
	// Use this for initialization
	void Start () 
	{
	// Shows the store price of the "5000_coins" item on the label at start.
	l.text = SmartIAP.Instance().GetItemPrice("5000_coins").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
