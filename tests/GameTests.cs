/*
 * Tests of a run in flight. Each starts from the menu with Play, steers and uses power-ups through
 * GameTest's commands and frame steps, and checks GameManager, PlayerController and named scene
 * objects. Crash and Die are shared steps: Crash hits the obstacle once, and Die spends the last
 * life and waits for the death pop-up. The frame counts are fixed waits that the asserted timings
 * rely on.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	static bool Near(float expected, float actual, float tolerance = 0.01f)
	{
		// The comparison is inclusive and defaults to a tolerance of 0.01.
		return Mathf.Abs(expected - actual) <= tolerance;
	}

	void Crash()
	{
		GameObject obstacle = GameObject.Find("Obstacle");
		// The obstacle's layer is checked before the hit, so a changed layer fails here.
		Assert.Equal(10, obstacle.layer);
		Do("hit Obstacle");
	}

	void Die()
	{
		Frames(200);
		// With one life left, this crash is fatal. The 200 frames before it match the wait the
		// crash tests use after Play.
		GM.currentLifes = 1;
		Crash();
		Assert.Equal(PlayerState.DEAD, Player.playerState);
		// The test allows 61 frames between death and the dead pop-up.
		Frames(61);
		Assert.True(Active("DeadPopUp"));
	}

	[Fact]
	public void TheRunFliesTheGeneratedTrack()
	{
		Play();
		Do("hit TakeOff");
		Assert.Equal("Take off!", Text("MessageGreen"));
		Frames(600);
		Assert.True(GM.currentDistance > 250);
		// The distance label is the floored distance plus "m", for example 251.7 gives "251m".
		Assert.Equal(Mathf.FloorToInt(GM.currentDistance) + "m", Text("DistanceLabel"));
		List<Segment> track = SegmentManager.Instance().allSegments;
		// After 600 frames, no start segment is expected to be left on the track, and a CanyonB
		// piece must have been generated.
		Assert.DoesNotContain(track, s => s.startSegment);
		Assert.Contains(track, s => s.name.StartsWith("CanyonB"));
		// The plane must stay within 110 units of the origin even after flying more than 250 m,
		// and the camera must follow about 10 units behind it in z.
		Assert.True(Player.transform.position.magnitude < 110);
		Assert.True(Near(Player.transform.position.z - 10, Camera.main.transform.position.z, 1f));
		// Jumping the distance to 2000 and running one frame is expected to reach level 3, with
		// its message and a velocity near 0.9.
		GM.currentDistance = 2000;
		Frames(1);
		Assert.Equal("3", Text("LevelLabel"));
		Assert.Equal("Level 3\nSpeed up!", Text("MessageWhite"));
		Assert.True(Near(0.9f, GM.velocity));
	}

	[Fact]
	public void FuelBurnsWithSpeed()
	{
		Play();
		Frames(10);
		GM.fuel = 1f;
		Frames(60);
		// From full fuel, 60 frames are expected to burn 0.75 / 25 = 0.03, leaving 0.97 within
		// 0.002.
		Assert.True(Near(1f - 0.75f / 25f, GM.fuel, 0.002f));
		// When fuel is almost empty, one spare fuel unit refills the tank above 0.99 and is used
		// up.
		GM.fuel = 0.0001f;
		GM.currentFuel = 1;
		Frames(1);
		Assert.True(GM.fuel > 0.99f);
		Assert.Equal(0, (int)GM.currentFuel);
		GM.fuel = 0.29f;
		Frames(1);
		Assert.Equal("Low fuel!", Text("MessageRed"));
		GM.fuel = 0.5f;
		// With shouldMakeFuel set at half fuel, 500 frames must clear the flag and leave fuel
		// above 0.8.
		Player.shouldMakeFuel = true;
		Frames(500);
		Assert.False(Player.shouldMakeFuel);
		Assert.True(GM.fuel > 0.8f);
	}

	[Fact]
	public void SteeringFollowsTheFingerOrTiltInsideTheLane()
	{
		Play();
		Do("drag 3 0 10");
		Assert.True(Player.steerOffset.x > 1f);
		Do("drag 50 0 60");
		Frames(60);
		// A long drag to the right is expected to stop the plane between 4 and 4.5 in x, the edge
		// of the lane.
		Assert.True(Player.transform.position.x <= 4.5f);
		Assert.True(Player.transform.position.x > 4f);
		// While the magnet button is held down, a drag leaves the steering offset within 0.1 of
		// where it was.
		Do("press MagnetButton OnPress true");
		float x = Player.steerOffset.x;
		Do("drag -50 0 10");
		Assert.True(Near(x, Player.steerOffset.x, 0.1f));
		Do("press MagnetButton OnPress false");
		// In the ACCEL input state, a tilt of -0.5 moves the offset more than 1 to the left within
		// 10 frames.
		GM.inputState = GameManager.InputState.ACCEL;
		Do("tilt -0.5 0");
		Frames(10);
		Assert.True(Player.steerOffset.x < x - 1f);
	}

	[Fact]
	public void CoinsAreCollectedTwiceWithTheDoubler()
	{
		Play();
		Do("press ButtonInput makeDouble");
		Assert.True(Player.doubleCoin);
		Frames(850);
		Assert.True(GM.currentScore > 0);
		// With the doubler, each pickup counts twice, so the score is expected to be even.
		Assert.Equal(0, GM.currentScore % 2);
	}

	[Fact]
	public void TheMagnetPullsInCoinsBesideThePlane()
	{
		Play();
		// Dragging the plane to the side keeps it away from coins for 600 frames, so any score
		// after the magnet is switched on comes from the pull.
		Do("drag 50 0 30");
		Frames(600);
		Assert.Equal(0, (int)GM.currentScore);
		Do("press ButtonInput makeMagnet");
		Frames(600);
		Assert.True(GM.currentScore > 0);
	}

	[Fact]
	public void PowerUpsSpendStockAndRunOut()
	{
		Play();
		// Each press spends the single unit in stock, so all three counts drop to 0.
		Do("press ButtonInput makeMagnet", "press ButtonInput makeStar", "press ButtonInput makeFuel");
		Assert.True(Player.magnet);
		Assert.True(Player.star);
		Assert.Equal(0, (int)GM.currentMagnets);
		Assert.Equal(0, (int)GM.currentStar);
		Assert.Equal(0, (int)GM.currentFuel);
		Assert.Equal("Refueled!", Text("MessageGreen"));
		Frames(150);
		Assert.True(Player.boost.activeSelf);
		Assert.True(GameObject.Find("MagnetScale").GetComponent<UISprite>().fillAmount < 0.9f);
		Assert.True(GameObject.Find("MagnetScale").GetComponent<Animator>().GetBool("scale"));
		// A crash while the star is on must not cost a life, so the lives stay at 2.
		Crash();
		Assert.Equal(2, (int)GM.currentLifes);
		// After 900 more frames, both effects have ended and the magnet bar is full again. With no
		// magnets left, pressing the button does nothing.
		Frames(900);
		Assert.False(Player.magnet);
		Assert.False(Player.star);
		Assert.Equal(1f, GameObject.Find("MagnetScale").GetComponent<UISprite>().fillAmount);
		Do("press ButtonInput makeMagnet");
		Assert.False(Player.magnet);
	}

	[Fact]
	public void ACrashCostsALifeWithAFlashAndABlink()
	{
		Play();
		Frames(200);
		// The first crash takes lives from 2 to 1, shows the red message and makes the plane
		// INVISIBLE.
		Crash();
		Assert.Equal(1, (int)GM.currentLifes);
		Assert.Equal("Crash!", Text("MessageRed"));
		Assert.Equal(PlayerState.INVISIBLE, Player.playerState);
		Frames(2);
		float alpha = GameObject.Find("ScreenFlash").GetComponent<UIWidget>().alpha;
		Assert.True(alpha > 0.5f);
		// A second crash while invisible costs nothing.
		Crash();
		Assert.Equal(1, (int)GM.currentLifes);
		// After 70 frames, the flash has faded and the plane is PLAYING again, so the third crash
		// takes the last life.
		Frames(70);
		Assert.Equal(0f, GameObject.Find("ScreenFlash").GetComponent<UIWidget>().alpha);
		Assert.Equal(PlayerState.PLAYING, Player.playerState);
		Crash();
		Assert.Equal(0, (int)GM.currentLifes);
		Assert.Equal(PlayerState.DEAD, Player.playerState);
	}

	[Fact]
	public void DeathShowsTheRunAndKeepsTheRecord()
	{
		Play();
		Die();
		int distance = Mathf.FloorToInt(GM.currentDistance);
		Assert.True(Active("Explosion"));
		Assert.Equal(distance + "m", Text("DeadDistance"));
		// The best distance still shows the record from before this run, 0m, next to the
		// new-record mark.
		Assert.Equal("0m", Text("DeadBest"));
		Assert.True(Active("DeadNewRecord"));
		Assert.True(Active("DeadCrashed"));
		Assert.False(Active("DeadNoFuel"));
		Assert.True(Active("RescueOffer"));
		// The relaunch reads the prefs file again, so the floored distance must have been saved as
		// the record.
		Start();
		Assert.Equal(distance, (int)GM.maxDistance);
	}

	[Fact]
	public void RunningOutOfFuelBelowTheRecordShowsNoFuel()
	{
		Play();
		// The record is set far above the run's distance, so no new record shows. Empty fuel with
		// no spare then ends the run within 62 frames without a crash.
		GM.maxDistance = 100000;
		GM.currentFuel = 0;
		GM.fuel = 0.0001f;
		Frames(62);
		Assert.True(Active("DeadPopUp"));
		Assert.True(Active("DeadNoFuel"));
		Assert.False(Active("DeadCrashed"));
		Assert.False(Active("DeadNewRecord"));
		Assert.Equal("100000m", Text("DeadBest"));
	}

	[Fact]
	public void TheRescueVideoGivesOneLifeFullFuelAndAShieldOnce()
	{
		Play();
		Die();
		Do("press GamePopUps Rescue");
		Assert.True(Active("RescuePopUp"));
		// Pausing while the video plays must not open the pause pop-up.
		Do("press GamePopUps ShowVideo", "pause");
		Assert.Contains("VungleAd: PlayIncentivizedAd", Printed());
		Assert.False(Active("PausePopUp"));
		// The rescue restores one life and full fuel, and gives a star that ends within 250
		// frames.
		Do("resume", "press GamePopUps RescueButton");
		Assert.Equal(PlayerState.PLAYING, Player.playerState);
		Assert.Equal(1, (int)GM.currentLifes);
		Assert.Equal(1f, (float)GM.fuel);
		Assert.True(Player.star);
		Assert.Equal("Rescued!", Text("MessageGreen"));
		Frames(250);
		Assert.False(Player.star);
		Do("pause");
		Assert.True(Active("PausePopUp"));
		Do("press GamePopUps Resume");
		// The second death must not offer the rescue again.
		Crash();
		Frames(61);
		Assert.True(Active("DeadPopUp"));
		Assert.False(Active("RescueOffer"));
	}

	[Fact]
	public void BackKeyPausesThenLeavesTheGame()
	{
		Play();
		Do("key Escape");
		Assert.True(Active("PausePopUp"));
		// Pausing stops time and audio, so 30 frames must leave the distance unchanged.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		float distance = GM.currentDistance;
		Frames(30);
		Assert.Equal(distance, (float)GM.currentDistance);
		Do("press GamePopUps Resume");
		Assert.Equal(1f, Time.timeScale);
		// The first Escape pauses and the second leaves for the menu, where audio is unpaused.
		Do("key Escape", "key Escape");
		Frames(40);
		Assert.True(Active("MainPanel"));
		Assert.False(AudioListener.pause);
		Assert.Equal(GameManager.GameState.MENU, GM.gameState);
	}

	[Fact]
	public void GamePopUpsLeadAgainBackAndToTheShop()
	{
		Play();
		PlayerController first = Player;
		Do("press GamePopUps Again");
		Frames(70);
		// Again must create a new PlayerController instance.
		Assert.NotSame(first, Player);
		Do("press GamePopUps Pause", "press GamePopUps Back");
		Frames(70);
		Assert.True(Active("MainPanel"));
		Assert.False(AudioListener.pause);
		Play();
		Do("press GamePopUps Shop");
		Frames(40);
		Assert.True(Active("ShopPanel"));
	}

	[Fact]
	public void TrackPiecesGetOneLayoutPropsAndFallingRocks()
	{
		Play();
		Frames(300);
		foreach (ConfigurationManager layouts in (ConfigurationManager[])Object.FindObjectsOfType(typeof(ConfigurationManager)))
		{
			// Each layout holder must have exactly one configuration active, and its DummyNode
			// exactly one child.
			Assert.Single(layouts.configurations, c => c.activeSelf);
			Assert.Equal(1, layouts.GetComponentInChildren<DummyNode>().transform.childCount);
		}
		List<Segment> track = SegmentManager.Instance().allSegments;
		// The message is sent straight to the last segment's trigger with the player's collider,
		// and the rock must fall more than 1 unit within 60 frames.
		MyTrigger trigger = track[track.Count - 1].GetComponentInChildren<MyTrigger>();
		GameObject rock = trigger.triggerObject;
		float y = rock.transform.position.y;
		trigger.SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
		Frames(60);
		Assert.True(rock.transform.position.y < y - 1f);
	}

	[Fact]
	public void RandomPicksNeverRepeatAndWrapInTheirRange()
	{
		Play();
		Frames(200);
		ConfigurationManager layouts = (ConfigurationManager)Object.FindObjectOfType(typeof(ConfigurationManager));
		int lastSegment = -1, lastLayout = -1;
		for (int i = 0; i < 50; i++)
		{
			// Results of GetRandom(0, 3) stay within 0 to 2, so the upper bound is excluded.
			// Neither picker may repeat its previous value.
			int segment = SegmentManager.Instance().GetRandom(0, 3);
			int layout = layouts.GetRandom(0, 2);
			Assert.InRange(segment, 0, 2);
			Assert.NotEqual(lastSegment, segment);
			Assert.NotEqual(lastLayout, layout);
			lastSegment = segment;
			lastLayout = layout;
		}
		// A range holding one value returns that value twice in a row, so the no-repeat rule gives
		// way when there is only one choice.
		Assert.Equal(4, SegmentManager.Instance().GetRandom(4, 5));
		Assert.Equal(4, SegmentManager.Instance().GetRandom(4, 5));
		Assert.Equal(7, layouts.GetRandom(7, 8));
		Assert.Equal(7, layouts.GetRandom(7, 8));
	}

	[Fact]
	public void MessagesShowWithASoundThenHide()
	{
		Play();
		// The second message replaces the first: red is hidden and green shows "Hi" with a sound.
		// It is still shown after 100 frames and gone by 160.
		MessagerManager.Instance().makeMessage("Hello", FontColor.RED);
		MessagerManager.Instance().makeMessage("Hi", FontColor.GREEN);
		Assert.False(Active("MessageRed"));
		Assert.Equal("Hi", Text("MessageGreen"));
		Assert.True(GameObject.Find("Message").GetComponent<AudioSource>().isPlaying);
		Frames(100);
		Assert.True(Active("MessageGreen"));
		Frames(60);
		Assert.False(Active("MessageGreen"));
	}

	[Fact]
	public void ProgressIsKeptAfterARestart()
	{
		// The 50 coins pay for the magnet, and the sound, language and magnet changes must all
		// survive the relaunch.
		GM.SetScore(50);
		Do("press Settings SoundChange true", "press Settings ToggleLanguage", "press Menu SetShopMenu", "press Shop BuyMagnet");
		Play();
		Die();
		int score = GM.currentScore;
		int best = GM.maxDistance;
		string language = Localization.language;
		Start();
		Assert.Equal(score, (int)GM.currentScore);
		Assert.Equal(best, (int)GM.maxDistance);
		// The magnet stock goes from one to two with the purchase.
		Assert.Equal(2, (int)GM.currentMagnets);
		Assert.False(GM.useSound);
		Assert.Equal(language, Localization.language);
	}

	[Theory]
	[InlineData(0, 5, SwipeDirection.Up)]
	[InlineData(4, 4, SwipeDirection.UpRight)]
	[InlineData(5, 0, SwipeDirection.Right)]
	[InlineData(4, -4, SwipeDirection.DownRight)]
	[InlineData(0, -5, SwipeDirection.Down)]
	[InlineData(-4, -4, SwipeDirection.DownLeft)]
	[InlineData(-5, 0, SwipeDirection.Left)]
	[InlineData(-4, 4, SwipeDirection.UpLeft)]
	public void AFastFingerMoveIsASwipe(int dx, int dy, SwipeDirection direction)
	{
		// The handler is removed after the drag because OnSwipe is static and would otherwise
		// still be subscribed in later tests.
		Play();
		List<SwipeDirection> swipes = new List<SwipeDirection>();
		MiniGestureRecognizer.SwipeHandler handler = d => swipes.Add(d);
		MiniGestureRecognizer.OnSwipe += handler;
		Do("drag " + dx + " " + dy + " 5");
		MiniGestureRecognizer.OnSwipe -= handler;
		// Exactly one swipe must be reported, in the direction of the move.
		Assert.Equal(new[] { direction }, swipes);
	}

	[Fact]
	public void AudioManagerPlaysANamedOrNumberedSound()
	{
		AudioSource source = GameObject.Find("SoundManager").GetComponent<AudioSource>();
		// An unknown name plays nothing. The Click name plays until about 70 frames have passed,
		// and the number 2 also plays a sound.
		Do("press SoundManager PlayOneShot Nothing");
		Assert.False(source.isPlaying);
		Do("press SoundManager PlayOneShot Click");
		Assert.True(source.isPlaying);
		Frames(70);
		Assert.False(source.isPlaying);
		Do("press SoundManager PlayOneShot 2");
		Assert.True(source.isPlaying);
	}
}
