/*
 * Each frame feeds steering into PlayerController. In ACCEL mode it uses the tilt minus the
 * calibrated accelStart, scaled by sensitivity, and leaves touch alone. Otherwise, while active
 * and a finger is down, it uses the first touch's per-frame delta, scaled by sensitivity; with no
 * finger down it clears touch.
 */
using UnityEngine;

public class GestureInput : MonoBehaviour {

	public static GestureInput _instance;
	public static GestureInput Instance(){ return _instance; }

	public bool active = true;

	void Awake () {
		_instance = this;
	}

	void Update () {
		PlayerController player = PlayerController.Instance();
		if(GameManager.Instance().inputState == GameManager.InputState.ACCEL){
			Vector2 tilt = new Vector2(Input.acceleration.x, -Input.acceleration.y) - GameManager.Instance().accelStart;
			player.shouldMove = tilt * GameManager.Instance().sensitivity;
		}
		else if(active && Input.touchCount > 0){
			player.touch = true;
			player.shouldMove = Input.GetTouch(0).deltaPosition * GameManager.Instance().sensitivity;
		}
		else{
			player.touch = false;
		}
	}
}
