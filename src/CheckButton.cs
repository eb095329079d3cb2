using UnityEngine;

public class CheckButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Gestures are off while this button is held, so a press is not also read as a swipe.
	/// </summary>
	void OnPress(bool isDown){
		GestureInput.Instance().active = !isDown;
	}
}
