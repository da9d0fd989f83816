/*
 * Tests the path from the select screens into a race and what happens in it: wrapping of the car
 * and track panels, the start position and countdown, the chase camera, finish and best times,
 * pause, restart and the joystick. ToRace drives a new start through both select screens, and the
 * tests check printed output, element text and visibility, object transforms and PlayerPrefs
 * values.
 */
using System;
using UnityEngine;
using iGUI;
using Xunit;

public class RaceTests {
	/// <summary>From a new start to a running race, after the given clicks in each select screen.</summary>
	static string ToRace(string playerClick = null, string levelClick = null) {
		// Each wait of 0.1 s lets a scene load, through the Loading scene, before the next click;
		// only the last step's output is returned, which holds what the race start printed.
		Play.ToMenu();
		Play.Run("click btnPlay", "wait 0.1");
		if (playerClick != null) Play.Run(playerClick);
		Play.Run("click buttonGoLevel", "wait 0.1");
		if (levelClick != null) Play.Run(levelClick);
		return Play.Run("click buttonGoLevel", "wait 0.1");
	}

	/// <summary>
	/// Both select screens use an element of this name, so this reads the car panel in player
	/// select and the track panel in level select.
	/// </summary>
	static int Panel() { return Play.Get<iGUISlidePanel>("slidePanelPlayerSelect").activePanel; }

