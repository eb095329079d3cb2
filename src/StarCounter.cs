using UnityEngine;

/// <summary>
/// Shows the current star count.
/// </summary>
public class StarCounter : MonoBehaviour {

	public UILabel coinCounter;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		coinCounter.text = GameManager.Instance().currentStar.ToString();
	}
}
