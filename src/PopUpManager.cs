/*
 * Shows one popup at a time. SetPopUp records the type, activates the slot whose index equals the
 * enum value and deactivates every other non-null slot. NONE hides everything when slot 0 is
 * empty.
 */
using UnityEngine;

public class PopUpManager : MonoBehaviour {

	public enum PopUpTypes { NONE, QUIT, INFO, PAUSE, DEAD, NOTENOUGHCOINS }

	public static PopUpManager _instance;
	public static PopUpManager Instance(){ return _instance; }

	public PopUpTypes popUpState = PopUpTypes.NONE;
	public GameObject[] popUps;

	void Awake () {
		_instance = this;
	}

	public void SetPopUp(PopUpTypes pType){
		popUpState = pType;
		for (int i = 0; i < popUps.Length; i++) {
			if(popUps[i] != null){
				popUps[i].SetActive(i == (int)pType);
			}
		}
	}
}
