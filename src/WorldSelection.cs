/*
 * Gathers the child world buttons and sorts them by number on each enable. World i is unlocked
 * only if the last level of world i-1 has a star; the first world is always unlocked.
 */
using UnityEngine;

public class WorldSelection : MonoBehaviour {
	public WorldButton[] allWorldButtons;
	// Use this for initialization

	void Awake(){
		allWorldButtons = gameObject.GetComponentsInChildren<WorldButton>();
	}
		
	void OnEnable(){
		// Sorting makes each array index equal worldNumber-1, which the star and lock lookups
		// depend on.
		System.Array.Sort(allWorldButtons, delegate(WorldButton x, WorldButton y) { return x.worldNumber.CompareTo(y.worldNumber); });
		for(int i = 0; i < allWorldButtons.Length; i++){
			allWorldButtons[i].SetStars(GameManager.Instance().GetCumulatedStars(i));
			if(i == 0){
				allWorldButtons[i].SetLocked(false);
			}else{
				if(GameManager.Instance().GetStars(i-1,GameManager.Instance().GetWorldLength(i-1)-1) > 0){
					allWorldButtons[i].SetLocked(false);
					allWorldButtons[i].GetComponent<UIButton>().isEnabled = true;
				}else{
					allWorldButtons[i].SetLocked(true);
					allWorldButtons[i].GetComponent<UIButton>().isEnabled = false;
				}
			}
		}
	}		
	// Update is called once per frame
	void Update () {
	}
}
