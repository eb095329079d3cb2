/*
 * Drains a radial sprite as the double-coin counter rises toward its maximum. The scale animation
 * plays while double coins are active.
 */
using UnityEngine;

public class DoubleScale : MonoBehaviour {
	
	private UISprite sprite;
	private Animator anim;
	void Awake(){
		sprite = GetComponent<UISprite>();
		anim = GetComponent<Animator>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float  percentage = PlayerController.Instance().doubleCounter/PlayerController.Instance().doubleCounterMax;
		sprite.fillAmount= 1-percentage;

		anim.SetBool("scale",PlayerController.Instance().doubleCoin);
		}
}
