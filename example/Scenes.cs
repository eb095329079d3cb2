/*
 * Builds both scenes in code for EngineHost: Register hands it a builder for scene 0, the menu,
 * and scene 1, the game, and registers the coin and bush prefabs. The helpers near the top create
 * named GameObjects, attach components and nest them. The builders use them to fill the public
 * fields the game scripts read, so the object names, the nesting and the array slots set here are
 * what those scripts find. Each builder also makes its own sound tree from SoundNames and a
 * CameraFade.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

// The two scenes as blank placeholder objects: just the components and references the scripts look
// up, set as the scenes would hold them. No art.
public static class Scenes
{
	/// <summary>
	/// Each name becomes both a child object under SoundManager and an AudioManager entry;
	/// SoundManager finds sources by that object name, so PlayAudio("Coin") reaches the Coin child.
	/// Only Song is flagged as music.
	/// </summary>
	public static readonly string[] SoundNames = { "Click", "Coin", "Fuel", "FuelEmpty", "Crash", "Explosion", "Message", "Money", "Wind", "Propeller", "Song" };

	public static void Register()
	{
		// The builders are passed as callbacks here, not run.
		EngineHost.RegisterScene(0, "Menu", BuildMenu);
		EngineHost.RegisterScene(1, "Game", BuildGame);
		// Prefab roots are built now with no parent, turned into prefabs by EngineHost.MakePrefab
		// and registered under a resource-style path; only Coin carries a script.
		EngineHost.RegisterPrefab("PreFabs/Coin", Prefab(Go("Coin", null, true, typeof(Coin))));
		EngineHost.RegisterPrefab("PreFabs/Bush", Prefab(Go("Bush", null)));
	}

	// ---- building blocks ----

	static GameObject Go(string name, GameObject parent, bool active = true, params Type[] components)
	{
		GameObject go = new GameObject(name);
		// worldPositionStays is false, so the child keeps its local position, rotation and scale
		// instead of being shifted to keep its world placement.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		foreach (Type t in components) go.AddComponent(t);
		// Deactivation comes after the listed components are attached; Label, Button and Slide add
		// their own components afterwards, onto the possibly inactive object.
		if (!active) go.SetActive(false);
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text = "", bool active = true)
	{
		UILabel label = Go(name, parent, active).AddComponent<UILabel>();
		// The text is set even on labels built inactive, such as popups, so they read correctly
		// once shown.
		label.text = text;
		return label;
	}

	static GameObject Button(string name, GameObject parent, bool active = true)
	{
		GameObject go = Go(name, parent, active);
		go.AddComponent<UIButton>();
		// Every button also gets ClickSound.
		go.AddComponent<ClickSound>();
		return go;
	}

	static Animation Slide(string name, GameObject parent)
	{
		Animation anim = Go(name, parent).AddComponent<Animation>();
		// One half-second clip, keyed by the object's own name.
		anim.AddClip(new AnimationClip { length = 0.5f }, name);
		return anim;
	}

	static SplinePath Path(GameObject parent, params Vector3[] points)
	{
		SplinePath path = Go("Track", parent).AddComponent<SplinePath>();
		// One child transform per point, named Point0, Point1 and so on, at the given local
		// position; the array keeps the given order.
		path.trackPoints = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			path.trackPoints[i] = Go("Point" + i, path.gameObject).transform;
			path.trackPoints[i].localPosition = points[i];
		}
		return path;
	}

	static SplinePath Straight(GameObject parent, float length)
	{
		// Five evenly spaced points along local z: for length 40 they sit at 0, 10, 20, 30 and 40.
		return Path(parent, Vector3.zero, new Vector3(0, 0, length / 4), new Vector3(0, 0, length / 2), new Vector3(0, 0, length * 3 / 4), new Vector3(0, 0, length));
	}

	static GameObject[] Children(GameObject parent, string prefix, int count)
	{
		GameObject[] result = new GameObject[count];
		// Names count from 1: Children(x, "Plane", 3) gives Plane1, Plane2 and Plane3.
		for (int i = 0; i < count; i++) result[i] = Go(prefix + (i + 1), parent);
		return result;
	}

	static GameObject Prefab(GameObject root)
	{
		return EngineHost.MakePrefab(root);
	}

	static void Sounds()
	{
		// SoundManager and AudioManager share one object, and the clip objects become its
		// children.
		GameObject sound = Go("SoundManager", null, true, typeof(SoundManager), typeof(AudioManager));
		List<AudioManager.MySounds> list = new List<AudioManager.MySounds>();
		foreach (string name in SoundNames)
		{
			MyAudioClip clip = Go(name, sound).AddComponent<MyAudioClip>();
			clip.clip = new AudioClip(name, 1f);
			clip.isMusic = name == "Song";
			// Each AudioManager entry holds the same AudioClip object as the matching MyAudioClip,
			// in SoundNames order.
			list.Add(new AudioManager.MySounds { name = name, clip = clip.clip });
		}
		sound.GetComponent<AudioManager>().mySounds = list.ToArray();
	}

	static Segment MakeSegment(string name, GameObject parent, float length, bool active = true)
	{
		GameObject go = Go(name, parent, active);
		Segment segment = go.AddComponent<Segment>();
		// The straight track becomes a child named Track of the segment object and starts at the
		// segment's origin.
		segment.track = Straight(go, length);
		return segment;
	}

	// ---- scene 0: the menu ----

	static void BuildMenu()
	{
		Go("Main Camera", null, true, typeof(Camera));

		GameObject menuObject = Go("Menu", null);
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		menu.water = new Material();
		// The panel order is the state number: the loop sets myState to the index, so MainPanel is
		// state 0 and ShopPanel is state 4.
		string[] panelNames = { "MainPanel", "WorldsPanel", "LevelsPanel", "HighscorePanel", "ShopPanel" };
		menu.allSubMenus = new SubMenu[panelNames.Length];
		GameObject[] panels = new GameObject[panelNames.Length];
		for (int i = 0; i < panelNames.Length; i++)
		{
			panels[i] = Go(panelNames[i], menuObject, true, typeof(UIPanel));
			menu.allSubMenus[i] = panels[i].AddComponent<SubMenu>();
			menu.allSubMenus[i].myState = i;
		}

		// main panel
		GameObject main = panels[0];
		StarCount starCount = Go("StarCount", main).AddComponent<StarCount>();
		starCount.starNumber = Label("Coins", starCount.gameObject);
		starCount.addNumber = Label("CoinsChange", starCount.gameObject);
		// The Best label hangs under the main panel, not under the MaxDistanceCounter object that
		// points at it.
		Go("MaxDistanceCounter", main).AddComponent<MaxDistanceCounter>().coinCounter = Label("Best", main);
		MaxDistanceCount maxCount = Go("MaxDistanceCount", main).AddComponent<MaxDistanceCount>();
		maxCount.starNumber = Label("Record", maxCount.gameObject);
		maxCount.but = Button("RecordButton", maxCount.gameObject).GetComponent<UIButton>();
		maxCount.ok = Go("RecordOk", maxCount.gameObject);
		maxCount.login = Button("FacebookLogin", maxCount.gameObject);
		// FacebookPost starts inactive, while FacebookLogin starts active.
		maxCount.post = Button("FacebookPost", maxCount.gameObject, false);
		SettingsButton settings = Go("Settings", main).AddComponent<SettingsButton>();
		settings.musicButton = Slide("MusicButton", settings.gameObject);
		// Only the music and sound slides get a UIToggle; the language and info slides do not.
		settings.musicButton.gameObject.AddComponent<UIToggle>();
		settings.soundButton = Slide("SoundButton", settings.gameObject);
		settings.soundButton.gameObject.AddComponent<UIToggle>();
		settings.languageButton = Slide("LanguageButton", settings.gameObject);
		settings.infoButton = Slide("InfoButton", settings.gameObject);
		ShareButton share = Go("Share", main).AddComponent<ShareButton>();
		share.facebookButton = Slide("FacebookButton", share.gameObject);
		share.twitterButton = Slide("TwitterButton", share.gameObject);
		share.mailButton = Slide("MailButton", share.gameObject);
		share.rateButton = Slide("RateButton", share.gameObject);
		Go("EgoAds", main, true, typeof(UITexture), typeof(EgoAds));

		// worlds panel
		GameObject worldSelection = Go("WorldSelection", panels[1], true, typeof(WorldSelection));
		// Worlds run from 1 to 3; worldNumber and the text of the number label both take that
		// value.
		for (int i = 1; i <= 3; i++)
		{
			GameObject worldObject = Button("World" + i, worldSelection);
			WorldButton world = worldObject.AddComponent<WorldButton>();
			world.worldNumber = i;
			world.worldNumberText = Label("World" + i + "Number", worldObject, i.ToString());
			world.starNumberText = Label("World" + i + "Stars", worldObject);
			world.lockedObjects = Go("World" + i + "Locked", worldObject);
			world.unlockedObjects = Go("World" + i + "Open", worldObject);
		}

		// levels panel
		LevelSelection levelSelection = Go("LevelSelection", panels[2]).AddComponent<LevelSelection>();
		// Levels per world: 10, 8 and 7. levelWorlds is indexed from 0 while names count from 1,
		// so the third button of world 2 is W2Level3 under levelWorlds[1].
		int[] levelCounts = { 10, 8, 7 };
		levelSelection.levelWorlds = new GameObject[3];
		for (int w = 0; w < 3; w++)
		{
			levelSelection.levelWorlds[w] = Go("LevelWorld" + (w + 1), levelSelection.gameObject);
			for (int l = 1; l <= levelCounts[w]; l++)
			{
				string name = "W" + (w + 1) + "Level" + l;
				LevelButton level = Button(name, levelSelection.levelWorlds[w]).AddComponent<LevelButton>();
				level.levelNumber = l;
				level.levelNumberText = Label(name + "Number", level.gameObject, l.ToString());
				level.lockedObjects = Go(name + "Locked", level.gameObject);
				level.unlockedObjects = Go(name + "Open", level.gameObject);
				// Each star is a label showing an asterisk; only its GameObject is stored.
				level.star1 = Label(name + "Star1", level.gameObject, "*").gameObject;
				level.star2 = Label(name + "Star2", level.gameObject, "*").gameObject;
				level.star3 = Label(name + "Star3", level.gameObject, "*").gameObject;
			}
		}

		// highscore panel
		HighscoreManager highscores = Go("HighscoreManager", panels[3]).AddComponent<HighscoreManager>();
		highscores.loggedIn = Go("LoggedIn", highscores.gameObject);
		// The logged-out view is a single label, while the logged-in view holds the chain
		// ScrollView, Grid, Entry.
		highscores.loggedOut = Label("LoggedOut", highscores.gameObject, "Log in to see your friends").gameObject;
		highscores.highscoreList = Label("HighscoreList", highscores.gameObject);
		highscores.scrollview = Go("ScrollView", highscores.loggedIn).AddComponent<UIScrollView>();
		highscores.grid = Go("Grid", highscores.scrollview.gameObject).AddComponent<UIGrid>();
		// A single Entry template sits inside the grid, with its own loading spinner.
		HighscoreEntry entry = highscores.entry = Go("Entry", highscores.grid.gameObject).AddComponent<HighscoreEntry>();
		entry.number = Label("EntryNumber", entry.gameObject);
		entry.name = Label("EntryName", entry.gameObject);
		entry.score = Label("EntryScore", entry.gameObject);
		entry.picture = Go("EntryPicture", entry.gameObject).AddComponent<UITexture>();
		entry.loading = Go("EntryLoading", entry.gameObject, true, typeof(RotateLoading));
		highscores.loading = Label("Loading", highscores.gameObject, "...").gameObject;
		// Both loading indicators carry RotateLoading.
		highscores.loading.AddComponent<RotateLoading>();

		// shop panel
		GameObject shopObject = Go("Shop", panels[4]);
		Shop shop = shopObject.AddComponent<Shop>();
		string[] tabs = { "Planes", "Extras", "Coins" };
		// Tabs go into reiter in the order Planes, Extras, Coins; each content object is a sibling
		// of its tab button under Shop, not its child.
		shop.reiter = new Reiter[3];
		for (int i = 0; i < 3; i++)
		{
			Reiter tab = Button("Tab" + tabs[i], shopObject).AddComponent<Reiter>();
			tab.activeObjects = Go("Tab" + tabs[i] + "On", tab.gameObject);
			tab.unactiveObjects = Go("Tab" + tabs[i] + "Off", tab.gameObject);
			tab.content = Go(tabs[i] + "Content", shopObject);
			shop.reiter[i] = tab;
		}
		// The five item count labels sit in the Extras content, reiter[1].
		GameObject extras = shop.reiter[1].content;
		shop.heart = Label("Lifes", extras);
		shop.fuel = Label("Fuels", extras);
		shop.magnet = Label("Magnets", extras);
		shop.doubleCoin = Label("Doublers", extras);
		shop.star = Label("Stars", extras);
		shop.likeButton = Button("LikeButton", shop.reiter[2].content).GetComponent<UIButton>();
		// MyDebug's l field points at the Price label, a sibling in the Coins content.
		Go("MyDebug", shop.reiter[2].content).AddComponent<MyDebug>().l = Label("Price", shop.reiter[2].content);
		GameObject planes = shop.reiter[0].content;
		for (int i = 0; i < 3; i++)
		{
			PlaneButtonSwitch planeSwitch = Go("PlaneButton" + (i + 1), planes).AddComponent<PlaneButtonSwitch>();
			// planeNumber counts from 0 while names count from 1, so PlaneButton1 and ShopPlane1
			// both carry 0.
			planeSwitch.planeNumber = i;
			planeSwitch.select = Button("Select" + (i + 1), planeSwitch.gameObject);
			planeSwitch.buy = Button("Buy" + (i + 1), planeSwitch.gameObject);
			ShopPlane shopPlane = Go("ShopPlane" + (i + 1), planes).AddComponent<ShopPlane>();
			shopPlane.planeNumber = i;
			shopPlane.plane = Go("ShopPlaneModel" + (i + 1), shopPlane.gameObject);
			shopPlane.propeller = new GameObject[] { Go("ShopPropeller" + (i + 1), shopPlane.plane) };
			shopPlane.character = Go("ShopPilot" + (i + 1), shopPlane.plane);
			shopPlane.selected = Label("Selected" + (i + 1), shopPlane.gameObject, "selected").gameObject;
			shopPlane.rotatePivot = Go("ShopPivot" + (i + 1), shopPlane.gameObject).transform;
		}

		// popups: the not-enough-coins popup sits in the DEAD slot
		PopUpManager popUps = Go("PopUpManager", null).AddComponent<PopUpManager>();
		// Six slots, one per PopUpTypes value; the menu fills QUIT, INFO and DEAD and leaves the
		// rest null, which SetPopUp skips.
		popUps.popUps = new GameObject[6];
		// Popup labels are built inactive, so none shows until SetPopUp turns its slot on.
		popUps.popUps[(int)PopUpManager.PopUpTypes.QUIT] = Label("QuitPopUp", popUps.gameObject, "Quit the game?", false).gameObject;
		popUps.popUps[(int)PopUpManager.PopUpTypes.INFO] = Label("InfoPopUp", popUps.gameObject, "Info", false).gameObject;
		popUps.popUps[(int)PopUpManager.PopUpTypes.DEAD] = Label("NotEnoughCoinsPopUp", popUps.gameObject, "Not enough coins", false).gameObject;

		// the menu plane on its path, over the scrolling menu track
		GameObject playerObject = Go("MenuPlayer", null);
		MenuPlayer menuPlayer = playerObject.AddComponent<MenuPlayer>();
		// Five points that start and end at (-3, 0, 0), tracing a closed diamond through (0, 2),
		// (3, 0) and (0, -2).
		menuPlayer.path = Path(Go("MenuPath", null), new Vector3(-3, 0, 0), new Vector3(0, 2, 0), new Vector3(3, 0, 0), new Vector3(0, -2, 0), new Vector3(-3, 0, 0));
		menuPlayer.target = Go("MenuPlayerTarget", null);
		menuPlayer.player = Go("MenuPilotRoot", playerObject);
		menuPlayer.character = Go("MenuPilot", menuPlayer.player);
		// Three plane children, MenuPlane1 to MenuPlane3, sit under MenuPilotRoot alongside the
		// pilot and the propeller.
		menuPlayer.planes = Children(menuPlayer.player, "MenuPlane", 3);
		menuPlayer.propeller = new GameObject[] { Go("MenuPropeller", menuPlayer.player) };

		MenuSegmentManager menuSegments = Go("MenuSegmentManager", null).AddComponent<MenuSegmentManager>();
		for (int i = 0; i < 3; i++)
		{
			Segment segment = MakeSegment("MenuSegment" + (i + 1), menuSegments.gameObject, 40f);
			segment.menuSegment = true;
			// Each 40-long segment starts at z = 40, 0 and -40 at height -5, so their tracks cover
			// 40 to 80, 0 to 40 and -40 to 0, end to end.
			segment.transform.position = new Vector3(0, -5, 40 - 40 * i);
			menuSegments.allSegments.Add(segment);
		}

		Go("LocalizationManager", null, true, typeof(LocalizationManager));
		// The game builder calls Sounds too, so each scene gets its own sound tree.
		Sounds();
		Go("CameraFade", null, true, typeof(CameraFade));
	}

	// ---- scene 1: the game ----

	static GameObject MakePooledSegment(string name, GameObject pool, float length)
	{
		Segment segment = MakeSegment(name, pool, length);
		GameObject go = segment.gameObject;
		// CoinTrack reuses the segment's own track rather than a second path.
		CoinTrack coins = go.AddComponent<CoinTrack>();
		coins.path = segment.track;
		FuelController fuel = go.AddComponent<FuelController>();
		fuel.fuel = Go("FuelCan", go, true, typeof(FuelCollect));
		// The fuel can sits halfway along: z = 20 for a 40-long segment.
		fuel.fuel.transform.localPosition = new Vector3(0, 0, length / 2);
		ConfigurationManager layouts = go.AddComponent<ConfigurationManager>();
		layouts.configurations = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			layouts.configurations[i] = Go("Layout" + (i + 1), go);
			GameObject rock = Go("Obstacle", layouts.configurations[i], true, typeof(BoxCollider));
			// Obstacles go on layer 10; layouts 1 to 3 place theirs at x = -2, 0 and 2, a third of
			// the way along (about 13.3 for length 40).
			rock.layer = 10;
			rock.transform.localPosition = new Vector3(i * 2 - 2, 0, length / 3);
		}
		MyTrigger trigger = Go("RockTrigger", go, true, typeof(BoxCollider)).AddComponent<MyTrigger>();
		trigger.triggerObject = Go("FallingRock", go, true, typeof(Rigidbody), typeof(RockFall));
		// The falling rock starts kinematic and without gravity, 10 above the track at two thirds
		// of the length (about 26.7 for 40).
		trigger.triggerObject.GetComponent<Rigidbody>().isKinematic = true;
		trigger.triggerObject.GetComponent<Rigidbody>().useGravity = false;
		trigger.triggerObject.transform.localPosition = new Vector3(0, 10, length * 2 / 3);
		// A bush with DummyNode stands 5 to the side at the halfway point.
		Go("Bush", go, true, typeof(DummyNode)).transform.localPosition = new Vector3(5, 0, length / 2);
		return go;
	}

	static GameObject Pool(string name, params GameObject[] prefabs)
	{
		GameObject go = Go(name, null);
		SpawnPool pool = go.AddComponent<SpawnPool>();
		// Each given object goes through Prefab first, and the pool keeps the prefab's transform.
		foreach (GameObject prefab in prefabs) pool.prefabs.Add(Prefab(prefab).transform);
		return go;
	}

	static void BuildGame()
	{
		// player
		GameObject playerObject = Go("Player", null, true, typeof(Rigidbody), typeof(BoxCollider));
		// The body is kinematic, so physics does not move the player.
		playerObject.GetComponent<Rigidbody>().isKinematic = true;
		PlayerController player = playerObject.AddComponent<PlayerController>();
		player.water = new Material();
		player.flag = new Material();
		player.invisibleObject = Go("PlaneBody", playerObject);
		// Planes, pilot, propeller and trails all sit under PlaneBody, the player's
		// invisibleObject; the flash point and the boost are direct children of the player.
		player.planes = Children(player.invisibleObject, "Plane", 3);
		player.character = Go("Pilot", player.invisibleObject);
		player.propeller = new GameObject[] { Go("Propeller", player.invisibleObject) };
		player.flashPoint = Go("FlashPoint", playerObject).transform;
		// Explosion is a root object and, like Boost, starts inactive.
		player.explosion = Go("Explosion", null, false);
		player.boost = Go("Boost", playerObject, false);
		player.tutorial = Label("Tutorial", playerObject, "Drag to steer").gameObject;
		player.trails = new Trail[] { Go("TrailLeft", player.invisibleObject).AddComponent<Trail>(), Go("TrailRight", player.invisibleObject).AddComponent<Trail>() };

		CameraFollow follow = Go("Main Camera", null, true, typeof(Camera)).AddComponent<CameraFollow>();
		follow.play = player;
		follow.trans = playerObject.transform;
		// Camera offset: 3 up and 10 behind the player.
		follow.offset = new Vector3(0, 3, -10);

		// the track: start pieces in the scene, themes and their pools
		SegmentManager segments = Go("SegmentManager", null).AddComponent<SegmentManager>();
		for (int i = 0; i < 3; i++)
		{
			Segment segment = MakeSegment("StartSegment" + (i + 1), segments.gameObject, 40f);
			segment.startSegment = true;
			// Start segments sit at z = 0, 40 and 80, so the start track runs unbroken from 0 to
			// 120.
			segment.transform.position = new Vector3(0, 0, 40 * i);
			// Only the first start segment gets the TakeOff collider (at local z 10) and the
			// LandeBahn object.
			if (i == 0)
			{
				Go("TakeOff", segment.gameObject, true, typeof(BoxCollider)).transform.localPosition = new Vector3(0, 0, 10);
				Go("LandeBahn", segment.gameObject, true, typeof(LandeBahnStart));
			}
		}
		// Pooled segments are built with no parent, so each is a root that Pool can make into a
		// prefab; theme A has two pieces, and theme B has a start, two middles and an end.
		GameObject poolA = Pool("Pool_CanyonA", MakePooledSegment("CanyonA1", null, 40f), MakePooledSegment("CanyonA2", null, 40f));
		GameObject poolB = Pool("Pool_CanyonB", MakePooledSegment("CanyonBStart", null, 40f), MakePooledSegment("CanyonB1", null, 40f), MakePooledSegment("CanyonB2", null, 40f), MakePooledSegment("CanyonBEnd", null, 40f));
		SegmentNode themeA = Go("ThemeA", null).AddComponent<SegmentNode>();
		// Themes are numbered 0 and 1, and each has LengthMin 2.
		themeA.number = 0;
		themeA.poolPrefab = poolA.transform;
		themeA.LengthMin = 2;
		themeA.segmentNames = new string[] { "CanyonA1", "CanyonA2" };
		SegmentNode themeB = Go("ThemeB", null).AddComponent<SegmentNode>();
		themeB.number = 1;
		themeB.poolPrefab = poolB.transform;
		themeB.LengthMin = 2;
		// Only theme B has start and end pieces, and their names are kept out of segmentNames;
		// every name matches the name of a pooled object.
		themeB.hasStartAndEnd = true;
		themeB.startElements = new string[] { "CanyonBStart" };
		themeB.endElements = new string[] { "CanyonBEnd" };
		themeB.segmentNames = new string[] { "CanyonB1", "CanyonB2" };
		// Pool_Misc holds one plain object named Flash, without the Flash component.
		Pool("Pool_Misc", Go("Flash", null));

		// HUD
		GameObject hud = Go("HUD", null);
		// Every counter exposes its label through a field named coinCounter, even the distance,
		// lifes and level counters.
		Go("CoinCounter", hud).AddComponent<CoinCointer>().coinCounter = Label("CoinsLabel", hud);
		Go("DistanceCounter", hud).AddComponent<DistanceCointer>().coinCounter = Label("DistanceLabel", hud);
		Go("LifeCounter", hud).AddComponent<LifeCounter>().coinCounter = Label("LifesLabel", hud);
		Go("MagnetCounter", hud).AddComponent<MagnetCounter>().coinCounter = Label("MagnetsLabel", hud);
		Go("DoubleCounter", hud).AddComponent<DoubleCounter>().coinCounter = Label("DoublersLabel", hud);
		Go("StarCounter", hud).AddComponent<StarCounter>().coinCounter = Label("StarsLabel", hud);
		Go("LevelCounter", hud).AddComponent<LevelCounter>().coinCounter = Label("LevelLabel", hud);
		// Each scale indicator carries a UISprite, an Animator and its own script.
		Go("MagnetScale", hud, true, typeof(UISprite), typeof(Animator), typeof(MagnetScale));
		Go("DoubleScale", hud, true, typeof(UISprite), typeof(Animator), typeof(DoubleScale));
		GameObject buttons = Go("ButtonInput", hud, true, typeof(ButtonInput));
		foreach (string name in new string[] { "MagnetButton", "DoubleButton", "StarButton", "FuelButton" })
		{
			// Four buttons, each with UIButton, ClickSound and CheckButton.
			Button(name, buttons).AddComponent<CheckButton>();
		}
		Go("GestureInput", null, true, typeof(GestureInput));
		Go("MiniGestureRecognizer", null, true, typeof(MiniGestureRecognizer));
		Go("GamePopUps", null, true, typeof(GamePopUps));

		// popups: pause, death and the rescue offer
		PopUpManager popUps = Go("PopUpManager", null).AddComponent<PopUpManager>();
		popUps.popUps = new GameObject[6];
		// The game fills PAUSE, DEAD and NOTENOUGHCOINS; NONE, QUIT and INFO stay null.
		popUps.popUps[(int)PopUpManager.PopUpTypes.PAUSE] = Label("PausePopUp", popUps.gameObject, "Pause", false).gameObject;
		// The death popup starts inactive, with the Animator that its DeadPopUp uses as anim.
		GameObject deadObject = Go("DeadPopUp", popUps.gameObject, false, typeof(Animator));
		DeadPopUp dead = deadObject.AddComponent<DeadPopUp>();
		dead.anim = deadObject.GetComponent<Animator>();
		dead.currentRecord = Label("DeadDistance", deadObject);
		dead.bestRecord = Label("DeadBest", deadObject);
		dead.coins = Label("DeadCoins", deadObject);
		dead.newRecord = Label("DeadNewRecord", deadObject, "New record!");
		dead.crashed = Label("DeadCrashed", deadObject, "Crashed");
		dead.nofuel = Label("DeadNoFuel", deadObject, "Out of fuel");
		dead.rescue = Button("RescueOffer", deadObject);
		popUps.popUps[(int)PopUpManager.PopUpTypes.DEAD] = deadObject;
		// The rescue offer label takes the NOTENOUGHCOINS slot.
		popUps.popUps[(int)PopUpManager.PopUpTypes.NOTENOUGHCOINS] = Label("RescuePopUp", popUps.gameObject, "Watch a video to go on?", false).gameObject;

		MessagerManager messages = Go("MessagerManager", null).AddComponent<MessagerManager>();
		// The labels go white, green, red, the same order as FontColor.
		messages.message = new UILabel[] { Label("MessageWhite", messages.gameObject, "", false), Label("MessageGreen", messages.gameObject, "", false), Label("MessageRed", messages.gameObject, "", false) };
		// UIWidget is listed before Flash, so it is already on the object whenever Flash.Awake
		// fetches it.
		Go("ScreenFlash", null, true, typeof(UIWidget), typeof(Flash));
		Sounds();
		Go("CameraFade", null, true, typeof(CameraFade));
	}
}
