/*
 * Plays the game through its scenes with the Play helpers and checks each feature's outcome from
 * live objects, saved PlayerPrefs, game statics and the engine's log. Each test gets a fresh
 * engine from the Play constructor, then drives it with Do commands such as waits, taps, clicks
 * and keys, so every assertion depends on simulated time elapsed since launch. Several tests call
 * Start again midway to replay from a new launch under other settings, and Said counts matching
 * log lines across the whole test.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, played through the scenes of player/ as a person would.
public class JobTests : Play
{
	[Fact]
	public void LoadingScreenShowsAfterTheDelayThenOpensTheMenu()
	{
		DontDestroyOnLoad loading = Get<DontDestroyOnLoad>("Loader");
		Assert.False(loading.loadingBar.activeSelf || loading.loadingPanel.activeSelf);
		// Times add up from launch: the bar is still hidden at 2.9 s and shown by 4.1 s, with its
		// fill between 0.7 and 0.9 and the level still 0; level 1 is loaded by 6.1 s.
		Do("wait 2.9");
		Assert.False(loading.loadingBar.activeSelf);
		Do("wait 0.2", "wait 1");
		Assert.True(loading.loadingBar.activeSelf && loading.loadingPanel.activeSelf);
		Assert.InRange(loading.loadingBar.GetComponent<Image>().fillAmount, 0.7f, 0.9f);
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void DeviceCheckPicksTheResolutionOnFirstLaunchAndAppliesItLater()
	{
		// After 9 s on the default 1920 by 1080 host, 1280 by 720 is stored and the width is
		// applied.
		Do("wait 7", "wait 2");
		Assert.Equal((1280, 720), (PlayerPrefs.GetInt("GPWidth"), PlayerPrefs.GetInt("GPHeight")));
		Assert.Equal(1280, Screen.width);

		// A fresh Start at 30 fps on a 1024 by 768 screen stores 640 by 480 instead, with the
		// MainMenu scene announced twice within 9 s.
		Start();
		Do("fps 30", "screen 1024 768", "wait 9");
		Assert.Equal((640, 480), (PlayerPrefs.GetInt("GPWidth"), PlayerPrefs.GetInt("GPHeight")));
		Assert.Equal(2, Said("scene MainMenu"));
		Assert.Equal((640, 480), (Screen.width, Screen.height));
		// The host screen goes back to 1920 by 1080 and the player visits Level and returns home,
		// yet the resolution stays at the stored 640 by 480.
		Do("screen 1920 1080", "click PlayButton", "wait 3", "click HomeButton", "wait 0.1");
		Assert.Equal((640, 480), (Screen.width, Screen.height));

		Start();
		// At 933 by 700 the stored size is the screen's own.
		Do("fps 30", "screen 933 700", "wait 12");
		Assert.Equal((933, 700), (PlayerPrefs.GetInt("GPWidth"), PlayerPrefs.GetInt("GPHeight")));
		Assert.Equal(2, Said("scene MainMenu"));
	}

	[Fact]
	public void PlayButtonShowsTheAdsFadesOutAndStartsTheRunAndEscapeQuits()
	{
		// By 11 s the start interstitial has been asked for once and the fader is off.
		Do("wait 11");
		Assert.Equal(1, Said("native: ShowStartInterstitial(3)"));
		Assert.False(Get<GUITexture>("ScreenFader").enabled);
		Do("click PlayButton", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		// One second after Play the Level scene is loaded and the fader is part-way, its alpha
		// between 0.5 and 0.95.
		Assert.InRange(Get<GUITexture>("ScreenFader").color.a, 0.5f, 0.95f);
		Do("wait 1.5", "click HomeButton", "wait 0.1");
		// Going home does not ask for the start interstitial again, and by then the banner has
		// been asked for three times.
		Assert.Equal(1, Said("scene Level"));
		Assert.Equal(1, Said("native: ShowStartInterstitial(3)"));
		Assert.Equal(3, Said("native: ShowBanner(1)"));
		// Escape on the menu sets the engine's quit flag.
		Do("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MusicAndSoundButtonsToggleAndSaveTheirSetting()
	{
		// Each click flips the music flag, the MusicOff sprite, the theme source and the saved
		// Music value between 0 and 1.
		Do("wait 7", "click MusicButton");
		Assert.False(SoundManager.music);
		Assert.True(Get<SpriteRenderer>("MusicOff").enabled);
		Assert.False(SoundManager.themeSound.audio.enabled || SoundManager.themeSound.audio.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Do("click MusicButton");
		Assert.True(SoundManager.music && SoundManager.themeSound.audio.isPlaying && !Get<SpriteRenderer>("MusicOff").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));

		Do("click SoundButton");
		Assert.False(SoundManager.sound);
		// Turning sound off disables every AudioSource under the Sound object.
		Assert.All(Find("Sound").GetComponentsInChildren<AudioSource>(), s => Assert.False(s.enabled));
		Assert.True(Get<SpriteRenderer>("SoundOff").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		// A press that leaves the button before release is not a click, so the setting stays off.
		Do("press SoundButton", "leave SoundButton", "release SoundButton");
		Assert.False(SoundManager.sound);
		Do("click SoundButton");
		Assert.True(SoundManager.sound && SoundManager.buttonSound.audio.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void CarDrivesChangesLanesOnTapsAndSpeedsUp()
	{
		// Cruise disables the car's collider, so the drive is never cut short by a crash.
		Cruise();
		float z = Z;
		Do("wait 1");
		// In one second the car covers more than 12 units, and the camera trails it by 10 on z.
		Assert.True(Z > z + 12);
		Assert.Equal(Z - 10, Find("Main Camera").transform.position.z, 3);
		Do("show Main Camera");
		Assert.Contains(Engine.log, l => l.StartsWith("> Main Camera active"));
		// Two right taps half a second apart end in lane 1 at x near 2.5; lanes sit 2.5 units
		// apart, which DriveEmptyLanes also assumes.
		Do("tap 0.8", "wait 0.5", "tap 0.8", "wait 1");
		Assert.Equal(1, Car.lane);
		Assert.InRange(Find("PlayerCar").transform.position.x, 2.4f, 2.5f);
		// Two back-to-back left taps move one lane, from 1 to 0; the next two, spaced by 0.5 s,
		// end in lane -1.
		Do("tap 0.2", "tap 0.2");
		Assert.Equal(0, Car.lane);
		Do("wait 0.5", "tap 0.2", "wait 0.5", "tap 0.2", "wait 0.5");
		Assert.Equal(-1, Car.lane);
		// The drive distance is the whole part of the car's z, and speed starts at 13.
		Assert.Equal((int)Z, GlobalVariables.driveDistance);
		Assert.Equal(13, GlobalVariables.speed);
		// Lowering speedUpDistance to 10 brings speed-ups within seconds: 13 rises into 15 to 18
		// in 2 s and reads 25 after 8 more.
		Car.speedUpDistance = 10;
		Do("wait 2");
		Assert.InRange(GlobalVariables.speed, 15, 18);
		Do("wait 8");
		Assert.Equal(25, GlobalVariables.speed);
	}

	[Fact]
	public void TrackLaysSequencesAheadAndClearsWhatThePlayerPassed()
	{
		// Tutorial set to 1 keeps the tutorial out of this run.
		PlayerPrefs.SetInt("Tutorial", 1);
		Do("wait 7", "click PlayButton", "wait 0.1");
		Transform sequences = Find("SequencesCollection").transform;
		// The first three sequences start at z 0, 30 and 60, led by StartSequence, with three
		// floor pieces.
		Assert.Equal(new[] { 0f, 30, 60 }, new[] { sequences.GetChild(0).position.z, sequences.GetChild(1).position.z, sequences.GetChild(2).position.z });
		Assert.Equal("StartSequence", sequences.GetChild(0).name);
		Assert.Equal(3, Find("FloorCollection").transform.children.Count);
		Do("wait 3.1");
		Get<BoxCollider>("PlayerCar").enabled = false;
		// A destroyed battery compares equal to null through Object's operator, so each one is
		// paired with its z while it is live.
		var batteries = System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("Collectable"), b => (b, b.transform.position.z));
		Do("wait 4.5");
		// After 4.5 s more the oldest sequence is gone and a new one sits at 90 with a floor piece
		// there; batteries more than 12 units behind the car are destroyed and the others are not.
		Assert.Equal(new[] { 30f, 60, 90 }, new[] { sequences.GetChild(0).position.z, sequences.GetChild(1).position.z, sequences.GetChild(2).position.z });
		Assert.Contains(Find("FloorCollection").transform.children, f => f.position.z == 90);
		Assert.Contains(batteries, x => x.b == null);
		Assert.All(batteries, x => Assert.Equal(x.z < Z - 12, x.b == null));

		// With Tutorial not set after this Start, the tutorial sequence is laid second, between
		// two start sequences, and the third still starts at z 60.
		Start();
		Do("wait 7", "click PlayButton", "wait 0.1");
		sequences = Find("SequencesCollection").transform;
		Assert.Equal(new[] { "StartSequence", "TutorialSequence", "StartSequence" }, new[] { sequences.GetChild(0).name, sequences.GetChild(1).name, sequences.GetChild(2).name });
		Assert.Equal(60, sequences.GetChild(2).position.z);
	}

	[Fact]
	public void BatteryGaugeLosesANotchEachPeriodWarnsAtTheEndAndEndsTheRun()
	{
		Run();
		BatteryScript gauge = Get<BatteryScript>("BatteryIndicator");
		// DriveEmptyLanes steers clear of every battery, so the gauge only runs down: 8 notches at
		// 1 s, 7 at 5.1 s, 3 at 25.1 s, 2 at 30.1 s and the car dead by 41.1 s, about one notch
		// each 5 s.
		DriveEmptyLanes(1);
		Assert.Equal(8, gauge.lastBatteryBarIndex);
		DriveEmptyLanes(4.1f);
		Assert.Equal(7, gauge.lastBatteryBarIndex);
		// The lost notch's inner sprite is fully transparent, and the low-battery animation and
		// sound start only once 2 notches are left.
		Assert.Equal(0, gauge.BatteryNotch8.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color.a);
		Assert.False(gauge.BatteryPic.animation["BatteryAnimation"].playing);
		DriveEmptyLanes(20);
		Assert.Equal(3, gauge.lastBatteryBarIndex);
		Assert.Equal(0, SoundManager.batteryLowSound.audio.plays);
		DriveEmptyLanes(5);
		Assert.Equal(2, gauge.lastBatteryBarIndex);
		Assert.True(gauge.BatteryPic.animation["BatteryAnimation"].playing);
		Assert.True(SoundManager.batteryLowSound.audio.isPlaying);
		DriveEmptyLanes(11);
		// Running out ends the run with the OutOfGas trigger, the game-over sprite and one
		// exhausted sound.
		Assert.True(Car.dead);
		Assert.Equal("OutOfGas", Get<Animator>("Car").trigger);
		Assert.True(Get<SpriteRenderer>("GameOverSprite").enabled);
		Assert.Equal(1, SoundManager.batteryExhaustedSound.audio.plays);
	}

	[Fact]
	public void DrivingIntoABatteryCollectsIt()
	{
		Run();
		GameObject battery = Find("Battery");
		// Toward steers to the battery's side of the road; 3.5 s later it has been taken once with
		// its particles and sound, and the gauge time is between 39 and 40.
		Do(Toward(battery.transform.position.x), "wait 3.5");
		Assert.Equal(1, GlobalVariables.batteriesCollected);
		Assert.Equal(1, battery.GetComponent<BatteryPrefabScript>().batteryParticle.particleSystem.plays);
		Assert.Equal(1, SoundManager.batteryCollectSound.audio.plays);
		Assert.InRange(Get<BatteryScript>("BatteryIndicator").time, 39, 40);
		Assert.False(Car.dead);
	}

	[Fact]
	public void CounterShowsDistanceAndBatteryDigitsWithCaps()
	{
		Do("wait 7", "click PlayButton", "wait 0.1");
		GlobalVariables.driveDistance = 1204;
		GlobalVariables.batteriesCollected = 37;
		Do("wait 0.02");
		Transform counter = Find("DistanceCounter").transform;
		// Digits reads children from index to down to index from, so child 0 holds the last digit:
		// 1204 gives children 5 to 0 as 0, 0, 1, 2, 0, 4, and children 6 to 8 hold the battery
		// count.
		string Digits(int from, int to) { string s = ""; for (int i = to; i >= from; i--) s += counter.GetChild(i).GetComponent<TextMesh>().text; return s; }
		Assert.Equal("001204", Digits(0, 5));
		Assert.Equal("037", Digits(6, 8));
		// Child 2 holds the 2 of 1204 and is white; child 1 holds a 0 and child 8 the leading 0 of
		// 037, and neither is white.
		Assert.Equal(Color.white, counter.GetChild(2).GetComponent<TextMesh>().color);
		Assert.NotEqual(Color.white, counter.GetChild(1).GetComponent<TextMesh>().color);
		Assert.NotEqual(Color.white, counter.GetChild(8).GetComponent<TextMesh>().color);
		// Values too long for their digits show as all nines, 999999 for distance and 999 for
		// batteries.
		GlobalVariables.driveDistance = 1000000;
		GlobalVariables.batteriesCollected = 1000;
		Do("wait 0.02");
		Assert.Equal("999999999", Digits(0, 8));
	}

	[Fact]
	public void CrashEndsTheRunAndShowsTheGameOverPopup()
	{
		Run();
		HitObstacle();
		Assert.True(Car.dead && GlobalVariables.gameOver);
		Assert.Equal(0, GlobalVariables.speed);
		Assert.Equal(1, Said("vibrate"));
		Assert.Equal(1, Said("native: ShowInterstitial(2)"));
		Assert.Equal(1, GlobalVariables.gamesPlayed);
		Assert.Equal(1, SoundManager.carCrashSound.audio.plays);
		string meters = GlobalVariables.driveDistance.ToString();
		Assert.Equal(meters, Get<TextMesh>("MetersText").text);
		// This run's distance becomes the high score and InGameButtons is gone at once; the popup
		// and fireworks follow within 2 s.
		Assert.Equal(GlobalVariables.driveDistance, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("High Score: " + meters, Get<TextMesh>("HighScore").text);
		Assert.Null(Find("InGameButtons"));
		Do("wait 2");
		Assert.True(LevelManager.popupActive);
		Assert.Equal(1, Get<ParticleSystem>("Fireworks").plays);

		Start();
		// With a stored high score of 999 that the run does not beat, the text keeps 999 and no
		// fireworks play.
		PlayerPrefs.SetInt("HighScore", 999);
		Run();
		HitObstacle();
		Do("wait 2");
		Assert.Equal("High Score: 999", Get<TextMesh>("HighScore").text);
		Assert.Equal(0, Get<ParticleSystem>("Fireworks").plays);
	}

	[Fact]
	public void PauseStopsTheRunAndContinueResumesItAfterTheCountdown()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		// Escape and the pause command given 1 s after Play, during the countdown, leave the game
		// unpaused; the countdown sound has played three times by 3.2 s.
		Do("wait 7", "click PlayButton", "wait 1", "key Escape", "pause");
		Assert.False(GlobalVariables.gamePaused);
		Do("wait 2.2");
		Assert.Equal(3, SoundManager.countDownSound.audio.plays);
		Assert.True(SoundManager.carEngineSound.audio.isPlaying);
		// Pausing holds the car's z, stops the engine sound, sets the animation holder's speed to
		// 0, and shows the popup and the play icon.
		Do("click PauseButton");
		float z = Z, speed = GlobalVariables.speed;
		Do("wait 1");
		Assert.True(GlobalVariables.gamePaused && !GlobalVariables.gameStarted && !Car.enabled);
		Assert.Equal(z, Z);
		Assert.True(Get<SpriteRenderer>("PlayIcon").enabled && !Get<SpriteRenderer>("PauseIcon").enabled);
		Assert.False(SoundManager.carEngineSound.audio.isPlaying);
		Assert.Equal(0, Get<Animator>("AnimationHolder").speed);
		Assert.True(LevelManager.popupActive);
		// Continue hides the popup and starts the countdown; z is still held 1 s later, and 2.5 s
		// on the run resumes at its old speed after three more countdown sounds.
		Do("click ContinueButton", "wait 1");
		Assert.False(LevelManager.popupActive);
		Assert.True(Get<SpriteRenderer>("PauseIcon").enabled && !Get<SpriteRenderer>("PlayIcon").enabled);
		Assert.True(Find("Countdown").animation["Countdown"].playing);
		Assert.Equal(z, Z);
		Do("wait 2.5");
		Assert.True(GlobalVariables.gameStarted && !GlobalVariables.gamePaused && Car.enabled);
		Assert.Equal(speed, GlobalVariables.speed);
		Assert.Equal(1, Get<Animator>("AnimationHolder").speed);
		Assert.True(Z > z);
		Assert.True(SoundManager.carEngineSound.audio.isPlaying);
		Assert.Equal(6, SoundManager.countDownSound.audio.plays);

		// Escape mid-run pauses with PAUSE as the title, and the pause command after a second
		// countdown pauses the game as well.
		Do("key Escape");
		Assert.True(GlobalVariables.gamePaused);
		Assert.Equal("PAUSE", Get<TextMesh>("GameOverText").text);
		Do("wait 1", "click ContinueButton", "wait 3.5", "pause");
		Assert.True(GlobalVariables.gamePaused && !GlobalVariables.gameStarted && !Car.enabled);
	}

	[Fact]
	public void ReplayRestartsTheLevelAndHomeGoesBackToTheMenu()
	{
		Run();
		HitObstacle();
		// Replay reloads Level with the distance at 0 and the tutorial still marked done, so its
		// prompt is absent; the run starts within 3.2 s and Home returns to level 1.
		Do("click ReplayButton");
		Assert.Equal(2, Said("scene Level"));
		Assert.Equal(0, GlobalVariables.driveDistance);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Null(Find("TurnLeftTutorial"));
		Do("wait 3.2");
		Assert.True(GlobalVariables.gameStarted && Z > 0);
		Do("wait 3", "click HomeButton");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TutorialPausesAtItsPromptsAndIsSavedAsDone()
	{
		// Without the Tutorial key, 6 s after Play the game is paused at the first prompt.
		Do("wait 7", "click PlayButton", "wait 6");
		Assert.True(GlobalVariables.gamePaused && Car.tutorial);
		Transform left = Find("TurnLeftTutorialClickHolder").transform;
		// The left prompt sits at viewport x 0.51 of AdditionalCamera and scales with the main
		// camera's aspect over 1.77.
		Assert.Equal(Get<Camera>("AdditionalCamera").ViewportToWorldPoint(new Vector3(0.51f, 1, 0)).x, left.position.x);
		Assert.Equal(Camera.main.aspect / 1.77f, left.localScale.x);
		float z = Z;
		// A right tap at the left prompt leaves z unchanged; the left tap moves to lane -1 and the
		// game pauses again for the right prompt.
		Do("tap 0.8", "wait 1");
		Assert.Equal(z, Z);
		Do("tap 0.2", "wait 1");
		Assert.Equal(-1, Car.lane);
		Assert.True(GlobalVariables.gamePaused);
		Do("tap 0.8", "wait 0.7");
		Assert.Equal(0, Car.lane);
		Assert.True(GlobalVariables.gamePaused);
		Assert.True(Get<Animation>("TutorialBattery")["TutorialBattery"].playing);
		// Tutorial is saved as done only about 2 s after the last prompt, and a battery is counted
		// 1 s after that.
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		Do("wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.False(Car.tutorial || Car.dead);
		Do("wait 1");
		Assert.Equal(1, GlobalVariables.batteriesCollected);

		// A replay after the tutorial run has no Tutorial-tagged objects and starts with
		// StartSequence.
		Do("wait 3", "click ReplayButton", "wait 0.1");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Tutorial"));
		Assert.Equal("StartSequence", Find("SequencesCollection").transform.GetChild(0).name);
	}

	[Fact]
	public void MenuExtrasRespondToTouches()
	{
		// A press scales the button to 0.9; leaving restores 1 and plays the button sound.
		Do("wait 7", "press AchievementsButton");
		Assert.Equal(0.9f, Find("AchievementsButton").transform.localScale.x);
		Do("leave AchievementsButton");
		Assert.Equal(1f, Find("AchievementsButton").transform.localScale.x);
		Assert.Equal(1, SoundManager.buttonSound.audio.plays);
		foreach (string button in new[] { "AchievementsButton", "LeaderBoardButton" })
		{
			MonoBehaviour script = (MonoBehaviour)Find(button).GetComponent(System.Type.GetType(button + ", Game"));
			// Reads the script's private float field time by reflection: 0 means no click has
			// counted yet, otherwise it holds the time of the last counted click.
			float Unlocked() { return (float)script.GetType().GetField("time", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script); }
			Do("press " + button, "leave " + button, "release " + button);
			Assert.Equal(0, Unlocked());
			Do("click " + button);
			float first = Unlocked();
			Assert.Equal(Time.time, first);
			// A click 1.5 s after the counted one is ignored and one at 1.8 s counts, so the wait
			// between counted clicks lies between those two.
			Do("wait 1.5", "click " + button);
			Assert.Equal(first, Unlocked());
			Do("wait 0.3", "click " + button);
			Assert.Equal(Time.time, Unlocked());
			Assert.Equal(1f, Find(button).transform.localScale.x);
		}

		// The save-name click plays the initials popup backwards, at speed -1, and leaves the
		// button at full scale.
		Do("click SaveNameButton");
		AnimationState popup = Find("PopupInitials").animation["PopupInitialsAnimatioon"];
		Assert.True(popup.playing);
		Assert.Equal(-1, popup.speed);
		Assert.Equal(1f, Find("SaveNameButton").transform.localScale.x, 3);

		var triggers = new System.Collections.Generic.SortedSet<string>();
		// Twenty clicks gather each trigger the character was given, with none standing for null;
		// all three animations and at least one click with no trigger are expected.
		for (int i = 0; i < 20; i++)
		{
			Do("click Character");
			triggers.Add(Get<Animator>("Character").trigger ?? "none");
		}
		Assert.Equal(new[] { "Animation1", "Animation2", "Animation3", "none" }, triggers);

		// Tree1's x sits at the left screen edge, and Tree2 at the right edge and the top's y, by
		// the main camera's viewport points.
		Camera cam = Camera.main;
		Assert.Equal(cam.ViewportToWorldPoint(new Vector3(0, 1, 0)).x, Find("Tree1").transform.position.x);
		Assert.Equal(cam.ViewportToWorldPoint(new Vector3(1, 0, 0)).x, Find("Tree2").transform.position.x);
		Assert.Equal(cam.ViewportToWorldPoint(new Vector3(0, 1, 0)).y, Find("Tree2").transform.position.y);
	}

	[Fact]
	public void AdServiceCallsReachTheNativeSideAndItsAnswersAreHandled()
	{
		// Ready answers lead to native show calls carrying the number after the hash, and a direct
		// GetValueFromServer call is logged as a native call; the Failed#2 answer leaves the quit
		// flag unset while Failed#3 sets it.
		Do("send ZenvirixCMS InterstitialStatus Ready#3");
		Assert.Equal(1, Said("native: ShowStartInterstitial(3)"));
		Do("send ZenvirixCMS BannerStatus Ready");
		Assert.True(ZenvirixCMS.bannerReady);
		Assert.Equal(1, Said("native: ShowBanner(1)"));
		Do("send ZenvirixCMS StickeeStatus Ready#4");
		Assert.Equal(1, Said("native: ShowStickeeAds(4)"));
		ZenvirixCMS.Instance.GetValueFromServer(10, 83);
		Assert.Equal(1, Said("native: getValueFromServer(10, 83)"));
		Do("send ZenvirixCMS InterstitialStatus Failed#2");
		Assert.False(Engine.quit);
		Do("send ZenvirixCMS InterstitialStatus Failed#3");
		Assert.True(Engine.quit);
	}
}
