using UnityEngine;

/// <summary>
/// Holds no behaviour, since Start and Update are empty.
/// </summary>
public class MessageAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
