using UnityEngine;

/// <summary>
/// Shows the current coin score every frame.
/// </summary>
public class CoinCointer : MonoBehaviour {
	public UILabel coinCounter;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		coinCounter.text = GameManager.Instance().currentScore.ToString();
	}
}
