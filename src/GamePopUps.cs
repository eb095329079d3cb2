/*
 * Handles the buttons on the in-game pop-ups: retry, back to the menu, shop, pause and resume, and
 * the rescue flow. Each action writes state into GameManager, then either swaps the PopUpManager
 * pop-up or fades to scene 0 or 1 through CameraFade. Pause and Resume are a pair: one freezes
 * timeScale and audio, the other restores both. Awake stores the instance that Instance returns.
 */
using UnityEngine;

public class GamePopUps : MonoBehaviour
{
	public static GamePopUps _instance = null;
	
	public static GamePopUps Instance()
	{
		return GamePopUps._instance;
	}
	
	public void Again()
	{
		CameraFade.LoadLevel(1, 0.5f, 0.5f, Color.white);
	}
	
	public void Back()
	{
		GameManager.Instance().SaveAll();
		
		// Restore normal time and sound first, because Back can be reached from the pause pop-up,
		// where timeScale is 0 and the audio listener is paused.
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		// The menuState chosen here stays in GameManager while scene 0 loads.
		GameManager.Instance().menuState = MenuState.MAINMENU;
		GameManager.Instance().gameState = GameManager.GameState.MENU;
		CameraFade.LoadLevel(0, 0.5f, 0.5f, Color.white);	
	}
	
	public void Shop()
	{
		GameManager.Instance().menuState = MenuState.SHOP;
		GameManager.Instance().gameState = GameManager.GameState.MENU;
		CameraFade.LoadLevel(0, 0.5f, 0.5f, Color.white);
	}

	public void Pause()
	{
		Time.timeScale = 0;
		GameManager.Instance().gameState = GameManager.GameState.PAUSE;
		PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.PAUSE);
		AudioListener.pause = true;
	}
	
	public void Resume()
	{
		PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.NONE);
		
		AudioListener.pause = false;
		Time.timeScale = 1;
		GameManager.Instance().gameState = GameManager.GameState.GAME;
	}

	/// <summary>
	/// Unity calls this with true when the app goes to the background. It pauses the game unless a
	/// rescue is under way or the player is already dead.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus && !GameManager.Instance().isRescue &&
			PlayerController.Instance().playerState != PlayerState.DEAD)
		{
			Pause();
		}
	}
	
	public void Rescue()
	{
		PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.NOTENOUGHCOINS);
	}
	
	public void RescueButton()
	{
		PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.NONE);
		GameManager.Instance().isRescue = false;
		PlayerController.Instance().RescueMe();
	}
	
	public void ShowVideo()
	{
		// Setting isRescue before the ad plays also stops OnApplicationPause from pausing the game
		// while the ad runs. RescueButton clears the flag again.
		GameManager.Instance().isRescue = true;
		GameManager.Instance().alreadyWatchedAds = true;
		VungleAd.Instance().PlayIncentivizedAd(SystemInfo.deviceUniqueIdentifier, true);
	}
	
	void Awake()
	{
		GamePopUps._instance = this;
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
