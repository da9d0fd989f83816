/*
 * Tests the main menu and the start screens by driving the game through Play: music and ad on
 * arrival, the options, quit and how-to-play windows, the Escape key and the free-coins video.
 * Each test starts from a new menu, and checks either the printed output of its commands or the
 * shown, passive and value state of named elements.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using iGUI;
using Xunit;

public class MenuTests {
	[Fact]
	public void MenuPlaysMusicShowsAnAdAndPlayOpensPlayerSelect() {
		string output = Play.ToMenu();
		Assert.Contains("sound: menuMusic plays menuTrack", output);
		Assert.Contains("ad: Google interstitial YOUR_ADMOB_ANDROID_INTERSTITIAL_ID shown", output);
		// Clicking the main-menu button passes through the Loading scene before landing back on
		// MenuScreen.
		output = Play.Run("click btnMainMenu", "wait 0.1");
		Assert.Contains("scene: Loading loaded", output);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		output = Play.Run("click btnPlay", "wait 0.1");
		Assert.Contains("scene: Loading loaded", output);
		Assert.Equal("PlayerSelectScreen", Application.loadedLevelName);
	}

	[Fact]
	public void KatanaSlidesInAlongItsPathAndTheCameraFollowsIt() {
		// Uses Play.Start alone: after 3.3 s the katana is partway along its path, by 3.9 s it is
		// exactly at the origin, and 3 s later the camera stands near (0, 0, -12).
		Play.Start();
		Play.Run("wait 3.3");
		Vector3 midway = GameObject.Find("katana").transform.position;
		Assert.InRange(midway.x, -7.9f, -.1f);
		Play.Run("wait 0.6");
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("katana").transform.position);
		Play.Run("wait 3");
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Assert.InRange(camera.x, -.1f, .1f);
		Assert.Equal(0, camera.y);
		Assert.InRange(camera.z, -12.01f, -11.9f);
	}

	[Fact]
	public void OptionsSaveTheVolumesAndTheNextStartReadsThemBack() {
		Play.ToMenu();
		Play.Run("click btnOptions");
		Assert.True(Play.Shown("wndOptions"));
		Assert.True(Play.Get<iGUIButton>("btnPlay").passive);
		Assert.Equal(.7f, Play.Get<iGUIFloatHorizontalSlider>("sliderMusicVolume").value);
		Play.Run("slide sliderMusicVolume 0.3", "slide sliderEffectsVolume 0.2", "click btnOptionsSave");
		Assert.False(Play.Shown("wndOptions"));
		Assert.Equal(.3f, SoundEffectManager.Instance.menuMusicAudioSource.volume);
		Assert.Equal(.2f, SoundEffectManager.Instance.buttonsAudioSource.volume);
		// A restart keeps the same prefs folder and only clears static state, so the saved volumes
		// must come back from the prefs file; 0.7 is the music default before any save.
		Play.ToMenu(restart: true);
		Play.Run("click btnOptions");
		Assert.Equal(.3f, Play.Get<iGUIFloatHorizontalSlider>("sliderMusicVolume").value);
		Assert.Equal(.2f, Play.Get<iGUIFloatHorizontalSlider>("sliderEffectsVolume").value);
	}

	[Fact]
	public void QuitWindowMakesPlayAndOptionsPassiveNoClosesItYesQuits() {
		Play.ToMenu();
		// With the quit window open, the Play and Options clicks reach passive buttons, so the
		// stub prints that instead of calling their handlers.
		string output = Play.Run("click btnExit", "click btnPlay", "click btnOptions");
		Assert.True(Play.Shown("wndQuit"));
		Assert.Contains("btnPlay is passive", output);
		Assert.Contains("btnOptions is passive", output);
		Play.Run("click btnNo");
		Assert.False(Play.Shown("wndQuit"));
		Assert.False(Play.Get<iGUIButton>("btnPlay").passive);
		output = Play.Run("click btnExit", "click btnYes");
		Assert.Contains("quit", output);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HowToPlayShowsThreeLinesAndIsBlockedWhileOptionsAreOpen() {
		Play.ToMenu();
		Play.Run("click btnOptions", "click btnHowToPlay");
		Assert.False(Play.Shown("pnlHowToPlay"));
		// The first btnHowToPlay click is dropped while options are open; after saving, the text
		// must show as three paragraphs split by blank lines.
		Play.Run("click btnOptionsSave", "click btnHowToPlay", "click btnHowToPlay");
		Assert.True(Play.Shown("lblHowToPlay"));
		Assert.Equal(3, Play.Text("lblHowToPlay").Split("\n\n", System.StringSplitOptions.RemoveEmptyEntries).Length);
		Play.Run("click btnHowToPlayBack");
		Assert.False(Play.Shown("pnlHowToPlay"));
	}

	[Fact]
	public void EscapeOpensQuitOrClosesTheOpenWindow() {
		Play.ToMenu();
		Play.Run("key Escape");
		Assert.True(Play.Shown("wndQuit"));
		Play.Run("key Escape");
		Assert.False(Play.Shown("wndQuit"));
		Play.Run("click btnOptions", "key Escape");
		Assert.False(Play.Shown("wndOptions"));
		Play.Run("click btnHowToPlay", "key Escape");
		Assert.False(Play.Shown("pnlHowToPlay"));
		Assert.False(Play.Shown("wndQuit"));
	}

	[Fact]
	public void FreeCoinsPlaysAVideoOnceAndFreeGamesStaysActive() {
		Play.ToMenu();
		// The second free-coins click hits a now passive button, so only one video plays; the
		// free-games button on the quit window plays one for each of its two clicks.
		string output = Play.Run("click btnFreeCoins", "click btnFreeCoins");
		Assert.Single(Regex.Matches(output, "ad: Vungle video plays"));
		Assert.Contains("btnFreeCoins is passive", output);
		output = Play.Run("click btnExit", "click btnGetFreeGamesOnExit", "click btnGetFreeGamesOnExit");
		Assert.Equal(2, Regex.Matches(output, "ad: Vungle video plays").Count);
	}
}
