/*
 * Tests the game's own registered levels: their start sequence, crash and finish, the countdown
 * timer and the GameDialogs on the main camera. Load(level) switches to a build index and runs a
 * frame, and most tests then run 12.7 s, past the intro and countdown, before driving or checking
 * the timer. Saved values, the static vehicle and person choices and the platform are set before
 * loading so the level reads them at start. Dialogs are opened directly or through clicks and
 * mouse input. Checks cover what is shown, Time.timeScale, AudioListener.volume, saved cash and
 * level progress, ad show counts and the loaded level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level setup and timer, the dialogs, and the car level's start, crash and finish.</summary>
public class LevelTests : GameTest
{
	static GameDialogs Dialogs() { return Scenes.Find("Main Camera").GetComponent<GameDialogs>(); }

	static CarPosition Car() { return Scenes.Find("car").GetComponent<CarPosition>(); }

	[Fact]
	public void TheIntroRunsEightPointSixSecondsThenTheCountdownThenTheCarIsReleased()
	{
		// With vehicle choice 2 the red object is shown; the default choice 1 shows yellow
		// instead.
		excavatorselectionscript.bus = 2;
		Load(4);
		CarPosition car = Car();
		Assert.True(car.red.activeSelf);
		Assert.False(car.yellow.activeSelf);
		Assert.False(car.controls.activeSelf);
		// The camera switch happens between 8.5 and 8.7 s.
		Scenes.Run(8.5f);
		Assert.True(car.smoothcam.GetComponent<CharterScript>().enabled);
		Assert.False(car.bikecam.GetComponent<Camera>().enabled);
		Scenes.Run(0.2f);
		Assert.False(car.smoothcam.GetComponent<CharterScript>().enabled);
		Assert.True(car.bikecam.GetComponent<Camera>().enabled);
		Assert.True(car.bikecam.GetComponent<CameraFollow>().enabled);
		// From 8.7 s each count lasts one second: 3, 2, 1, GO, and the car is released at 12.7 s,
		// the start time later tests wait for.
		foreach (string count in new[] { "3", "2", "1", "GO" })
		{
			Assert.Equal(count, car.levelstart.text);
			Assert.True(car.rigidbody.isKinematic);
			Scenes.Run(1f);
		}
		Assert.False(car.levelstart.gameObject.activeSelf);
		Assert.True(car.controls.activeSelf && car.pause.activeSelf && car.cashbr.activeSelf && car.timebr.activeSelf);
		Assert.True(car.timedis.GetComponent<TimeController>().enabled);
		Assert.False(car.rigidbody.isKinematic);
	}

	[Fact]
	public void HittingTheGroundShowsTheBlastAndTheFailedDialogThreeSecondsLater()
	{
		Load(4);
		CarPosition car = Car();
		Assert.True(car.yellow.activeSelf);
		// Moving the car onto the ground object crashes it on the next frame.
		car.transform.position = car.ground.transform.position;
		Scenes.Run(Scenes.FrameLength);
		Assert.True(car.blast.activeSelf);
		// The failed dialog opens between 2.9 and 3.1 s after the crash, and the game stops.
		Scenes.Run(2.9f);
		Assert.False(Shown("failed"));
		Scenes.Run(0.2f);
		Assert.True(Shown("failed"));
		Assert.False(car.bikebody.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void DrivingIntoTheDestinationGivesTheSuccessDialogOneSecondLaterAndTheUntimedClockStands()
	{
		Load(4);
		Scenes.Run(12.7f);
		TimeController timer = Car().timedis.GetComponent<TimeController>();
		Input.SetAxis("Vertical", 1f);
		Scenes.Run(1.4f);
		// Level 4's clock stays at 60 while driving.
		Assert.Equal("60", timer.timeTM.text);
		// The success dialog opens between 2.3 and 2.5 s after the throttle; then the timer stops
		// and the time scale is 0.
		Scenes.Run(0.9f);
		Assert.False(Shown("success"));
		Scenes.Run(0.2f);
		Assert.True(Shown("success"));
		Assert.False(timer.enabled);
		Assert.False(Car().destination.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TheTimerSetsUpTheVehicleCountsDownWhileNotPausedAndOpensTimesUpOnce()
	{
		// Choices 3 and 2 pick bike3 with the second character.
		excavatorselectionscript.bus = 3;
		PersonSelection.bus = 2;
		Load(5);
		Scenes.Run(12.7f);
		TimeController timer = Car().timedis.GetComponent<TimeController>();
		Assert.True(timer.bike3.activeSelf && timer.bike3character2.activeSelf);
		Assert.False(timer.bike1.activeSelf || timer.bike3character1.activeSelf);
		// The clock reads 24 at release and drops one per second, reaching 14 after 10 s.
		Assert.Equal("24", timer.timeTM.text);
		Scenes.Run(10f);
		Assert.Equal("14", timer.timeTM.text);

		Click("controllers/pause");
		Assert.True(Shown("paused"));
		// Pausing counts one AdNetwork show.
		Assert.Equal(1, AdNetwork.shows);
		Assert.Equal(0f, Time.timeScale);
		Click("paused/Resume");
		Assert.True(timer.timeTM.gameObject.activeInHierarchy);
		// After Dia_GameOver the clock stands still for 5 s; the test clears the static flag by
		// hand so the clock runs again.
		Dialogs().Dia_GameOver();
		Scenes.Run(5f);
		Assert.Equal("14", timer.timeTM.text);
		TimeController.isGamePaused = false;
		// With 14 s left, time's up opens between 14.5 and 15 s and stops the game.
		Scenes.Run(14.5f);
		Assert.False(Shown("timesup"));
		Scenes.Run(0.5f);
		Assert.True(Shown("timesup"));
		Assert.Equal(0f, Time.timeScale);
		// Once hidden and unpaused, time's up does not open again.
		Dialogs().timesup.SetActive(false);
		Time.timeScale = 1f;
		Scenes.Run(1f);
		Assert.False(Shown("timesup"));
	}

	[Fact]
	public void OnAndroidEscapeInALevelGoesToTheMenu()
	{
		Application.platform = RuntimePlatform.Android;
		Load(6);
		Scenes.Run(12.7f);
		// SetKey with false records Escape coming up; LoadLevel only stores a pending index, so a
		// second frame lets the menu load.
		Input.SetKey(KeyCode.Escape, false);
		Scenes.Run(2 * Scenes.FrameLength);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SuccessPaysOncePerSceneRaisesLevelOpenAndTheInterstitialShowsOnceAScene()
	{
		PlayerPrefs.SetInt("myCash", 250);
		PlayerPrefs.SetInt("LevelOpen", 3);
		Load(7);
		GameDialogs d = Dialogs();
		// Repeated success pays 100 and raises LevelOpen from 3 to 5 only once, and counts one
		// AdMob show; the failed dialog opens on top.
		d.Dia_Success();
		d.Dia_Success();
		d.Dia_Failed();
		Assert.Equal(350, PlayerPrefs.GetInt("myCash"));
		Assert.Equal("350", d.tmcash.text);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(1, AdMob.shows);
		Assert.True(d.success.activeSelf && d.failed.activeSelf && d.allBG.activeSelf);
		Assert.False(d.racepad.GetComponent<Image>().enabled || d.right.GetComponent<Image>().enabled);
		Assert.False(d.bikemeter.activeSelf || d.timebg.activeSelf || d.pausebg.activeSelf || d.cashbar.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);

		// A new scene can pay again: Dia_GameOver sets the time scale back to 1, and success adds
		// 100 to reach 450, while LevelOpen stays at 5 and a second AdMob show is counted.
		Load(4);
		Dialogs().Dia_GameOver();
		Assert.True(Shown("gameover"));
		Assert.Equal(1f, Time.timeScale);
		Dialogs().Dia_Success();
		Assert.Equal(450, PlayerPrefs.GetInt("myCash"));
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(2, AdMob.shows);
	}

	[Fact]
	public void DialogButtonsLoadTheMenuTheSameLevelOrTheNextOne()
	{
		Load(6);
		Dialogs().Dia_Failed();
		// Pressing on Restart's screen point shows the loading screen at once; releasing reloads
		// level 6.
		Input.SetMouse(Camera.main.WorldToScreenPoint(GameObject.Find("failed/Restart").transform.position), true);
		Scenes.Run(Scenes.FrameLength);
		Assert.True(Shown("loading"));
		Input.SetMouse(Input.mousePosition, false);
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(6, Application.loadedLevel);
		Assert.False(Shown("failed"));
		Dialogs().Dia_Success();
		Click("success/next");
		Assert.Equal(7, Application.loadedLevel);
		Dialogs().Dia_Success();
		Click("success/main");
		Assert.Equal(0, Application.loadedLevel);

		Load(6);
		// The Btn_ methods are called directly and need a frame before the level loads.
		Dialogs().Btn_Next();
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(7, Application.loadedLevel);
		// Btn_Restart sets restartcar and reloads the same level, 7.
		Dialogs().Btn_Restart();
		Assert.True(GameDialogs.restartcar);
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(7, Application.loadedLevel);
		Dialogs().Btn_Main();
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ResumeGivesBackTheControlsAndShowsTheTimerOnTimedLevelsOnly()
	{
		Load(5);
		Scenes.Run(12.7f);
		GameDialogs d = Dialogs();
		d.Dia_Paused(true);
		Assert.True(d.paused.activeSelf);
		// Pausing hides the time and pause bars and stops time.
		Assert.False(d.timebg.activeSelf || d.pausebg.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Click("paused/Resume");
		Assert.False(d.paused.activeSelf);
		// Resuming on timed level 5 shows the bars again and restores time and volume.
		Assert.True(d.timebg.activeSelf && d.pausebg.activeSelf && d.bikemeter.activeSelf);
		Assert.True(d.left.GetComponent<Image>().enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);

		Load(4);
		// On level 4, resuming leaves the time bar hidden but shows the meter.
		Dialogs().Dia_Paused(true);
		Dialogs().Btn_Resume();
		Assert.False(Dialogs().timebg.activeSelf);
		Assert.True(Dialogs().bikemeter.activeSelf);
	}
}
