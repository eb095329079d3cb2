/*
 * Fills the death screen each time it is enabled. It shows the current and best distance and a
 * new-record banner, says whether the run crashed or ran out of fuel, and may offer a rescue
 * button.
 */
using UnityEngine;

public class DeadPopUp : MonoBehaviour {

	public static DeadPopUp _instance;

	public UILabel currentRecord;
	public UILabel bestRecord;
	public UILabel coins;
	public UILabel newRecord;
	public UILabel crashed;
	public UILabel nofuel;
	public Animator anim;
	public GameObject rescue;

	public static DeadPopUp Instance(){
		return _instance;
	}
	void OnEnable(){
		rescue.SetActive(false);
		currentRecord.text = Mathf.FloorToInt(GameManager.Instance().currentDistance).ToString()+"m";
		bestRecord.text = GameManager.Instance().prevMaxDistance.ToString()+"m";
		// Distances are compared in whole metres. A new record is stored in maxDistance and saved
		// at once, while prevMaxDistance keeps the old best for display.
		if(GameManager.Instance().prevMaxDistance < Mathf.FloorToInt(GameManager.Instance().currentDistance)){
			anim.SetBool("scale",true);
			newRecord.gameObject.SetActive(true);
			GameManager.Instance().maxDistance = Mathf.FloorToInt(GameManager.Instance().currentDistance);
			GameManager.Instance().SaveAll();
		}else{
			newRecord.gameObject.SetActive(false);
		}

		if(GameManager.Instance().fuel <=0){
			crashed.gameObject.SetActive(false);
			nofuel.gameObject.SetActive(true);
		}else{
			crashed.gameObject.SetActive(true);
			nofuel.gameObject.SetActive(false);
		}

		// Rescue is offered only when a video ad is ready and none has been watched already.
		if(VungleAd.Instance().IsVideoAvailable() && !GameManager.Instance().alreadyWatchedAds ){
			rescue.SetActive(true);
		}else{
			rescue.SetActive(false);
		}
	}
	void Awake(){
		_instance = this;
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
