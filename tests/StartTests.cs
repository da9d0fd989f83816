/*
 * Tests the first seconds of a start: the splash fades in with a sound, then the game goes through
 * Loading to the menu, and an exception in a script is printed while the game carries on.
 */
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void SplashFadesInWithASoundThenLoadingOpensTheMenu() {
		string output = Play.Start() + Play.Run("wait 2.9");
		Assert.Contains("sound: effects plays", output);
		Assert.True(Play.Get<Renderer>("SplashImage").material.color.a > .9f);
		Assert.DoesNotContain("scene: Loading", output);
		output = Play.Run("wait 0.6");
		Assert.Contains("scene: Loading loaded\nscene: MenuScreen loaded\nsound: menuMusic plays menuTrack", output.Replace("\r", ""));
		// Reaching the menu writes a default best time of 1000 for Scene6 before any race is run.
		Assert.Equal(1000f, PlayerPrefs.GetFloat("BestTimeScene6"));
	}

	[Fact]
	public void AnExceptionInAScriptIsPrintedAndTheGameGoesOn() {
		Play.Start();
		string output = Play.Run("key Escape", "wait 3.5");
		Assert.Contains("exception in GameController.Update: NullReferenceException", output);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}
}
