// The game's three scenes in build order, built in code as the editor would have saved them: only the
// objects, names, tags, components, child order and field values that the scripts find, get or are given.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The list index is the build index that Engine.Load and Application.loadedLevel use: Loading
	/// is 0, MainMenu 1, Level 2. Clearing first keeps a second call from adding duplicates.
	/// </summary>
	public static void Register()
	{
		Engine.scenes.Clear();
		Engine.scenes.Add(("Loading", Loading));
		Engine.scenes.Add(("MainMenu", MainMenu));
		Engine.scenes.Add(("Level", Level));
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from the parent: the
	/// destroyer made at z -12 under the car stays 12 behind it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The collider is what lets Commands.Touch reach the object; its default size is 1 x 1 x 1.
	/// </summary>
	static GameObject Button(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// center shifts the box along z only: a box given z 28 under an object at z 0 spans z 27.5 to
	/// 28.5 when its depth is 1.
	/// </summary>
	static BoxCollider Box(GameObject go, float width, float height, float depth, bool trigger, float z = 0)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		box.center = new Vector3(0, 0, z);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Reuses an Animation already on the object, so several calls give it several clips; naming a
	/// clip twice replaces its length and appends its events.
	/// </summary>
	static Animation Clip(GameObject go, string name, float length, params (float, string)[] events)
	{
		Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		animation.AddClip(name, length, events);
		return animation;
	}

	/// <summary>
	/// shown false hides only the renderer; the object stays active, so it is still found and
	/// updated.
	/// </summary>
	static GameObject Sprite(string name, GameObject parent, bool shown = true)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<SpriteRenderer>().enabled = shown;
		return go;
	}

	static GameObject Text(string name, GameObject parent, string text)
	{
		GameObject go = Make(name, parent);
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		mesh.color = new Color(0.5f, 0.5f, 0.5f, 1);
		return go;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main looks for; cameras made without it stay untagged.
	/// </summary>
	static void Camera(string name, float x, float y, float z, string tag = "Untagged")
	{
		Make(name, null, x, y, z, tag).AddComponent<Camera>();
	}

	static void Loading()
	{
		// The loader's DontDestroyOnLoad script gets the bar, starting empty at fill 0, and the
		// panel, both as the loader's children.
		GameObject loader = Make("Loader");
		DontDestroyOnLoad screen = loader.AddComponent<DontDestroyOnLoad>();
		screen.loadingBar = Make("LoadingBar", loader);
		screen.loadingBar.AddComponent<Image>().fillAmount = 0;
		screen.loadingPanel = Make("LoadingPanel", loader);
		Make("ZenvirixCMS").AddComponent<ZenvirixCMS>();
		Camera("Main Camera", 0, 0, -10, "MainCamera");
	}

	static void Fader()
	{
		GameObject fader = Make("ScreenFader");
		fader.AddComponent<GUITexture>().color = Color.black;
		fader.AddComponent<SceneFadeInOut>();
	}

	static void MainMenu()
	{
		Fader();
		Make("PhoneSpecificationCheck").AddComponent<PhoneSpecificationCheck>();
		Make("GlobalVariables").AddComponent<GlobalVariables>();
		GameObject sound = Make("Sound");
		sound.AddComponent<SoundManager>();
		// Eleven AudioSource children under Sound, one for each name.
		foreach (string name in new[] { "ThemeSound", "ButtonSound", "CountDownSound", "CarTurnSound", "BatteryCollectSound", "BatteryLowSound", "CarCrashSound", "MenuAppearSound", "HighScoreSound", "BatteryExhaustedSound", "CarEngineSound" })
		{
			Make(name, sound).AddComponent<AudioSource>();
		}
		GameObject play = Button("PlayButton");
		play.transform.localScale = new Vector3(1.65f, 1.65f, 0);
		play.AddComponent<PlayButton>();
		Make("Tree1").AddComponent<PositioningTreesForAnimationMainMenu>();
		Make("Tree2").AddComponent<PositioningTreesForAnimationMainMenu>();
		GameObject character = Button("Character", null, -4, -2);
		character.AddComponent<Animator>();
		character.AddComponent<AnimatedCharacterScritpt>();
		Button("AchievementsButton", null, 6, -3).AddComponent<AchievementsButton>();
		Button("LeaderBoardButton", null, 7, -3).AddComponent<LeaderBoardButton>();
		GameObject music = Button("MusicButton", null, 6, 3);
		music.AddComponent<MusicButton>().musicOff = Sprite("MusicOff", music);
		GameObject soundButton = Button("SoundButton", null, 7, 3);
		soundButton.AddComponent<SoundButton>().soundOff = Sprite("SoundOff", soundButton);
		// Starts at y 10 with its popup clip; SaveNameButton is its child, so the button moves
		// with it.
		GameObject initials = Make("PopupInitials", null, 0, 10);
		Clip(initials, "PopupInitialsAnimatioon", 0.5f);
		Button("SaveNameButton", initials).AddComponent<SaveNameButton>();
		Make("MainMenuManager").AddComponent<MainMenuManager>();
		Camera("Main Camera", 0, 0, -10, "MainCamera");
	}

	// Lanes lie at x -2.5, 0 and 2.5; a sequence is 30 long. The sequence and floor triggers sit at
	// their far ends, so the ObjectDestroyer behind the car reaches them once the car has passed.
	static GameObject Sequence(string name, GameObject battery, int[] obstacleLanes, int[] batteryLanes)
	{
		// Tagged Sequence, with a trigger 10 wide, covering all three lanes, whose centre lies at
		// z 28 of the 30.
		GameObject sequence = Make(name, null, 0, 0, 0, "Sequence");
		Box(sequence, 10, 4, 1, true, 28);
		foreach (int lane in obstacleLanes) Obstacle(sequence, lane, 15);
		foreach (int lane in batteryLanes) Spawner(sequence, battery, lane, 15);
		// Prefab takes the sequence and its children out of the live list, so nothing in it is
		// found, woken or updated until a copy is made.
		Engine.Prefab(sequence);
		return sequence;
	}

	static void Obstacle(GameObject sequence, int lane, float z)
	{
		// Lanes -1, 0 and 1 give x -2.5, 0 and 2.5. A solid 2 x 2 x 1 box, so meeting the car,
		// which has a Rigidbody, sends OnCollisionEnter rather than OnTriggerEnter.
		Box(Make("Obstacle", sequence, lane * 2.5f, 0, z, "Obstacle"), 2, 2, 1, false);
	}

	static void Spawner(GameObject sequence, GameObject battery, int lane, float z)
	{
		Make("CollectableSpawner", sequence, lane * 2.5f, 0, z).AddComponent<CollectableSpawner>().collectable = battery;
	}

	static void Level()
	{
		GameObject player = Make("PlayerCar", null, 0, 0, 0, "Player");
		// The Rigidbody makes physics test this box against the others, since a pair without any
		// Rigidbody is skipped; lanesDistance equals the 2.5 lane spacing.
		Box(player, 1.5f, 1, 3, false);
		player.AddComponent<Rigidbody>();
		CarMovement car = player.AddComponent<CarMovement>();
		car.lanesDistance = 2.5f;
		car.smooth = 10;
		car.moveDelay = 0.3f;
		car.speedUpDistance = 100;
		Make("Car", player).AddComponent<Animator>();

		GameObject mainCamera = Make("Main Camera", null, 0, 5, -10, "MainCamera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraTracksPlayer>();
		// Untagged, so Camera.main still finds Main Camera.
		Camera("AdditionalCamera", 0, 100, 0);
		Make("AnimationHolder").AddComponent<Animator>();
		GameObject lights = Make("CarLights");
		Clip(lights, "CarLightsBlink", 1);
		Make("Headlight", lights).AddComponent<Light>();

		GameObject gauge = Make("BatteryIndicator", Make("BatteryIndicatorHolder"));
		BatteryScript battery = gauge.AddComponent<BatteryScript>();
		battery.bateryLevelLossTime = 5;
		// Eight notches. Each BatteryNotchN holds a Notch with the increase clip and a sprite, and
		// the array fills BatteryNotch1 to 8 in order.
		var notches = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			notches[i] = Make("BatteryNotch" + (i + 1), gauge);
			GameObject notch = Make("Notch", notches[i]);
			Clip(notch, "BatteryIncreaseAnimation", 0.3f);
			Sprite("NotchSprite", notch);
		}
		battery.BatteryNotch1 = notches[0];
		battery.BatteryNotch2 = notches[1];
		battery.BatteryNotch3 = notches[2];
		battery.BatteryNotch4 = notches[3];
		battery.BatteryNotch5 = notches[4];
		battery.BatteryNotch6 = notches[5];
		battery.BatteryNotch7 = notches[6];
		battery.BatteryNotch8 = notches[7];
		battery.BatteryPic = Make("BatteryPic", gauge);
		Clip(battery.BatteryPic, "BatteryAnimation", 1);

		GameObject counter = Make("DistanceCounter");
		counter.AddComponent<DistanceCounter>();
		// Nine digit texts, Digit0 to Digit8, each starting at "0".
		for (int i = 0; i < 9; i++) Text("Digit" + i, counter, "0");

		GameObject buttons = Make("InGameButtons");
		GameObject pauseButton = Button("PauseButton", buttons);
		PauseButton pause = pauseButton.AddComponent<PauseButton>();
		Sprite("PauseIcon", pauseButton);
		// The play icon starts hidden beside the shown pause icon.
		Sprite("PlayIcon", pauseButton, false);

		GameObject countdown = Make("Countdown");
		// playAutomatically makes loading the Level start this clip. Sound events at 0.1, 1.1 and
		// 2.1 s and StartGame at 3.1 s all fall before the 3.2 s end, so each fires; with 0.02 s
		// frames, StartGame comes about 155 frames after the load.
		Clip(countdown, "Countdown", 3.2f, (0.1f, "PlayCountDownSound"), (1.1f, "PlayCountDownSound"), (2.1f, "PlayCountDownSound"), (3.1f, "StartGame")).playAutomatically = true;
		countdown.AddComponent<Countdown>();

		// At y 120 the popup starts far above the Main Camera at y 5.
		GameObject popup = Make("Popup", null, 0, 120, 0);
		// These events go to every script on the popup: PlayMenuAppearSound at 0.05 s and
		// GameUnpause at 0.3 s.
		Clip(popup, "PopupArriving", 0.6f, (0.05f, "PlayMenuAppearSound"), (0.3f, "GameUnpause"));
		popup.AddComponent<GameUnpauser>().countdownAnimation = countdown;
		Text("GameOverText", popup, "GAME OVER");
		GameObject pauseSprite = Sprite("PauseSprite", popup);
		GameObject gameOverSprite = Sprite("GameOverSprite", popup);
		// The game-over sprite starts inactive while the pause sprite shows.
		gameOverSprite.SetActive(false);
		// Continue and Replay share x 0.92, with Home at -0.92.
		GameObject continueButton = Button("ContinueButton", popup, 0.92f);
		UnpauseGame unpause = continueButton.AddComponent<UnpauseGame>();
		unpause.pauseButton = pauseButton;
		unpause.pausePopup = popup;
		unpause.counter = countdown;
		GameObject replayButton = Button("ReplayButton", popup, 0.92f);
		replayButton.AddComponent<ReplayLevel>();
		GameObject homeButton = Button("HomeButton", popup, -0.92f);
		homeButton.AddComponent<BackToMainMenuButton>();
		Text("HighScore", popup, "");
		Text("MetersText", popup, "");
		GameObject fireworks = Make("Fireworks", popup);
		fireworks.AddComponent<ParticleSystem>();
		GameObject highscoreAnimation = Make("HighscoreAnimation", popup);
		Clip(highscoreAnimation, "HighscoreAnimation", 1);
		// PauseButton and LevelManager get the same popup and buttons.
		pause.pausePopup = popup;
		pause.continueButton = continueButton;
		pause.replayButton = replayButton;

		LevelManager manager = Make("LevelManager").AddComponent<LevelManager>();
		manager.player = player;
		manager.gameOver = popup;
		manager.battery = gauge;
		manager.continueButton = continueButton;
		manager.replayButton = replayButton;
		manager.fireworks = fireworks;
		manager.highscoreAnimation = highscoreAnimation;
		manager.homeButton = homeButton;
		manager.pauseSprite = pauseSprite;
		manager.gameOverSprite = gameOverSprite;
		// Scripts run each frame in the order their objects were made, so this fader's scripts run
		// after LevelManager's.
		Fader();

		// A 1 x 1 x 1 trigger tagged Collectable, worth amount 1. Its particle and
		// animation-holder children leave the live list with it when Prefab runs.
		GameObject batteryPrefab = Make("Battery", null, 0, 0, 0, "Collectable");
		Box(batteryPrefab, 1, 1, 1, true);
		BatteryPrefabScript pickup = batteryPrefab.AddComponent<BatteryPrefabScript>();
		pickup.amount = 1;
		pickup.batteryParticle = Make("BatteryParticle", batteryPrefab);
		pickup.batteryParticle.AddComponent<ParticleSystem>();
		Clip(Make("BatteryAnimationHolder", batteryPrefab), "BatteryCollectAnimation", 0.5f);
		Engine.Prefab(batteryPrefab);
		GameObject floor = Make("Floor", null, 0, 0, 0, "Floor");
		// The floor trigger sits at z 29.5, at the far end of a 30-long piece and just past the
		// sequence trigger at 28.
		Box(floor, 10, 4, 1, true, 29.5f);
		Engine.Prefab(floor);

		Make("SequencesCollection");
		Make("FloorCollection");
		// Its own Rigidbody is needed because the sequence and floor triggers have none. It meets
		// a sequence placed at z s, whose trigger is at s + 28, while the car is between s + 39
		// and s + 41, since two 1-deep boxes overlap only when their centres are less than 1
		// apart.
		GameObject destroyer = Make("ObjectDestroyer", player, 0, 0, -12);
		Box(destroyer, 10, 4, 1, true);
		destroyer.AddComponent<Rigidbody>();
		ObjectDestroyer track = destroyer.AddComponent<ObjectDestroyer>();
		// The start sequence holds no obstacle and no battery.
		track.startSequence = Sequence("StartSequence", batteryPrefab, new int[0], new int[0]);
		// Placed at z 30: the tutorial's prompts lie at z 33 (left), 41 (right) and 48 (battery).
		GameObject tutorial = Sequence("TutorialSequence", batteryPrefab, new int[0], new int[0]);
		// Relative to the tutorial's start, the middle-lane obstacle is at 8, the left-lane one at
		// 16 and the middle battery at 20. That puts them at z 38, 46 and 50, each a few units
		// past its prompt.
		Obstacle(tutorial, 0, 8);
		Obstacle(tutorial, -1, 16);
		Spawner(tutorial, batteryPrefab, 0, 20);
		// Obstacle and Spawner made new live objects after Sequence had already run Prefab, so
		// Prefab runs again to take them out.
		Engine.Prefab(tutorial);
		track.tutorialSequence = tutorial;
		// Each sequence blocks one lane, holds a battery in another and leaves the third empty, so
		// taking or skipping a battery is the player's choice.
		track.sequences = new[]
		{
			Sequence("Sequence1", batteryPrefab, new[] { 1 }, new[] { -1 }),
			Sequence("Sequence2", batteryPrefab, new[] { -1 }, new[] { 1 }),
			Sequence("Sequence3", batteryPrefab, new[] { 0 }, new[] { -1 }),
		};
		// The track has a single floor prefab.
		track.floor = new[] { floor };

		// These full-width triggers have no Rigidbody, so only the car's Rigidbody makes them
		// fire.
		Box(Make("TurnLeftTutorial", null, 0, 0, 33, "Tutorial"), 10, 4, 1, true).gameObject.AddComponent<TurnLeftTutorial>();
		Box(Make("TurnRightTutorial", null, 0, 0, 41, "Tutorial"), 10, 4, 1, true).gameObject.AddComponent<TurnRightTutorial>();
		Box(Make("BatteryCollectTutorialPause", null, 0, 0, 48, "Tutorial"), 10, 4, 1, true).gameObject.AddComponent<BatteryCollectTutorialPause>();
		foreach (string name in new[] { "TurnLeftTutorialClickHolder", "TurnRightTutorialClickHolder" })
		{
			// Both click holders and the battery holder start at y 100, tagged Tutorial.
			GameObject holder = Make(name, null, 0, 100, 0, "Tutorial");
			holder.AddComponent<TutorialScaleAndPositioning>();
			Clip(Make("TutorialClick", holder), "TutorialClick", 0.5f);
		}
		GameObject batteryHolder = Make("TutorialBatteryHolder", null, 0, 100, 0, "Tutorial");
		Clip(Make("TutorialBattery", batteryHolder), "TutorialBattery", 0.5f);
	}
}
