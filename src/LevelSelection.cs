/*
 * On enable, shows only the current world's level group, sorts its level buttons by levelNumber,
 * and sets each button's stars and lock state from saved stars. A level unlocks when the level
 * before it has at least one star.
 */
using UnityEngine;
using System;

public class LevelSelection : MonoBehaviour {
	
	public	GameObject[]	levelWorlds;
	public	LevelButton[]	allLevelButtons;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		for (int i = 0; i < levelWorlds.Length; i++) {
			if(i == GameManager.Instance().currentWorld) levelWorlds[i].SetActive(true);
			else levelWorlds[i].SetActive(false);
		}
		
		allLevelButtons = levelWorlds[GameManager.Instance().currentWorld].GetComponentsInChildren<LevelButton>();
		// After sorting, array position follows levelNumber, and position i is what the star
		// lookups below use.
		Array.Sort(allLevelButtons, (x, y) => x.levelNumber.CompareTo(y.levelNumber));
		
		for (int i = 0; i < allLevelButtons.Length; i++) {
			
			// Stars are looked up by world and by position i, not by levelNumber.
			allLevelButtons[i].SetStars( GameManager.Instance().GetStars( GameManager.Instance().currentWorld, i));
			
			//first level always unlocked
			if( i == 0 )
			{
				allLevelButtons[i].SetLocked(false);
			}
			else
			{
				// For example, button 3 unlocks only if position 2 has one or more stars.
				if( GameManager.Instance().GetStars( GameManager.Instance().currentWorld, i-1) > 0)//levels before need at least 1 stars
				{
					allLevelButtons[i].SetLocked(false);
					allLevelButtons[i].GetComponent<UIButton>().isEnabled = true;
				}
				else
				{
					allLevelButtons[i].SetLocked(true);
					allLevelButtons[i].GetComponent<UIButton>().isEnabled = false;
				}
			}	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
