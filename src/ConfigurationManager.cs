/*
 * Activates one randomly chosen configuration on each spawn and hides the rest. GetRandom avoids
 * returning the same index twice in a row.
 */
using UnityEngine;

public class ConfigurationManager : MonoBehaviour {
	public GameObject[] configurations;
	private int lastRandomNumber = -1;
	System.Random rand = new System.Random();

	public int GetRandom(int min, int max){

		int randomNumber= 0;
		 randomNumber = rand.Next(min, max);

		// A repeated index gets one redraw. If it repeats again, the index steps forward and wraps
		// to min: for example, with max 3 and a last value of 2, the result is 0.
		if(randomNumber == lastRandomNumber){
			randomNumber = rand.Next(min, max);
		}
		if(randomNumber == lastRandomNumber ){
			randomNumber++;
			if(randomNumber >= max)
				randomNumber = min;
		}
		lastRandomNumber = randomNumber;
		return  randomNumber;
	}

	void Awake(){
		for(int i = 0; i < configurations.Length; i ++){
			configurations[i].SetActive(false);
		}
	}
	void OnSpawned(){
		int randomIndex = GetRandom(0,configurations.Length);
		for(int i = 0; i < configurations.Length;i ++){
			if(i==randomIndex){
				configurations[i].SetActive(true);
			}else{
				configurations[i].SetActive(false);
				}
		}
	}
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
		
	}
}
