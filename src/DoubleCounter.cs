using UnityEngine;

/// <summary>
/// Shows the current count of double-coin power-ups.
/// </summary>
public class DoubleCounter : MonoBehaviour {
	public UILabel coinCounter;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		coinCounter.text = GameManager.Instance().currentDouble.ToString();
	}
}
