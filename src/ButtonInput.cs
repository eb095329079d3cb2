/*
 * Forwards UI button calls to the player controller singleton. Each public method calls the
 * player's method of the same name to apply that power-up.
 */
using UnityEngine;

public class ButtonInput : MonoBehaviour {

	public ButtonInput(){
	}
	public void makeMagnet(){
		PlayerController.Instance().makeMagnet();
	}
	public void makeDouble(){
		PlayerController.Instance().makeDouble();
	}
	public void makeFuel(){
		PlayerController.Instance().makeFuel();
	}
	public void makeStar(){
		PlayerController.Instance().makeStar();
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
