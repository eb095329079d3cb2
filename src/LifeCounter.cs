using UnityEngine;

/// <summary>
/// Shows remaining lives every frame.
/// </summary>
public class LifeCounter : MonoBehaviour {
	public UILabel coinCounter;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		coinCounter.text = GameManager.Instance().currentLifes.ToString();
	}
}
