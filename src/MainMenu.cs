/*
 * Runs the menu scene. On wake it caps the frame rate, initialises GameManager, hides every
 * submenu, and opens either the main menu or the shop according to the stored menu state. Most
 * button handlers record a new menu state in GameManager and call SetMenu, which fades in the
 * submenu whose myState matches and fades out the others. The remaining handlers pass calls
 * through to the social, purchase, pop-up and scene-loading services. Update feeds a looping time
 * value into the water material.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public static MainMenu _instance;
	public static MainMenu Instance(){ return _instance; }
	
	public SubMenu[] allSubMenus;
	
	public Material water;
	private float time;
	
	void Awake()
	{
		Application.targetFrameRate = 60;
		_instance = this;
		
		// GameManager is initialised before its menu state is read below.
		GameManager.Instance().Init();


		
		// All submenus start inactive, so SetMenu's activeSelf check treats the chosen one as
		// newly shown and fades it in.
		for (int i = 0; i < allSubMenus.Length; i++) {
			allSubMenus[i].gameObject.SetActive(false);
		}
		
		//Menu specific stuff
		
		//Main Menu
		if(GameManager.Instance().menuState == MenuState.MAINMENU)
		{
			SetMainMenu();
		}
		else
		{
			// Any state other than MAINMENU reopens the shop.
			SetShopMenu();
		}
	}
	
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	public void QuitGame()
	{
		Application.Quit();
	}

	// Update is called once per frame
	void Update () 
	{
		time += Time.deltaTime * 3;
		// time advances 3 units per second and wraps at 2π (about 6.283), so 6.3 becomes about
		// 0.017.
		time = time%(Mathf.PI*2);
		
		water.SetFloat("_MyTime",time);
	}
	
	
	public void RestoreTransactions()
	{
		SmartIAP.Instance().RestoreCompletedTransactions();
	}
	
	public void PostOnFacebook()
	{
		if( GameManager.Instance().isLoggedIn)
		{
			// When logged in, this posts the maxDistance record; otherwise the same button starts
			// a login instead.
			FacebookSNS.Instance().PostStoryWithFeedDialog(
            null, 
            "New Record: "+GameManager.Instance().maxDistance+" meters!", 
            "'Deep Canyon' for Android and iOS", 
            "Fly your plane though narrow canyons in highspeed.", 
            GameManager.Instance().GAMELINK,
            GameManager.Instance().PICTURELINK2,
            null);
		}
		else		
		{
			FacebookSNS.Instance().Login();
		}
	}
	public void InviteFriends()
	{
					FacebookSNS.Instance().PostStoryWithFeedDialog(
            null, 
            "Deep Canyon", 
            "For Android and iOS", 
            "Fly your plane though narrow canyons in highspeed.", 
            GameManager.Instance().GAMELINK,
            GameManager.Instance().PICTURELINK2,
            null);	
	}

	public void PlayGame()
	{
		GameManager.Instance().gameState = GameManager.GameState.GAME;
		// Loads build index 1 with half-second fades out and in through a white overlay;
		// CameraFade ignores the call if a fade is already running.
		CameraFade.LoadLevel(1, 0.5f, 0.5f, Color.white);
	}
		
	public void FacebookLeaderboard()
	{
	}
	
	public void FacebookLeaderboard2()
	{
		FacebookSNS.Instance().ShowLeaderboard(20, "Deep Canyon");
	}
	
	public void FacebookPostScore()
	{
		FacebookSNS.Instance().PostScore(100);
	}
	
	public void FacebookLogin()
	{
		FacebookSNS.Instance().Login();
	}
	
	public void FacebookLogout()
	{
		FacebookSNS.Instance().Logout();
	}
	
	
		
	public void ShowInfoPopUp()
	{
		PopUpManager.Instance().SetPopUp( PopUpManager.PopUpTypes.INFO );		
	}

	public void ShowQuitPopUp()
	{
		PopUpManager.Instance().SetPopUp( PopUpManager.PopUpTypes.QUIT );		
	}

	
	public void SetHighscore()
	{
		// Scores are requested before the menu switches, and the list fills in when
		// HighscoreManager receives the data event.
		FacebookSNS.Instance().GetScores();
		GameManager.Instance().menuState = MenuState.HIGHSCORE;
		// SetMenu values are matched against each submenu's myState: 0 main, 1 world, 2 level, 3
		// highscore, 4 shop.
		SetMenu(3);
	}
	
	public void RefreshScores()
	{
		// Init clears the current rows and shows the loading object before the new request is
		// made.
		HighscoreManager.Instance().Init();
		FacebookSNS.Instance().GetScores();
	}
	
	//Basic Menus
	
	public void SetMainMenu()
	{
		GameManager.Instance().menuState = MenuState.MAINMENU;
		SetMenu(0);
	}
	
	public void SetWorldMenu()
	{
		GameManager.Instance().menuState = MenuState.WORLDMENU;
		SetMenu(1);
	}
	
	public void SetLevelMenu()
	{
		GameManager.Instance().menuState = MenuState.LEVELMENU;
		SetMenu(2);
	}
	
	public void SetShopMenu()
	{
		GameManager.Instance().menuState = MenuState.SHOP;
		SetMenu(4);
	}
	
	public void OpenFacebook()
	{
		Application.OpenURL(GameManager.Instance().FACEBOOKLINKTILT);
	}
	
	public void OpenWebsite()
	{
		Application.OpenURL("http://www.studio.example");
	}
	
	public void SetMenu(int pState)
	{
		for (int i = 0; i < allSubMenus.Length; i++) {
			// A matching submenu is activated and faded in only if it is inactive, so asking for
			// the menu already shown does nothing to it; every submenu with that myState is shown.
			if(pState == allSubMenus[i].myState)
			{
				if(!allSubMenus[i].gameObject.activeSelf)
				{
					allSubMenus[i].gameObject.SetActive(true);
					allSubMenus[i].FadeIn();
				}
			}
			else
			{
				// Only non-matching submenus that are active are told to fade out; inactive ones
				// are left alone.
				if(allSubMenus[i].gameObject.activeSelf) allSubMenus[i].FadeOut();
			}
		}
	}
}
