using UnityEngine;

/// <summary>
/// Holds only a debug flag; Start and Update do nothing.
/// </summary>
public class TapJoyListener : MonoBehaviour {

	public bool debug = false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
