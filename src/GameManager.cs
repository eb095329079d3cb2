/*
 * Keeps the player's progress and settings in one manager that lives across scenes. Each counter,
 * flag or unlock has a Set method, which updates the field and writes it to prefs under a fixed
 * key, and a Get method, which reads it back with a default. Init loads all of them, and SaveAll
 * writes the counters and plane unlocks back. Star ratings per world are held in arrays whose
 * lengths are fixed per world; they are loaded and saved as whole arrays and summed for totals.
 * Awake sets the ObscuredPrefs key before any stored value is read, and Update turns the Escape
 * key into menu navigation or pause and quit, depending on gameState and menuState.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameManager : MonoBehaviour {
	public enum GameState { MENU, GAME, DEAD, FINSHED, PAUSE }
	public enum InputState { DRAG, ACCEL }
	public string encryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

	public bool useMusic = true;
	public bool useSound = true;

	/// <summary>
	/// Both Awake and Instance() assign this, so it points at the most recently woken or looked-up
	/// manager.
	/// </summary>
	public static GameManager _instance;

	public string RATELINK = "market://details?id=com.example.deepcanyon";
	public string STORE = "https://play.google.com/store/apps/details?id=com.example.deepcanyon";
	public string FACEBOOKLINK = "https://www.facebook.com/pages/Deep-Canyon/000000000000000";
	public string FACEBOOKLINKTILT = "https://www.facebook.com/pages/Game-Studio/000000000000000";
	public string GAMELINK = "http://www.gamestudio.example/games/deep-canyon/";
	public string PICTURELINK = "http://www.gamestudio.example/images/Icon_DeepCanyon_256x256.jpg";
	public string PICTURELINK2 = "http://www.gamestudio.example/images/FB_DeepCanyon_600x375.png";

	public int currentLevel = 1;
    public int currentWorld = 1;
	public bool DEBUGMODE = true;

	/// <summary>
	/// These counts fix the length of each world's star array in GetAllStars, so valid level
	/// indices run from 0 to count minus one.
	/// </summary>
	private static int world1LevelNum = 10;
	private static int world2LevelNum = 8;
	private static int world3LevelNum = 7;
	/// <summary>
	/// Each array has one entry per level of its world and stays null until GetAllStars or an
	/// assignment fills it; the star getters, setters and totals index into these.
	/// </summary>
	public int[] world1Stars;
	public int[] world2Stars;
	public int[] world3Stars;

	public float velocity = 0.5f;
	/// <summary>
	/// ObscuredInt converts implicitly to and from int, so the setters below can assign plain ints
	/// to these fields.
	/// </summary>
	public ObscuredInt currentScore = 0;
	public ObscuredInt currentLifes = 2;

	public ObscuredInt currentStar = 2;
	public ObscuredInt currentMagnets = 2;
	public ObscuredInt currentFuel = 2;
	public ObscuredInt currentDouble = 2;
	public ObscuredInt currentGameLevel = 0;

	public float menuBlendTime;

	public ObscuredFloat currentDistance = 0f;
	public ObscuredInt maxDistance = 0;
	public ObscuredFloat fuel = 1f;
	public ObscuredFloat levelVelocities;
	public ObscuredInt planeType = 0;
	public float[] planeMove = {70f,60f,50f};
	public float[] planeTimeMagnet = {15f,25f,40f};
	public float[] planeTimeDouble = {15f,25f, 40f};
	public float[] planeTimeStar = {5f,10f,15f};
	public ObscuredBool useAds = true;

	public ObscuredBool didLike = false;
	public bool likeReturn;
	public bool tapjoyReturn;
	public ObscuredBool plane2bought;
	public ObscuredBool plane3bought;
	public bool isRescue;
	public bool alreadyWatchedAds = false;
	public int prevMaxDistance;
	public SystemLanguage language;
	public GameState gameState;
	public MenuState menuState;
	public InputState inputState;
	public float sensitivity = 20f;	
	public Vector2 accelStart = Vector2.zero;
	
	public bool returnedFromGame = false;
	public bool isLoggedIn = false;
	public bool resetFB = true;

	/// <summary>
	/// Finds the manager by object name on every call. If none exists, it creates the object and
	/// adds the component, which runs Awake. Otherwise it returns that object's GameManager, which
	/// is null if the object has no such component.
	/// </summary>
	public static GameManager Instance(){
        GameObject gameManager = GameObject.Find("000_GameManager");
        if (gameManager == null) {
            gameManager = new GameObject ("000_GameManager");
            _instance = gameManager.AddComponent<GameManager> ();
		}
		else{
			_instance = gameManager.GetComponent<GameManager>();
		}

		return _instance;
	}
	
	/// <summary>
	/// Writes nine values through their setters. Stars, sound, music, language, ads and like are
	/// left out here because their own setters persist them when they change.
	/// </summary>
	public void SaveAll(){
		SetMaxDistance(maxDistance);
		SetDouble(currentDouble);
		SetMagnet(currentMagnets);
		SetFuel(currentFuel);
		SetScore(currentScore);
		SetStar(currentStar);
		SetPlane(planeType);
		SetPlane2(plane2bought);
		SetPlane3(plane3bought);
	}

	/// <summary>
	/// Storing false under "ads" makes later GetAds calls keep ads off, and the banner is hidden at
	/// once.
	/// </summary>
	public void RemoveAds(){
		SetAds(false);
		AdmobAd.Instance ().HideBannerAd();
	}
	public void SetPlane2(bool pScore){
		plane2bought = pScore;
		ObscuredPrefs.SetBool("plane2bought", plane2bought);
	}
	public void GetPlane2(){
		plane2bought = ObscuredPrefs.GetBool("plane2bought", false);
	}
	public void SetPlane3(bool pScore){
		plane3bought = pScore;
		ObscuredPrefs.SetBool("plane3bought", plane3bought);
	}
	public void GetPlane3(){
		plane3bought = ObscuredPrefs.GetBool("plane3bought", false);
	}
	public void SetAds(bool pScore){
		useAds = pScore;
		ObscuredPrefs.SetBool("ads", pScore);
	}
	public void GetAds(){
		useAds = ObscuredPrefs.GetBool("ads", true);
	}
	public void SetLike(bool pScore){
		didLike = pScore;
		ObscuredPrefs.SetBool ("didLike", pScore);
	}
	public void GetLike(){
		didLike = ObscuredPrefs.GetBool ("didLike", false);
	}
	public void SetLanguage(SystemLanguage pLanguage){
		language = pLanguage;
		PlayerPrefs.SetInt ("lang", (int)pLanguage);
	}

	public void GetLanguage(){
		// The language is stored as the enum's int value, and English is used when nothing is
		// stored.
		language = (SystemLanguage)PlayerPrefs.GetInt ("lang", (int)SystemLanguage.English);
	}

	public void SetPlane(int pScore){
		planeType = pScore;
		ObscuredPrefs.SetInt ("planeType", pScore);
	}

	public void GetPlane(){
		planeType = ObscuredPrefs.GetInt ("planeType", 0);
	}

	public void SetStar(int pScore){
		currentStar = pScore;
		ObscuredPrefs.SetInt("star", pScore);
	}
	
	/// <summary>
	/// When no key is stored, star, fuel, double and magnet read back as 1, while the field
	/// initialisers start them at 2; score, maxDistance and planeType fall back to 0.
	/// </summary>
	public void GetStar(){
		currentStar = ObscuredPrefs.GetInt("star", 1);
	}
	
	public void SetFuel(int pScore){
		currentFuel = pScore;
		ObscuredPrefs.SetInt("fuel", pScore);
	}
	
	public void GetFuel(){
		currentFuel = ObscuredPrefs.GetInt("fuel", 1);
	}
	
	public void SetMaxDistance(int pScore){
		maxDistance = pScore;
		ObscuredPrefs.SetInt("maxDistance", pScore);
	}
	
	public void GetMaxDistance(){
		maxDistance = ObscuredPrefs.GetInt("maxDistance", 0);
	}
	
	public void SetScore(int pScore){
		currentScore = pScore;
		ObscuredPrefs.SetInt("score", pScore);
	}

	public void GetScore(){
		currentScore = ObscuredPrefs.GetInt("score", 0);
	}

	public void SetDouble(int pScore){
		currentDouble = pScore;
		ObscuredPrefs.SetInt("double", currentDouble);
	}

	public void GetDouble(){
		currentDouble = ObscuredPrefs.GetInt("double", 1);
	}

	public void SetMagnet(int pScore){
		currentMagnets = pScore;
		ObscuredPrefs.SetInt("magnet", currentMagnets);
	}

	public void GetMagnet(){
		currentMagnets = ObscuredPrefs.GetInt("magnet", 1);
	}

	public void GetAllStars(){
		// On a first run, with nothing stored, each array comes back filled with zeros at lengths
		// 10, 8 and 7.
		world1Stars = PlayerPrefsX.GetIntArray("World1Stars",0, world1LevelNum);
		world2Stars = PlayerPrefsX.GetIntArray("World2Stars",0, world2LevelNum);
		world3Stars = PlayerPrefsX.GetIntArray("World3Stars",0, world3LevelNum);
	}

	/// <summary>
	/// SetStars changes only memory, so call this afterwards for the ratings to persist.
	/// </summary>
	public void SetAllStars(){
		PlayerPrefsX.SetIntArray("World1Stars", world1Stars);
		PlayerPrefsX.SetIntArray("World2Stars", world2Stars);
		PlayerPrefsX.SetIntArray("World3Stars", world3Stars);
	}

	/// <summary>
	/// Worlds are numbered from 0 here: 0 gives 10, 1 gives 8, 2 gives 7, and any other value gives
	/// 0.
	/// </summary>
	public int GetWorldLength(int pWorld){
		int numLevel = 0;
		switch(pWorld){
		case 0:
			numLevel = world1LevelNum;
			break;
		case 1:
			numLevel = world2LevelNum;
			break;
		case 2:
			numLevel = world3LevelNum;
			break;
		default:
			break;
		}
		return numLevel;
	}

	/// <summary>
	/// Sums one world's array. For example, world1Stars starting {2,1,0,…,3} yields 6. An unknown
	/// world yields 0.
	/// </summary>
	public int GetCumulatedStars(int pWorld){
		int numStars = 0;
		switch(pWorld){
		case 0:
			for(int i=0; i < world1Stars.Length; i++){
				numStars += world1Stars[i];
			}
			break;
		case 1:
			for(int i=0; i<  world2Stars.Length; i++){
				numStars += world2Stars[i];
			}
			break;
		case 2:
			for(int i=0; i<  world3Stars.Length; i++){
				numStars += world3Stars[i];
			}
			break;
		default:
			break;
		}
		return numStars;
	}

	public int GetAllCumulatedStars(){
		int numStars = 0;
		numStars += GetCumulatedStars(0);
		numStars += GetCumulatedStars(1);
		numStars += GetCumulatedStars(2);
		return numStars;
	}

	/// <summary>
	/// An unknown world returns 0, while a level index outside the array throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int GetStars(int pWorld, int pLevel){
		switch(pWorld){
		case 0:
			return world1Stars[pLevel];
		case 1:
			return world2Stars[pLevel];
		case 2:
			return world3Stars[pLevel];
		}
		return 0;
	}

	/// <summary>
	/// An unknown world is ignored without any write.
	/// </summary>
	public void SetStars(int pWorld, int pLevel, int pStars){
		switch(pWorld){
		case 0:
			world1Stars[pLevel] = pStars;
			break;
		case 1:
			world2Stars[pLevel] = pStars;
			break;
		case 2:
			world3Stars[pLevel] = pStars;
			break;
		default:
			break;
		}
	}

	public void GetSound(){
		// The flag is stored as the text from bool.ToString ("True"/"False"). bool.Parse ignores
		// case, so both that text and the "true" default parse.
		useSound = bool.Parse(PlayerPrefs.GetString("Sound", "true"));
	}
	
	public void SetSound(bool pSound){
		useSound = pSound;
		PlayerPrefs.SetString("Sound", pSound.ToString());
	}
	
	public void GetMusic(){
		useMusic = bool.Parse(PlayerPrefs.GetString("Music", "true"));
	}
	
	public void SetMusic(bool pSound){
		useMusic = pSound;
		PlayerPrefs.SetString("Music", pSound.ToString());
	}

	/// <summary>
	/// Must run after Awake has set the crypto key, so the ObscuredPrefs reads decode with the same
	/// key the setters wrote with.
	/// </summary>
	public void Init(){
		GetMusic();
		GetSound();
		GetAllStars();
		GetScore();
		GetDouble();
		GetMagnet();
		GetFuel();
		GetMaxDistance();
		GetPlane();
		GetAds();
		GetStar();
		GetPlane2 ();
		GetPlane3 ();
		GetLanguage ();
		GetLike();
		resetFB = true; 
		if(DEBUGMODE){
		}
	}

	/// <summary>
	/// Writes sample ratings to the first and last slots, so the arrays must already be loaded.
	/// </summary>
	private void TestStars(){
		world1Stars[0] = 2;
		world1Stars[1] = 1;
		world1Stars[world1LevelNum-1] = 3;
		world2Stars[world2LevelNum-1] = 3;
	}

	void Awake ()
	{
		// Keeps the manager alive across scene loads, so the back-button handling and loaded
		// progress survive CameraFade.LoadLevel.
		DontDestroyOnLoad(this);
		_instance = this;
		// Every later ObscuredPrefs read and write goes through this key.
		ObscuredPrefs.SetNewCryptoKey(encryptionKey);
	    // Reset on every Awake, so this value is not carried over from prefs.
	    levelVelocities = 0.75f;
		// These handlers keep isLoggedIn in step with the Facebook login and logout events.
		FacebookSNSAgent.OnLoginSucceeded += () => isLoggedIn = true;
		FacebookSNSAgent.OnLogoutSucceeded += () => isLoggedIn = false;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // On Android, Unity reports the back button as Escape, so this also handles hardware back.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(Instance ().useSound){
				SoundManager.Instance().PlayAudio("Click");
			}
            // DEAD and FINSHED have no case, so back does nothing in those states.
            switch (gameState)
            {
                case GameManager.GameState.MENU:
                    switch (menuState)
                    {
                        case MenuState.MAINMENU:
                            // On the main menu, back toggles the popup: it opens the quit prompt
                            // when none is showing, and otherwise closes whatever popup is open.
                            if (PopUpManager.Instance().popUpState == PopUpManager.PopUpTypes.NONE)
                            {
                                PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.QUIT);
                            }
                            else
                            {
                                PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.NONE);
                            }
                            break;
                        // The world, highscore and shop menus step back to the main menu, and the
                        // level menu steps back to the world menu.
                        case MenuState.WORLDMENU:
                            MainMenu.Instance().SetMainMenu();
                            break;
                        case MenuState.HIGHSCORE:
                            MainMenu.Instance().SetMainMenu();
							break;
                        case MenuState.SHOP:
                            MainMenu.Instance().SetMainMenu();
                            break;
                        case MenuState.LEVELMENU:
                            MainMenu.Instance().SetWorldMenu();
                            break;
                    }
                    break;
                case GameManager.GameState.GAME:
                case GameManager.GameState.PAUSE:
                    // A second back press while paused leaves the game for scene 0; the state is
                    // set to MENU and the pause undone first, so the fade runs and sound plays again.
                    if (PopUpManager.Instance().popUpState == PopUpManager.PopUpTypes.PAUSE)
                    {
                        GameManager.Instance().gameState = GameManager.GameState.MENU;
                        Time.timeScale = 1;
                        AudioListener.pause = false;
                        CameraFade.LoadLevel(0, 0.5f, 0.5f, Color.white);
                    }
                    else
                    {   
                        // The first back press during play opens the pause popup, so a second
                        // press hits the branch above.
                        GamePopUps.Instance().Pause();
                    }
                    break;
            }
        }
	}
}