	[Fact]
	public void PlayerSelectWrapsOverFiveCarsWithTheSlideSound() {
		Play.ToMenu();
		// Prev from panel 0 wraps to 4 and next from 4 wraps to 0, so there are five cars; the
		// slide sound is printed for prev but not for next.
		Play.Run("click btnPlay", "wait 0.5");
		Assert.Contains("sound: effects plays", Play.Run("click btnPlayerSelectPrev"));
		Assert.Equal(4, Panel());
		Assert.DoesNotContain("sound: effects plays", Play.Run("click btnPlayerSelectNext"));
		Assert.Equal(0, Panel());
		Play.Run("key Escape", "wait 0.1");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Play.Run("click btnPlay", "wait 0.1", "click buttonBack", "wait 0.1");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Play.Run("click btnPlay", "wait 0.1", "click buttonGoLevel", "wait 0.1");
		Assert.Equal("LevelSelectScreen", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectWrapsOverSixTracksShowingEachBestTimeAndOpensTheChosenOne() {
		Play.ToMenu();
		// Set after the start has written the default of 1000; prev wraps panel 0 to panel 5,
		// which shows Scene6's 42.5, and choosing it loads Scene6, so panel i stands for Scene(i +
		// 1).
		PlayerPrefs.SetFloat("BestTimeScene6", 42.5f);
		Play.Run("click btnPlay", "wait 0.1", "click buttonGoLevel", "wait 0.1");
		Assert.Equal("BEST TIME: 1000", Play.Text("lblPlayerInfo"));
		Play.Run("click btnPlayerSelectPrev");
		Assert.Equal(5, Panel());
		Assert.Equal("BEST TIME: 42.5", Play.Text("lblPlayerInfo"));
		Play.Run("click btnPlayerSelectNext");
		Assert.Equal("BEST TIME: 1000", Play.Text("lblPlayerInfo"));
		Play.Run("key Escape", "wait 0.1");
		Assert.Equal("PlayerSelectScreen", Application.loadedLevelName);
		Play.Run("click buttonGoLevel", "wait 0.1", "click buttonBack", "wait 0.1");
		Assert.Equal("PlayerSelectScreen", Application.loadedLevelName);
		Play.Run("click buttonGoLevel", "wait 0.1", "click btnPlayerSelectPrev", "click buttonGoLevel", "wait 0.1");
		Assert.Equal("Scene6", Application.loadedLevelName);
	}

	[Fact]
	public void RaceStartsWithTheCarAtTheTracksStartTheCountDownAndTheRaceMusic() {
		// Prev wraps the track to panel 5, so the race is Scene6, and its car must start at that
		// spawn with a yaw of 350 to two decimals.
		string output = ToRace(levelClick: "click btnPlayerSelectPrev");
		Assert.Contains("sound: menuMusic stops", output);
		Assert.Contains("sound: music plays raceTrack", output);
		Assert.Contains("ad: Google banner at Top hidden", output);
		Transform car = GameObject.Find("MyCar").transform;
		Assert.Equal("Player", car.gameObject.tag);
		Assert.Equal(new Vector3(200.96f, 152.51f, 964.51f), car.position);
		Assert.Equal(350, car.eulerAngles.y, 2);
		Assert.True(Play.Shown("label3"));
		// The countdown shows label3 on load and label2 one second later; 4.1 s after the load the
		// GO label is hidden again and the timer reads 4 and a fraction.
		output = Play.Run("wait 1");
		Assert.Contains("sound: buttons plays button", output);
		Assert.True(Play.Shown("label2"));
		Assert.False(Play.Shown("label3"));
		output = Play.Run("wait 3");
		Assert.Contains("sound: effects plays effect7", output);
		Assert.False(Play.Shown("labelGO"));
		Assert.StartsWith("TIME: 4.", Play.Text("lblTime"));
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Assert.Equal(car.position.y + 5.5f, camera.y, 1);
		// Checked to one decimal: the camera is 5.5 above the car and 8 from it on the ground
		// plane.
		Assert.Equal(8, Math.Sqrt(Math.Pow(camera.x - car.position.x, 2) + Math.Pow(camera.z - car.position.z, 2)), 1);
	}

	[Fact]
	public void FinishShowsTheTimesStoresOnlyALowerBestAndFreezesTime() {
		ToRace();
		// Finishing 2.1 s after the load stores a best between 2 and 2.1, and the label prints
		// that same float as read back from prefs.
		string output = Play.Run("wait 2", "collide Finish MyCar");
		Assert.Contains("ad: Google interstitial YOUR_ADMOB_ANDROID_INTERSTITIAL_ID shown", output);
		Assert.True(Play.Shown("lblFinalTime"));
		float best = PlayerPrefs.GetFloat("BestTimeScene1");
		Assert.InRange(best, 2, 2.1f);
		Assert.Equal("FINISH TIME: " + best, Play.Text("lblFinalTime"));
		string time = Play.Text("lblTime");
		Play.Run("wait 1");
		Assert.Equal(time, Play.Text("lblTime"));
		// The restarted run finishes after 3 s, slower than the stored best, so the best and its
		// label keep the first time while the finish label shows the new one.
		Play.Run("click btnPause", "click btnRestart", "wait 3", "collide Finish MyCar");
		Assert.Equal(best, PlayerPrefs.GetFloat("BestTimeScene1"));
		Assert.Equal("BEST TIME: " + best, Play.Text("lblBestFinalTime"));
		Assert.NotEqual("FINISH TIME: " + best, Play.Text("lblFinalTime"));
	}

	[Fact]
	public void PauseStopsTimeAndTheRotationResumeAndRestartRunItAgain() {
		ToRace();
		Play.Run("wait 1", "click btnPause");
		Assert.True(Play.Shown("btnResume"));
		string time = Play.Text("lblTime");
		Vector3 turn = GameObject.Find("RotateObject").transform.eulerAngles;
		Play.Run("wait 1");
		Assert.Equal(time, Play.Text("lblTime"));
		Assert.Equal(turn, GameObject.Find("RotateObject").transform.eulerAngles);
		Play.Run("click btnResume", "wait 0.5");
		Assert.NotEqual(time, Play.Text("lblTime"));
		Assert.NotEqual(turn, GameObject.Find("RotateObject").transform.eulerAngles);
		Play.Run("key Escape");
		Assert.True(Play.Shown("wndPause"));
		Assert.Equal(0, Time.timeScale);
		Play.Run("key Escape");
		Assert.False(Play.Shown("wndPause"));
		string output = Play.Run("click btnPause", "click btnRestart", "wait 0.5");
		Assert.Contains("scene: Scene1 loaded", output);
		// After a restart and 0.5 s the timer reads 0.4 and a fraction, so it counts again from
		// the reload.
		Assert.StartsWith("TIME: 0.4", Play.Text("lblTime"));
		output = Play.Run("click btnPause", "click btnMainmenu", "wait 0.1");
		Assert.Contains("sound: music stops", output);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void JoystickReadsTheHeldStick() {
		ToRace();
		// Exceptions in scripts are printed rather than thrown, so a touch held for half a second
		// is checked both by the joystick's ctrl being set and by no exception appearing in the
		// output.
		string output = Play.Run("touch 0.6 0.8", "wait 0.5", "release", "wait 0.1");
		Assert.NotNull(Play.Get<Joystick>("TouchController").ctrl);
		Assert.DoesNotContain("exception", output);
	}
}
