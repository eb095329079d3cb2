/*
 * Shows the fuel pickup on spawn only when the player has requested one. The request is consumed,
 * so only one segment gets it.
 */
using UnityEngine;

public class FuelController : MonoBehaviour {
	public GameObject fuel;
	void OnSpawned(){
		if(PlayerController.Instance().shouldMakeFuel){
			PlayerController.Instance().shouldMakeFuel = false;
			fuel.SetActive(true);
		}
	}
	void Awake(){
		fuel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnDespawned(){
		fuel.SetActive(false);
	}
}
