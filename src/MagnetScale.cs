using UnityEngine;

public class MagnetScale : MonoBehaviour 
{
	private UISprite sprite;
	
	Animator anim;
	
	void Awake()
	{
		sprite = GetComponent<UISprite>();
		
		anim = GetComponent<Animator>();
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// The gauge drains as magnetCounter rises: 3 of a max of 10 leaves fillAmount 0.7.
		float fill = (PlayerController.Instance().magnetCounter / PlayerController.Instance().magnetCounterMax);
		
		sprite.fillAmount = 1 - fill;
		
		anim.SetBool("scale", PlayerController.Instance().magnet);
	}
}
