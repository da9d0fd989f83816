/*
 * Tests the ad managers, the screenshot key, the modal overlay and the Globals layout helpers by
 * driving the game through Play and matching what it prints or the state it leaves. Most tests
 * begin with Play.ToMenu, so prefs and the scripts' static instances start over. Each Play.Run
 * returns only the output of its own commands, so each check looks at one step.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using iGUI;
using Xunit;

public class AdsAndHelpersTests {
	[Fact]
	public void AdManagerLoadsANewInterstitialAfterEachCloseAndHidesTheBannerDuringARace() {
		Assert.Contains("ad: Google interstitial YOUR_ADMOB_ANDROID_INTERSTITIAL_ID shown", Play.ToMenu());
		string output = Play.Run("click btnMainMenu", "wait 0.1");
		// Carriage returns are dropped so the expected newline matches whatever line ending the
		// console writes; the close of the shown interstitial must be followed at once by loading
		// the next one.
		Assert.Contains("shown, then closed by the viewer\nad: Google interstitial YOUR_ADMOB_ANDROID_INTERSTITIAL_ID loaded", output.Replace("\r", ""));
		// Two buttonGoLevel clicks pass player select and level select and start a race, where the
		// top banner must be hidden; going from the pause window to the main menu shows it again.
		output = Play.Run("click btnPlay", "wait 0.1", "click buttonGoLevel", "wait 0.1", "click buttonGoLevel", "wait 0.1");
		Assert.Contains("ad: Google banner at Top hidden", output);
		output = Play.Run("click btnPause", "click btnMainmenu", "wait 0.1");
		Assert.Contains("ad: Google banner at Top shown", output);
	}

	[Fact]
	public void AdvertiseManagerShowsAnArrivingInterstitialOnlyInTheMenu() {
		string output = Play.ToMenu();
		Assert.Contains("ad: AdMob interstitial arrived", output);
		Assert.DoesNotContain("ad: AdMob interstitial shown", output);
		output = Play.Run("click btnPlay", "wait 0.1");
		Assert.Contains("ad: AdMob interstitial requested (android YOUR_ADMOB_ANDROID_INTERSTITIAL_ID, ios YOUR_ADMOB_IOS_INTERSTITIAL_ID)", output);
		Assert.Contains("ad: AdMob interstitial shown", output);
		Assert.Contains("ad: AdMob banner SmartBanner at Bottom", output);
		output = Play.Run("click buttonGoLevel", "wait 1.2");
		Assert.Contains("ad: AdMob interstitial arrived", output);
		Assert.DoesNotContain("ad: AdMob interstitial shown", output);
		// Two back clicks lead from level select to the menu, where the interstitial that arrives
		// must be shown straight after, as the last output.
		output = Play.Run("click buttonBack", "wait 0.1", "click buttonBack", "wait 1.2");
		Assert.EndsWith("ad: AdMob interstitial arrived\nad: AdMob interstitial shown\n", output.Replace("\r", ""));
	}

	[Fact]
	public void RightShiftSavesAScreenshotNamedByTheGameTime() {
		Play.ToMenu();
		string output = Play.Run("key RightShift");
		string name = Regex.Match(output, @"screenshot: (RacerClash_[0-9.]+\.png)").Groups[1].Value;
		// The name takes Time.time at the key press, and nothing waits after it, so Time.time
		// still holds that value here; the first four bytes show an image was written, not just a
		// name printed.
		Assert.Equal("RacerClash_" + Time.time + ".png", name);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(name)[..4]);
	}

	[Fact]
	public void MakeModalDimsTheElementInAWindowAndMakeUnModalPutsItBack() {
		Play.ToMenu();
		iGUIButton button = Play.Get<iGUIButton>("btnPlay");
		iGUIElement container = button.container;
		button.positionAndSize = new Rect(10, 20, 100, 50);
		button.MakeModal();
		Assert.True(button.isCurrentlyModal());
		iGUIWindow window = (iGUIWindow)button.container;
		Assert.True(window.isModal);
		Assert.Equal(container.root, window.container);
		button.MakeModal();
		Play.Run("wait 0.3");
		Assert.Equal(new Color(0, 0, 0, .5f), window.backgroundColor);
		// With timeScale at 0 the button must still get home, so the fade-out cannot rest on game
		// time; it stays in the window for the fade, then returns with its old positionAndSize.
		Time.timeScale = 0;
		button.MakeUnModal();
		Assert.False(button.isCurrentlyModal());
		Play.Run("wait 0.1");
		Assert.Equal(window, button.container);
		Play.Run("wait 0.3");
		Assert.Equal(container, button.container);
		Assert.Equal(new Rect(10, 20, 100, 50), button.positionAndSize);
		// Unity's == is true for a destroyed object, so this checks the window was destroyed even
		// though the C# reference is not null.
		Assert.True(window == null);
		// Made modal again while the last overlay fades out: it stays in the new one, then goes home.
		button.MakeModal();
		button.MakeUnModal();
		button.MakeModal();
		window = (iGUIWindow)button.container;
		Play.Run("wait 0.3");
		Assert.Equal(window, button.container);
		button.MakeUnModal();
		Play.Run("wait 0.3");
		Assert.Equal(container, button.container);
		Assert.Equal(new Rect(10, 20, 100, 50), button.positionAndSize);
	}

	[Fact]
	public void GlobalsScaleFromTheReferenceLayoutAndItsButtonAnswersClicksInside() {
		Assert.Equal(new Rect(20, 40, 60, 80), Globals.scaleRect(new Rect(10, 20, 30, 40)));
		Assert.Equal(new Rect(191, 435, 200, 100), Globals.getCenteredWindowRect(100, 50));
		Texture2D texture = new Texture2D(1, 1);
		// The click is tested against the scaled rect: (70, 110) lies within 20..80 by 40..120 but
		// outside the unscaled 10..40 by 20..60, and (15, 25) is the other way round.
		Engine.guiClick = new Vector2(70, 110);
		Assert.True(Globals.GUIButtonTexture2D(new Rect(10, 20, 30, 40), texture));
		Engine.guiClick = new Vector2(15, 25);
		Assert.False(Globals.GUIButtonTexture2D(new Rect(10, 20, 30, 40), texture));
		Engine.guiClick = null;
		Globals.GUIDrawRect(new Rect(10, 20, 30, 40), new Color(1, 0, 0, 1));
	}
}
