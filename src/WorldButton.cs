/*
 * One entry in the world menu. It shows its number and stars, switches between locked and unlocked
 * visuals, and opens the level menu when unlocked.
 */
using UnityEngine;
[ExecuteInEditMode]
public class WorldButton : MonoBehaviour {

	public int worldNumber;
	public int stars;
	public bool locked;
	public bool update= false;
	public UILabel worldNumberText;
	public UILabel starNumberText;
	public GameObject lockedObjects;
	public GameObject unlockedObjects;
		
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// An inspector toggle that also runs in the editor, refreshing the label and renaming the
		// object.
		if(update){
			update = false;
			worldNumberText.text = worldNumber.ToString();
			transform.name = worldNumber+" World";
		}
	}

	public void SetLocked(bool pLocked){
		locked = pLocked;
		lockedObjects.SetActive(pLocked);
		unlockedObjects.SetActive(!pLocked);
	}

	public void PlayWorld(){
		if(!locked){
			// worldNumber is 1-based, while currentWorld stores it 0-based.
			GameManager.Instance().currentWorld = worldNumber-1;
			MainMenu.Instance().SetLevelMenu();
		}
	}
	
	public void SetStars(int pStars){
		stars = pStars;
		starNumberText.text = pStars.ToString();
	}
}
