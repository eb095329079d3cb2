/*
 * Animates the plane in the menu scene. A target object loops along a spline path, and the plane
 * eases toward the target's x and y while keeping its starting z. The plane and the player object
 * tilt according to a velocity measured by a coroutine. Start also selects the plane model, loads
 * or shows interstitial and banner ads depending on GameManager flags, and checks login status.
 */
using UnityEngine;
using System.Collections;

public class MenuPlayer : MonoBehaviour 
{
	public GameObject[] propeller;
	public GameObject character;
	public Vector3 currVel;
	public Vector3 prevPos;
	public float distance = 4;
	
	public GameObject[] planes;
	
	public Vector3 targetPosition;
	public Vector3 startPosition;
	public GameObject target;
	public GameObject player;
	
	public SplinePath path;
	public float index = 0;
	
	public static MenuPlayer _instance = null;
	public static MenuPlayer Instance() { return _instance; }
	
	void Awake () {
		_instance = this;
	}
	
	private float timer = 1;
	
	public void setPlane(int pNumber)
	{	
		for (int i = 0; i < planes.Length; i++) {
			// Only the plane at pNumber is active, and a number outside the array hides every
			// plane.
			if(i == pNumber) planes[i].SetActive(true);
			else planes[i].SetActive(false);
		}
	}
	
	void Start()
	{
		StartCoroutine(CalcVelocity());
	
		targetPosition = transform.position;
		startPosition = transform.position;
		
		setPlane(GameManager.Instance().planeType);
	
		// An interstitial is loaded and shown at once only when returning from a game with ads on;
		// on any other entry it is only loaded, with the true argument.
		if(GameManager.Instance().returnedFromGame)
		{
			if( GameManager.Instance().useAds)
			{
				AdmobAd.Instance().LoadInterstitialAd();
				AdmobAd.Instance().ShowInterstitialAd();
			}			
		}
		else
		{
			AdmobAd.Instance().LoadInterstitialAd(true);
		} 
		
		if( GameManager.Instance().useAds)
		{
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
		}
		
		FacebookSNS.Instance().DetectSSOLoginStatus();
	}
	
	public void StartAudio()
	{
		if( GameManager.Instance().useSound )
		{
			SoundManager.Instance().PlayAudioLoop("Propeller");
			SoundManager.Instance().PlayAudioLoop("Wind");
		}
	}
	
	void Update () 
	{
		// index is the fraction of the path from 0 to 1; at deltaTime/10 per frame a lap takes 10
		// seconds, and subtracting 1 keeps the overshoot, so 1.004 becomes 0.004.
		iTween.PutOnPath(target,path.trackPoints,index); 
		index += Time.deltaTime/10;
		if(index>1){  index--; }
		
		for (int i = 0; i < propeller.Length; i++) {
			// 25 * 30 = 750 degrees per second about the negative local up axis.
			propeller[i].transform.Rotate (-Vector3.up * Time.deltaTime * 25 * 30);
		}
		
		Vector3 r					= transform.localEulerAngles;
		
		Vector3 cRot				= player.transform.localEulerAngles;
		
		// The targets scale velocity: pitch is 5 times the y velocity, yaw is 180 plus 5 times the
		// x velocity, and roll is minus 5 times the x velocity. LerpAngle takes the short way
		// across 0/360, and a factor of deltaTime*20 closes about a third of the gap per frame at
		// 60 fps.
		r.x				= Mathf.LerpAngle(r.x, (currVel.y*5), Time.deltaTime*20);
		r.y				= Mathf.LerpAngle(r.y, 180+(currVel.x*5), Time.deltaTime*20);
		r.z				= Mathf.LerpAngle(r.z, (-currVel.x*5), Time.deltaTime*20);
		
		// The player object tilts twice as far in pitch and yaw as the plane, and the same amount
		// in roll.
		cRot.x			= Mathf.LerpAngle(cRot.x, (currVel.y*10), Time.deltaTime*20);
		cRot.y			= Mathf.LerpAngle(cRot.y, (currVel.x*10), Time.deltaTime*20);
		cRot.z			= Mathf.LerpAngle(cRot.z, (-currVel.x*5), Time.deltaTime*20);
		
		transform.localEulerAngles					= r;
		player.transform.localEulerAngles						= cRot;
		
		Vector3 followPosition = new Vector3(target.transform.position.x,target.transform.position.y,startPosition.z);
		 // A factor of deltaTime*3 makes the plane trail the target, closing about 5% of the gap
		 // per frame at 60 fps.
		 transform.position = Vector3.Lerp(transform.position, followPosition,Time.deltaTime*3);
	}
	
	IEnumerator CalcVelocity() {
		// prevPos is sampled at the end of one frame and compared at the end of the next, so the
		// difference covers one frame's movement. It is previous minus current position, so
		// currVel points against the motion, and the tilt formulas above use it with that sign.
		while(Application.isPlaying) {
			// Position at frame start
			prevPos = transform.position;
			// Wait till it the end of the frame
			yield return new WaitForEndOfFrame();
			// Calculate velocity: Velocity = DeltaPosition / DeltaTime
			currVel = (prevPos - transform.position) / Time.deltaTime;
		}
	}
}
