using UnityEngine;

/// <summary>
/// Shows whole metres travelled, rounded down.
/// </summary>
public class DistanceCointer : MonoBehaviour {
public UILabel coinCounter;

void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		coinCounter.text = Mathf.FloorToInt(GameManager.Instance().currentDistance).ToString()+"m";
	}
}
