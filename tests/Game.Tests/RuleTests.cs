/*
 * xUnit facts that use the Play helpers to drive the game through command strings such as "wait
 * 10" or "press PauseButton", then check component fields and static game state. Each fact covers
 * one rule or error path: the battery gauge's refill limit, refused pauses, settings read from
 * PlayerPrefs with shared objects kept across scenes, and the CMS ready flag.
 */
using UnityEngine;
using Xunit;

// The rules and error paths that the jobs rest on, where a job test does not already take them.
public class RuleTests : Play
{
	[Fact]
	public void PickupsShowNotchesAgainAndAddTimeUntilTheGaugeIsFull()
	{
		Cruise();
		BatteryScript gauge = Get<BatteryScript>("BatteryIndicator");
		Do("wait 10");
		Assert.Equal(6, gauge.lastBatteryBarIndex);
		float time = gauge.time;
		gauge.IncreaseBatteryLevel(1);
		Assert.Equal(7, gauge.lastBatteryBarIndex);
		// Each refilled notch is expected to add 5 to the gauge's time.
		Assert.Equal(time + 5, gauge.time);
		Assert.Equal(255, gauge.BatteryNotch7.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color.a);
		Assert.True(gauge.BatteryNotch7.transform.GetChild(0).animation["BatteryIncreaseAnimation"].playing);
		Assert.Equal(0, gauge.BatteryNotch8.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color.a);
		// A refill of 3 from notch 7 only reaches notch 8, so the gauge stops at full and time is
		// checked at exactly 40.
		gauge.IncreaseBatteryLevel(3);
		Assert.Equal(8, gauge.lastBatteryBarIndex);
		Assert.Equal(40, gauge.time);
		Assert.Equal(255, gauge.BatteryNotch8.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void PauseIsRefusedAfterACrashAndAPressDraggedOffLetsTheCarGoOn()
	{
		Run();
		Do("press PauseButton");
		Assert.False(Car.enabled);
		// Dragging off the button before release is expected to cancel the pause, so the car runs
		// again.
		Do("leave PauseButton", "release PauseButton");
		Assert.True(Car.enabled);
		Assert.False(GlobalVariables.gamePaused);
		HitObstacle();
		// Neither Escape nor the pause command may pause a dead car.
		Do("key Escape", "pause");
		Assert.True(Car.dead);
		Assert.False(GlobalVariables.gamePaused);
		Assert.Equal("GAME OVER", Get<TextMesh>("GameOverText").text);
	}

	[Fact]
	public void SettingsComeFromDeviceStorageAndTheSharedObjectsSurviveSceneChanges()
	{
		// Stored values are written before the first wait, so the checks after it expect the game
		// to have read them.
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("HighScore", 321);
		Do("wait 7");
		Assert.False(SoundManager.sound);
		Assert.True(SoundManager.music && SoundManager.themeSound.audio.isPlaying);
		Assert.True(Get<SpriteRenderer>("SoundOff").enabled);
		Assert.Equal(321, GlobalVariables.highScore);
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		SoundManager sound = SoundManager.soundManager;
		Do("click PlayButton", "wait 4", "click HomeButton", "wait 0.1");
		Assert.Equal(0, SoundManager.countDownSound.audio.plays);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "Sound");
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "GlobalVariables");
		// After Play and Home, the same SoundManager instance must remain, with no duplicate Sound
		// object.
		Assert.Same(sound, SoundManager.soundManager);
		Assert.Equal(25, sound.transform.position.y);
	}

	[Fact]
	public void CmsReadyAnswerSetsItsFlag()
	{
		Do("send ZenvirixCMS OnCMSReady true");
		Assert.True(ZenvirixCMS.CMSinitialized);
		// A false answer clears the flag again, so it always reflects the last answer.
		Do("send ZenvirixCMS OnCMSReady false");
		Assert.False(ZenvirixCMS.CMSinitialized);
	}
}
