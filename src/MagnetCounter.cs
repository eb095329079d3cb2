using UnityEngine;

/// <summary>
/// Shows the count of magnet power-ups.
/// </summary>
public class MagnetCounter : MonoBehaviour {
	public UILabel coinCounter;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		coinCounter.text = GameManager.Instance().currentMagnets.ToString();
	}
}
