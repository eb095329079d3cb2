/*
 * Displays one level button: its number label, a locked or unlocked look, and zero to three stars.
 * Because it also runs in edit mode, ticking update in the inspector renames the object and the
 * label from levelNumber once and then clears the flag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LevelButton : MonoBehaviour {
	
	public	int levelNumber;
	public	int stars			= 0;
	public	bool locked			= true;
	
	public	bool update			= false;
	
	public	UILabel levelNumberText;
	
	public	GameObject lockedObjects;
	public	GameObject unlockedObjects;
	public	GameObject	star1;
	public	GameObject	star2;
	public	GameObject	star3;

	// Use this for initialization
	void Start () {
	}
	
	public void PlayLevel()
	{
		Debug.Log(levelNumber+" World: " + GameManager.Instance().currentWorld);
	}
	
	void Update () {
		if(update)
		{
			update = false;
			levelNumberText.text = levelNumber.ToString();
			transform.name = levelNumber + " Level";
		}
	}
	
	public void SetLocked(bool pLocked)
	{
		locked = pLocked;
		// The two object groups are always set opposite to each other.
		lockedObjects.SetActive(pLocked);
		unlockedObjects.SetActive(!pLocked);
	}
	
	public void SetStars(int pStars)
	{
		stars = pStars;
		
		// A value outside 0 to 3 leaves the star objects as they were, while stars still stores
		// that value.
		switch (stars) {
			case 0: 
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);			
			break;
			
			case 1: 
			star1.SetActive(true);
			star2.SetActive(false);
			star3.SetActive(false);			
			break;
			
			case 2: 
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(false);			
			break;
			
			case 3: 
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);			
			break;
		default:
			break;
		}
	}
}
