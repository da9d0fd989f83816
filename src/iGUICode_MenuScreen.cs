/*
 * Drives the main menu. Its button handlers switch between the base menu, the options window, the
 * quit window and the how-to-play panel, and they play button sounds. To change scene, a handler
 * stores the target in GameController.nextScene and then loads the Loading scene. While the
 * options or quit window is open, other menu buttons are made passive, and the handlers that close
 * those windows clear the flag again. Volumes flow from GameController into the sliders when
 * options open, and back to it on save.
 */
using UnityEngine;
using iGUI;
public class iGUICode_MenuScreen:MonoBehaviour{
	[HideInInspector]
	public iGUIPanel panel1;
	[HideInInspector]
	public iGUIContainer container1;
	[HideInInspector]
	public iGUIRoot root1;
	[HideInInspector]
	public iGUIButton btnExit;
	[HideInInspector]
	public iGUIButton btnOptions;
	[HideInInspector]
	public iGUIButton btnPlay;
	[HideInInspector]
	public iGUIWindow wndOptions;
	[HideInInspector]
	public iGUIButton btnOptionsSave;
	[HideInInspector]
	public iGUIFloatHorizontalSlider sliderMusicVolume;
	[HideInInspector]
	public iGUIFloatHorizontalSlider sliderEffectsVolume;
	[HideInInspector]
	public iGUIWindow wndQuit;
	[HideInInspector]
	public iGUIButton btnNo;
	[HideInInspector]
	public iGUIButton btnYes;
	[HideInInspector]
	public iGUIButton btnGetFreeGamesOnExit;
	[HideInInspector]
	public iGUIButton btnFacebook;
	[HideInInspector]
	public iGUILabel lblConclusion;
	[HideInInspector]
	public iGUIButton btnMainMenu;
	[HideInInspector]
	public iGUILabel lblCoins;
	[HideInInspector]
	public iGUILabel lblHowToPlay;
	[HideInInspector]
	public iGUIPanel pnlHowToPlay;
	[HideInInspector]
	public iGUIButton btnHowToPlay;
	[HideInInspector]
	public iGUIButton btnFreeCoins;
	[HideInInspector]
	public iGUIButton btnHowToPlayBack;
	[HideInInspector]
	public iGUISwitch switchGameControlDevice;
	/// <summary>
	/// Holds the first menu instance to wake. A later copy destroys its own GameObject in Awake, so
	/// getInstance keeps returning the first one.
	/// </summary>
	private static iGUICode_MenuScreen instance;
	private void Awake(){
		if(instance!=null && instance!=this){
			Destroy(gameObject);
			return;
		}
		instance=this;
	}
	public static iGUICode_MenuScreen getInstance(){
		return instance;
	}
	public void Start(){
		// Keeps the device screen from dimming while the menu is shown.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// Menu music is started only if it is not already playing, so returning to the menu does
		// not restart the track.
		if(!SoundEffectManager.Instance.menuMusicAudioSource.isPlaying)
			SoundEffectManager.Instance.PlayMenuMusicSound();
		// Clears the passive flag that btnFreeCoins_Click sets, so the free-coins button is usable
		// again each time this scene starts.
		btnFreeCoins.passive=false;
	}
	/// <summary>
	/// Sets StateManager.menuState to LEVELRESTART_OLABILIR, then reloads MenuScreen through the
	/// Loading scene.
	/// </summary>
	public void btnMain_Click(iGUIButton caller){
		caller.setScale(1.50f);
		StateManager.menuState=MenuState.LEVELRESTART_OLABILIR;
		GameController.nextScene="MenuScreen";
		SoundEffectManager.Instance.PlayEffectsSound();
		Application.LoadLevel("Loading");
	}
	public void btnPlay_Click(iGUIButton caller){
		caller.setScale(2.00f);
		SoundEffectManager.Instance.PlayEffectsSound();
		GameController.nextScene = "PlayerSelectScreen";
		Application.LoadLevel("Loading");
	}
	public void btnOptions_Click(iGUIButton caller){
		// Options do not open over the quit window or the how-to-play panel.
		if(wndQuit.enabled || pnlHowToPlay.enabled)return;
		btnExit.setScale(1);
		wndQuit.setEnabled(false);
		SoundEffectManager.Instance.PlayButtonsSound();
		wndOptions.setEnabled(true);
		// The sliders show the stored volumes rather than whatever values they held before.
		sliderMusicVolume.setValue(GameController.Instance.getMusicVolume());
		sliderEffectsVolume.setValue(GameController.Instance.getEffectsVolume());
		btnExit.passive=true;
		btnPlay.passive=true;
	}
	public void btnOptionsSave_Click(iGUIButton caller){
		SoundEffectManager.Instance.PlayButtonsSound();
		// The slider values go to GameController, and SaveSoundPrefs then persists them.
		GameController.Instance.setMusicVolume(sliderMusicVolume.value);
		GameController.Instance.setEffectsVolume(sliderEffectsVolume.value);
		GameController.Instance.SaveSoundPrefs();
		wndOptions.setEnabled(false);
		btnOptions.passive=false;
		btnPlay.passive=false;
		btnExit.passive=false;
	}
	public void btnExit_Click(iGUIButton caller){
		// The quit window does not open over the options window or the how-to-play panel.
		if(wndOptions.enabled || pnlHowToPlay.enabled)return;
		SoundEffectManager.Instance.PlayButtonsSound();
		wndQuit.setEnabled(true);
		btnOptions.passive=true;
		btnPlay.passive=true;
	}
	public void btnNo_Click(iGUIButton caller){
		SoundEffectManager.Instance.PlayButtonsSound();
		wndQuit.setEnabled(false);
		btnOptions.passive=false;
		btnPlay.passive=false;
		btnExit.passive=false;
	}
	public void btnYes_Click(iGUIButton caller){
		SoundEffectManager.Instance.PlayButtonsSound();
		Application.Quit();
	}
	public void btnGetFreeGamesOnExit_Click(iGUIButton caller){
		SoundEffectManager.Instance.PlayButtonsSound();
		// An ad plays only when Vungle reports a video is available; otherwise the click just
		// plays the button sound.
		if(VungleAndroid.isVideoAvailable()){
			VungleAndroid.playModalAd();
		}
	}
	/// <summary>
	/// Opening or closing the quit window resets both the exit and options buttons to scale 1.
	/// </summary>
	public void wndQuit_Enable(iGUIWindow caller){
		btnExit.setScale(1);
		btnOptions.setScale(1);
	}
	public void wndQuit_Disable(iGUIWindow caller){
		btnExit.setScale(1);
		btnOptions.setScale(1);
	}
	public void wndOptions_Enable(iGUIWindow caller){
		// Enabling the window by any route loads the stored volumes into the sliders.
		sliderMusicVolume.setValue(GameController.Instance.getMusicVolume());
		sliderEffectsVolume.setValue(GameController.Instance.getEffectsVolume());
	}
	public void wndOptions_Disable(iGUIWindow caller){
		// Closing the options window by any route gives Play and Exit their input back.
		btnPlay.passive=false;
		btnExit.passive=false;
	}
	public void btnHowToPlay_Click(iGUIButton caller){
		// How-to-play does not open while the options or quit window is shown.
		if(iGUICode_MenuScreen.getInstance().wndOptions.enabled || iGUICode_MenuScreen.getInstance().wndQuit.enabled) return;
		// The text is cleared before appending, so repeated clicks do not pile up copies.
		lblHowToPlay.label.text = string.Empty;
		lblHowToPlay.label.text += "Use screen joystick (steering wheel) to control and drive your racing car (Touch the screen) \n\n";
		lblHowToPlay.label.text += "Use handbrake button to skid the racing cars \n\n";
		lblHowToPlay.label.text += "Arrive the finish point as fast as you can, race yourself in the game and beat your record time \n\n";
		pnlHowToPlay.setEnabled(true);
		SoundEffectManager.Instance.PlayButtonsSound();
	}
	public void btnHowToPlayBack_Click(iGUIButton caller){
		pnlHowToPlay.setEnabled(false);
		SoundEffectManager.Instance.PlayButtonsSound();
	}
	public void btnFreeCoins_Click(iGUIButton caller){
		// The button stays passive after one click until Start runs again on the next load of this
		// scene.
		btnFreeCoins.passive=true;
		SoundEffectManager.Instance.PlayButtonsSound();
		if(VungleAndroid.isVideoAvailable()){
			VungleAndroid.playModalAd();
		}
	}
}
