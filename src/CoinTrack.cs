/*
 * Builds a pool of ten coins under this object on Awake. On each spawn there is a 60% chance the
 * coins are laid out along the spline path; on despawn they are hidden.
 */
using UnityEngine;

public class CoinTrack : MonoBehaviour {

	public SplinePath path;
	public Transform coinPrefab;

	private GameObject[] coins ;
	private int coinNum = 10; 
	private float probabilty = 0.6f;
	// Use this for initialization
	
	void Awake(){
		coins = new GameObject[coinNum];
		for(int i = 0; i < coinNum; i ++){
			coins[i] = Instantiate(Resources.Load("PreFabs/Coin")) as GameObject;
			coins[i].transform.parent = transform;
			coins[i].transform.rotation = Quaternion.Euler(0,0,0);
			coins[i].gameObject.SetActive(false);
		}
	}
	void OnSpawned(){		
		if(Random.Range(0.0f,1.0f) > 1-probabilty){
			for(int i = 0; i < coinNum; i ++){
				// Coin i sits at fraction i/10 of the path, so positions run 0, 0.1 … 0.9 and none
				// lands on the end point.
				coins[i].transform.position = iTween.PointOnPath(path.trackPoints,(float)i/coinNum);
				coins[i].gameObject.SetActive(true);
			}
		}
	}
	void OnDespawned(){
		for(int i = 0; i < coinNum; i ++){
			coins[i].gameObject.SetActive(false);
		}
	}
}
