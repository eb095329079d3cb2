/*
 * Tests of the menus, starting from the main menu that GameTest launches. They press menu, shop,
 * settings and social buttons by command, step frames, and check panels, labels, GameManager
 * fields and the plugin calls printed to the captured console. Many tests set values, call Start
 * again and assert what was reloaded from the test's own prefs file. The two cross-promotion tests
 * rely on GameTest's local web server.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LaunchLoadsSavedProgress()
	{
		GM.SetScore(1234);
		GM.SetMaxDistance(250);
		GM.SetMusic(false);
		GM.SetPlane(1);
		GM.SetLanguage(SystemLanguage.French);
		GM.world1Stars[0] = 3;
		GM.SetAllStars();
		Start();
		// The positions are taken before the 10 frames, so the later asserts show that the plane's
		// target has moved and that the menu track has moved forward in z.
		Vector3 target = GameObject.Find("MenuPlayerTarget").transform.position;
		Vector3 track = GameObject.Find("MenuSegment1").transform.position;
		Frames(10);

		Assert.True(Active("MainPanel"));
		Assert.False(Active("ShopPanel"));
		Assert.Equal("1234", Text("Coins"));
		Assert.Equal("250m", Text("Best"));
		Assert.False(GM.useMusic);
		Assert.True(GM.useSound);
		Assert.Equal(3, GM.GetCumulatedStars(0));
		Assert.True(Active("MenuPlane2"));
		Assert.False(Active("MenuPlane1"));
		Assert.Equal("French", Localization.language);
		Assert.NotEqual(target, GameObject.Find("MenuPlayerTarget").transform.position);
		Assert.True(GameObject.Find("MenuSegment1").transform.position.z > track.z);
		Assert.Contains("AdmobAd: LoadBannerAd", Printed());
	}

	[Fact]
	public void RemovedAdsAreNotLoaded()
	{
		GM.RemoveAds();
		// The captured output is cleared so the banner line printed by the constructor's launch is
		// not counted.
		output.GetStringBuilder().Clear();
		Start();
		Assert.DoesNotContain("LoadBannerAd", Printed());
	}

	[Fact]
	public void BackKeyLeadsBackFromEveryMenu()
	{
		Do("press Menu SetWorldMenu");
		Assert.True(Active("WorldsPanel"));
		Assert.False(Active("MainPanel"));
		Do("press World1 PlayWorld");
		Assert.True(Active("LevelsPanel"));
		Do("key Escape");
		Assert.True(Active("WorldsPanel"));
		Do("key Escape");
		Assert.True(Active("MainPanel"));
		foreach (string menu in new[] { "Highscore", "Shop" })
		{
			// The button names differ: SetHighscore, but SetShopMenu.
			Do("press Menu Set" + menu + (menu == "Shop" ? "Menu" : ""));
			Assert.True(Active(menu + "Panel"));
			Do("key Escape");
			Assert.True(Active("MainPanel"));
		}
		// Escape on the main panel opens the quit pop-up, and a second Escape closes it and leaves
		// the pop-up state at NONE.
		Do("key Escape");
		Assert.True(Active("QuitPopUp"));
		Do("key Escape");
		Assert.False(Active("QuitPopUp"));
		Assert.Equal(PopUpManager.PopUpTypes.NONE, PopUpManager.Instance().popUpState);
	}

	[Fact]
	public void WorldsShowStarSumsAndOpenAfterTheLastLevelBefore()
	{
		// World 1 sums 2 + 1 = 3. By the test's name, index 9 counts as world 1's last level,
		// which opens world 2. World 3 stays locked while world 2's last level has no stars.
		GM.world1Stars[0] = 2;
		GM.world1Stars[9] = 1;
		GM.world2Stars[6] = 3;
		Do("press Menu SetWorldMenu");
		Assert.Equal("3", Text("World1Stars"));
		Assert.Equal("3", Text("World2Stars"));
		Assert.Equal("0", Text("World3Stars"));
		Assert.True(Active("World2Open"));
		Assert.False(Active("World3Open"));
		Assert.True(Active("World3Locked"));
		Do("press World3 PlayWorld");
		Assert.True(Active("WorldsPanel"));
		Do("press World2 PlayWorld");
		// currentWorld is zero-based, so world 2 gives 1.
		Assert.Equal(1, GM.currentWorld);
		Assert.True(Active("LevelWorld2"));
		Assert.False(Active("LevelWorld1"));
		// Stars on world 2's last level, at index GetWorldLength(1) - 1, enable the World3 button
		// once the menu is shown again.
		GM.world2Stars[GM.GetWorldLength(1) - 1] = 1;
		Do("key Escape");
		Assert.True(GameObject.Find("World3").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void LevelsShowStarsAndOpenOneAfterAnother()
	{
		GM.world1Stars[0] = 2;
		Do("press Menu SetWorldMenu", "press World1 PlayWorld");
		// Two stars show the Star2 mark but not Star3. Level 2 opens after level 1, while level 3
		// stays locked and its button disabled.
		Assert.True(Active("W1Level1Star2"));
		Assert.False(Active("W1Level1Star3"));
		Assert.False(Active("W1Level2Star1"));
		Assert.True(Active("W1Level2Open"));
		Assert.True(Active("W1Level3Locked"));
		Assert.False(GameObject.Find("W1Level3").GetComponent<UIButton>().isEnabled);
		Do("press W1Level2 PlayLevel");
		// The printed line shows the chosen level and the zero-based world.
		Assert.Contains("2 World: 0", Printed());
		// One star on level 2 unlocks level 3 when the world is reopened.
		GM.world1Stars[1] = 1;
		Do("key Escape", "press World1 PlayWorld");
		Assert.True(GameObject.Find("W1Level3").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void PlayFadesIntoTheGame()
	{
		Do("press Menu PlayGame");
		Assert.True(CameraFade.Fading);
		// The menu must still show after 20 frames, the game must have replaced it by 40, and the
		// fade must be over by 80.
		Frames(20);
		Assert.True(Active("MainPanel"));
		Frames(20);
		Assert.False(Active("Menu"));
		Assert.True(Active("Player"));
		Assert.Equal(GameManager.GameState.GAME, GM.gameState);
		Frames(40);
		Assert.False(CameraFade.Fading);
	}

	// Reads the fade in its Awake, before the fade's own Awake has run.
	class ReadsFadeOnAwake : MonoBehaviour
	{
		void Awake()
		{
			Assert.NotNull(CameraFade.Instance);
		}
	}

	[Fact]
	public void AFadeFoundBeforeItsAwakeStays()
	{
		// A frame is run so the destruction has happened before the new fade is built.
		UnityEngine.Object.Destroy(CameraFade.Instance.gameObject);
		Frames(1);
		GameObject fade = new GameObject("Fade");
		// Adding components to an inactive object holds back their Awake until SetActive(true).
		fade.SetActive(false);
		fade.AddComponent<ReadsFadeOnAwake>();
		fade.AddComponent<CameraFade>();
		fade.SetActive(true);
		Frames(1);
		// The fade found early must survive, and playing must still work through it.
		Assert.True(Active("Fade"));
		Do("press Menu PlayGame");
		Frames(70);
		Assert.True(Active("Player"));
	}

	[Theory]
	[InlineData("BuyHeart", 2000)]
	[InlineData("BuyFuel", 1000)]
	[InlineData("BuyStar", 500)]
	[InlineData("BuyDouble", 50)]
	[InlineData("BuyMagnet", 50)]
	public void ExtrasCostCoinsAndNeedEnough(string buy, int cost)
	{
		// The five stock counts are taken before and after, and their changes must add up to
		// exactly one. With the score equal to the cost, it ends at 0 with no pop-up.
		int[] before = { GM.currentLifes, GM.currentFuel, GM.currentStar, GM.currentDouble, GM.currentMagnets };
		GM.currentScore = cost;
		Do("press Menu SetShopMenu", "press Shop SetExtras", "press Shop " + buy);
		int[] after = { GM.currentLifes, GM.currentFuel, GM.currentStar, GM.currentDouble, GM.currentMagnets };
		Assert.Equal(1, after[0] - before[0] + after[1] - before[1] + after[2] - before[2] + after[3] - before[3] + after[4] - before[4]);
		Assert.Equal(0, (int)GM.currentScore);
		Assert.Equal(PopUpManager.PopUpTypes.NONE, PopUpManager.Instance().popUpState);
		// One coin short, the score stays unchanged and the not-enough-coins pop-up opens.
		GM.currentScore = cost - 1;
		Do("press Shop " + buy);
		Assert.Equal(cost - 1, (int)GM.currentScore);
		Assert.True(Active("NotEnoughCoinsPopUp"));
		// The relaunch reloads the 0 saved by the purchase, not the cost - 1 assigned afterwards.
		Start();
		Assert.Equal(0, (int)GM.currentScore);
	}

	[Fact]
	public void PlanesAreBoughtOnceAndThenSelectedForFree()
	{
		// Buying the second plane takes the score from 14999 to 9999. The third plane cannot be
		// bought with what is left.
		GM.currentScore = 14999;
		Do("press Menu SetShopMenu", "press Shop SetPlanes");
		Frames(1);
		Assert.True(Active("Buy2"));
		Assert.True(Active("Selected1"));
		Do("press Shop SetSecondPlane");
		Assert.Equal(1, (int)GM.planeType);
		Assert.Equal(9999, (int)GM.currentScore);
		Assert.True(Active("MenuPlane2"));
		Frames(1);
		// Selecting the first plane and then the second again costs nothing.
		Do("press Shop SetFirstPlane");
		Frames(1);
		Assert.True(Active("Select2"));
		Assert.False(Active("Buy2"));
		Assert.True(Active("MenuPlane1"));
		Do("press Shop SetSecondPlane");
		Assert.Equal(9999, (int)GM.currentScore);
		Do("press Shop SetThirdPlane");
		Assert.True(Active("NotEnoughCoinsPopUp"));
		Assert.Equal(1, (int)GM.planeType);
		Frames(1);
		Assert.True(Active("Selected2"));
		Assert.False(Active("Selected1"));
		Start();
		Assert.True(GM.plane2bought);
		Assert.False(GM.plane3bought);
		Assert.Equal(1, (int)GM.planeType);
	}

	[Fact]
	public void LivesRiseToThePlanesMinimum()
	{
		// On the shop menu, plane type 2 raises the lives to 4. After one more frame, plane type 1
		// raises them to 3.
		GM.currentLifes = 1;
		GM.planeType = 2;
		Do("press Menu SetShopMenu");
		Frames(2);
		Assert.Equal(4, (int)GM.currentLifes);
		Assert.Equal("4", Text("Lifes"));
		GM.currentLifes = 1;
		GM.planeType = 1;
		Frames(1);
		Assert.Equal(3, (int)GM.currentLifes);
	}

	[Fact]
	public void StoreSellsNothingAndTheLikePaysOnceOnReturn()
	{
		// The coin packs and the restore only print their plugin calls, and the score stays 0.
		Do("press Menu SetShopMenu", "press Shop SetCoins", "press Shop BuyCoinTwo", "press Shop BuyCoinFour", "press Shop BuyCoinFive", "press Menu RestoreTransactions");
		Assert.Contains("SmartIAP: Purchase 5000_coins", Printed());
		Assert.Contains("TapjoyPlugin: ShowOffers", Printed());
		Assert.Contains("VungleAd: PlayIncentivizedAd", Printed());
		Assert.Equal(0, (int)GM.currentScore);
		Do("press Shop BuyCoinSix");
		Assert.Contains(GM.FACEBOOKLINK, Printed());
		// Two pause and resume cycles must pay the 500-coin like reward only once, disable the
		// like button and save didLike.
		Do("pause", "resume", "pause", "resume");
		Assert.Equal(500, (int)GM.currentScore);
		Frames(1);
		Assert.False(GameObject.Find("LikeButton").GetComponent<UIButton>().isEnabled);
		Start();
		Assert.Equal(500, (int)GM.currentScore);
		Assert.True(GM.didLike);
	}

	[Fact]
	public void SettingsSlideInAndAreKept()
	{
		Do("press Settings ToggleSettings");
		Assert.True(Active("MusicButton"));
		Assert.True(GameObject.Find("LanguageButton").GetComponent<Animation>().isPlaying);
		Frames(40);
		// The test expects SoundChange true to switch the sound off, stopping the propeller and
		// wind sounds, and false to leave them playing.
		Do("press Settings SoundChange false");
		Assert.True(GameObject.Find("Propeller").GetComponent<AudioSource>().isPlaying);
		Do("press Settings SoundChange true", "press Settings MusicChange true");
		Assert.False(GameObject.Find("Propeller").GetComponent<AudioSource>().isPlaying);
		Assert.False(GameObject.Find("Wind").GetComponent<AudioSource>().isPlaying);
		Do("press Settings ToggleSettings");
		Frames(40);
		Assert.False(Active("MusicButton"));
		Start();
		Assert.False(GM.useSound);
		Assert.False(GM.useMusic);
	}

	[Fact]
	public void TappingAButtonClicksOnlyWithSoundOn()
	{
		AudioSource click = GameObject.Find("Click").GetComponent<AudioSource>();
		// The click plays only while sound is on. The 70 frames let the first click end.
		Do("press RecordButton OnClick");
		Assert.True(click.isPlaying);
		Frames(70);
		Do("press Settings SoundChange true", "press RecordButton OnClick");
		Assert.False(click.isPlaying);
	}

	[Fact]
	public void LanguageCyclesThroughTheKnownLanguagesAndIsKept()
	{
		// Toggling follows this list in order, sets the matching system language and switches
		// translations. Portuguese wraps around to English.
		Assert.Equal(new[] { "English", "Deutsch", "French", "Italian", "Spanish", "Portuguese" }, Localization.knownLanguages);
		Localization.language = "English";
		Do("press Settings ToggleLanguage");
		Assert.Equal("Deutsch", Localization.language);
		Assert.Equal(SystemLanguage.German, GM.language);
		Assert.Equal("Absturz!", Localization.Get("Crash"));
		Localization.language = "Portuguese";
		Do("press Settings ToggleLanguage");
		Assert.Equal("English", Localization.language);
		// One more toggle sets Deutsch, which the relaunch must keep.
		Do("press Settings ToggleLanguage");
		Start();
		Assert.Equal("Deutsch", Localization.language);
	}

	[Theory]
	[InlineData("de_DE.UTF-8", "Deutsch")]
	[InlineData("pt_BR.UTF-8", "Portuguese")]
	[InlineData("ja_JP.UTF-8", "English")]
	public void WithNoSavedLanguageTheSystemLanguageIsTaken(string lang, string language)
	{
		string saved = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", lang);
		try
		{
			// Emptying the prefs file removes any saved language, so LANG decides. A locale
			// outside the list falls back to English, and the choice is saved under "lang".
			System.IO.File.WriteAllText(prefs, "");
			Start();
			Assert.Equal(language, Localization.language);
			Assert.True(PlayerPrefs.HasKey("lang"));
		}
		finally
		{
			// LANG is process-wide, so it is put back even when an assert fails.
			Environment.SetEnvironmentVariable("LANG", saved);
		}
	}

	[Fact]
	public void ShareAndRateOpenTheirTargets()
	{
		Do("press Share ToggleShare");
		Assert.True(Active("TwitterButton"));
		Do("press Share PressFacebook", "press Share PressTwitter", "press Share PressMail", "press Share Rate", "press Menu OpenFacebook", "press Menu OpenWebsite");
		string printed = Printed();
		Assert.Contains("ShareLinkFacebook", printed);
		Assert.Contains("ShareLinkTwitter", printed);
		Assert.Contains("ShareMail", printed);
		Assert.Contains(GM.RATELINK, printed);
		Assert.Contains(GM.FACEBOOKLINKTILT, printed);
		Assert.Contains("http://www.studio.example", printed);
	}

	[Fact]
	public void FacebookLogsInPostsAndShowsTheLeaderboard()
	{
		Do("press Menu PostOnFacebook");
		Frames(2);
		Assert.True(GM.isLoggedIn);
		Assert.True(Active("FacebookPost"));
		Assert.False(Active("FacebookLogin"));
		GM.maxDistance = 321;
		Do("press Menu PostOnFacebook", "press Menu InviteFriends", "press Menu FacebookPostScore", "press Menu SetHighscore");
		// The story text is built from the maxDistance set just before.
		Assert.Contains("PostStoryWithFeedDialog New Record: 321 meters!", Printed());
		// The leaderboard shows Loading for fewer than 3 frames. Its one entry shows the machine's
		// user name and 100m, not the 321 set above.
		Assert.True(Active("Loading"));
		Frames(3);
		Assert.False(Active("Loading"));
		Assert.Equal("1.", Text("EntryNumber"));
		Assert.Equal(Environment.UserName, Text("EntryName"));
		Assert.Equal("100m", Text("EntryScore"));
		Assert.Contains("GetUserProfilePicture", Printed());
		Do("press Menu RefreshScores");
		Assert.True(Active("Loading"));
		Frames(3);
		Assert.Equal("100m", Text("EntryScore"));
		Do("press Menu FacebookLogout");
		Frames(2);
		Assert.False(GM.isLoggedIn);
		Assert.True(Active("LoggedOut"));
	}

	[Fact]
	public void InfoAndQuitPopUpsAndQuitting()
	{
		Do("press Menu ShowInfoPopUp");
		Assert.True(Active("InfoPopUp"));
		Do("key Escape");
		Assert.False(Active("InfoPopUp"));
		Do("press Menu ShowQuitPopUp");
		Assert.True(Active("QuitPopUp"));
		Do("press Menu QuitGame");
		// Quitting only sets EngineHost.quitRequested.
		Assert.True(EngineHost.quitRequested);
	}

	[Fact]
	public void CrossPromotionLoadsAndOpensItsLink()
	{
		EgoAds ads = GameObject.Find("EgoAds").GetComponent<EgoAds>();
		// This waits up to 20 seconds for GameTest's server: the .txt request gives the link, and
		// the other request gives the placeholder texture.
		FramesUntil(() => ads.enabledImage && ads.enabledLink);
		Assert.NotNull(ads.picture.mainTexture);
		Do("press EgoAds OnClick");
		Assert.Contains("Application.OpenURL: http://promo.example/", Printed());
	}

	[Fact]
	public void CrossPromotionHidesWhenTheDownloadFails()
	{
		// The flag is set before the relaunch, so the promotion's downloads get 404 replies.
		// Dispose clears the flag afterwards.
		webFails = true;
		Start();
		FramesUntil(() => !Active("EgoAds"));
		Assert.False(Active("EgoAds"));
	}
}
