/*
 * Keeps the camera trailing the player. Each late update eases a tracked point toward the player,
 * adds the fixed offset, adds random jitter while the player is INVISIBLE, then aims at the
 * player. MoveEverything shifts the camera and the tracked point together.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public Transform trans;
	public Vector3 offset;

	private Vector3 shouldPosition;
	public PlayerController play;

	public static CameraFollow _instance = null;
	public  static CameraFollow Instance(){
		return _instance;
	}
	private void Awake(){
		_instance = this;
	}
	// Use this for initialization
	void Start () {
	}
	public void MoveEverything(Vector3 pOffset){
		transform.position -= pOffset;
		shouldPosition -= pOffset;
	}
	private Vector3 cameraShake; 
	void LateUpdate () {
				if (PlayerController.Instance().playerState != PlayerState.DEAD ) {
						// Easing by deltaTime*5 closes about 5% of the gap per frame at 100 fps.
						// After death the tracked point stops moving.
						shouldPosition.x = Mathf.Lerp (shouldPosition.x, play.transform.position.x, Time.deltaTime * 5f);
						shouldPosition.y = Mathf.Lerp (shouldPosition.y, play.transform.position.y, Time.deltaTime * 5f);
						shouldPosition.z = play.transform.position.z;
				}
		if(PlayerController.Instance().playerState == PlayerState.INVISIBLE){
			cameraShake = Random.insideUnitSphere/5f;
		}else{
			cameraShake = Vector3.zero;
		}
		transform.position = shouldPosition+offset+cameraShake;
		transform.LookAt(play.transform.position,Vector3.up);
	}
}
