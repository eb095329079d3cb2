/*
 * Derives the level from distance, one level per 1000 m, and raises the speed while playing. Each
 * level change is announced.
 */
using UnityEngine;

public class LevelCounter : MonoBehaviour {
	public UILabel coinCounter;
	int curr_level;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		int levelIndex  = Mathf.FloorToInt(GameManager.Instance().currentDistance/1000f);
		GameManager.Instance().currentLevel = levelIndex+1;
		if(PlayerController.Instance().playerState == PlayerState.PLAYING){
			// For example, 2500 m gives index 2, level 3 and a speed of the base plus 0.15.
			GameManager.Instance().velocity = GameManager.Instance().levelVelocities +levelIndex*0.075f;
		}
		coinCounter.text =  GameManager.Instance().currentLevel.ToString();
		// curr_level starts at 0, so level 1 is never announced.
		if(curr_level != levelIndex){
			curr_level = levelIndex;
			MessagerManager.Instance().makeMessage(Localization.Get("Level")+" "+(levelIndex+1)+"\n"+Localization.Get("SpeedUp"), FontColor.WHITE);
		}
	}
}
