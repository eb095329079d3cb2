/*
 * A fuel pickup that spins and homes in under a magnet like a coin. Within 2 units of the player
 * it refills fuel to 1, plays a sound and clears the player's fuelTriggered flag.
 */
using UnityEngine;

public class FuelCollect : MonoBehaviour {

	public bool collected = false;
	public bool isMagnet = false;
	private float rot;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Rotate(Vector3.up,Time.deltaTime*150);
		if(PlayerController.Instance().magnet && !isMagnet){
			if(Vector3.Distance(transform.position,PlayerController.Instance().transform.position)<10f){
				isMagnet = true;
			}
		}
		if(isMagnet){
			transform.position = Vector3.Lerp(transform.position,PlayerController.Instance().transform.position,Time.deltaTime*20);
		}
		if(!collected){
			if(Vector3.Distance(transform.position,PlayerController.Instance().transform.position)<2f){
				GameManager.Instance().fuel = 1f;
				gameObject.SetActive(false);
				PlayerController.Instance().MakeFlash();
				if(GameManager.Instance().useSound){
					SoundManager.Instance().PlayAudio("Fuel");
				}
				collected = true;
				PlayerController.Instance().fuelTriggered = false;
				// Destroy(this) removes only this component, so the hidden object remains but
				// can't be collected again.
				Destroy(this);
			}
		}
	}
}
