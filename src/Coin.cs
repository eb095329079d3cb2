/*
 * Spins a pooled coin and pulls it toward the player once a magnet is active within 10 units.
 * Within 2 units the coin is collected, adding one point, or two with double coins.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	public bool collected = false;
	public bool isMagnet;
	private float rot;
	void Start () {
		
	}
	void OnSpawned(){
		// Respawning from the pool resets both flags, so a reused coin can be captured and
		// collected again.
		collected = false;
		isMagnet = false;
		gameObject.SetActive(true);
	}
	void OnDespawned(){
		
		if(!collected){
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Rotate(Vector3.up,Time.deltaTime*150);
	// Once a coin is captured, isMagnet stays set until respawn, so the coin keeps homing even
	// after the magnet ends.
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
				gameObject.SetActive(false);
				PlayerController.Instance().MakeFlash();
				if(GameManager.Instance().useSound){
					SoundManager.Instance().PlayAudio("Coin");
				}
				collected = true;
				if(PlayerController.Instance().doubleCoin){
						GameManager.Instance().currentScore+=2;
					}else{
						GameManager.Instance().currentScore++;
					}
				gameObject.SetActive(false);
				}
			}
		}
}
