/*
 * Drives the iGUI level select screen: a slide panel of levels, previous and next buttons that
 * wrap around, and a label with the saved best time for the visible level. Start stops game music,
 * requests and possibly shows an AdMob interstitial, and places a top banner using IDs from
 * AdvertiseManager. The Go button maps the panel index to a scene name, stores it in
 * GameController.nextScene and loads the Loading scene; GameManager later reads the same index as
 * the level.
 */
using UnityEngine;
using iGUI;
using iGUI.Extensions;



public class iGUICode_LevelSelectScreen : MonoBehaviour {


	[HideInInspector]
	public iGUI.iGUILabel label1;
	/// <summary>
	/// GameManager reads the chosen level index through this reference by way of getInstance.
	/// </summary>
	public static iGUICode_LevelSelectScreen instance; 
	[HideInInspector]
	public iGUI.iGUIRoot root1;
	[HideInInspector]
	public iGUI.iGUILabel labelPlayerSelect;
	[HideInInspector]
	public iGUI.iGUISlidePanel slidePanelPlayerSelect;
	[HideInInspector]
	public iGUI.iGUIPanel panelJin;
	[HideInInspector]
	public iGUI.iGUIPanel panelMugen;
	[HideInInspector]
	public iGUI.iGUIButton buttonGoLevel;
	[HideInInspector]
	public iGUI.iGUIButton buttonBack;
	[HideInInspector]
	public iGUI.iGUIButton btnPlayerSelectNext;
	[HideInInspector]
	public iGUI.iGUIButton btnPlayerSelectPrev;
	[HideInInspector]
	public iGUI.iGUILabel labelJin;
	[HideInInspector]
	public iGUI.iGUILabel labelMugen;
	[HideInInspector]
	public iGUI.iGUILabel lblPlayerInfo;
	[HideInInspector]
	public iGUI.iGUILabel labelLevelSelect;
	[HideInInspector]
	public iGUI.iGUIPanel panelLevel1;
	[HideInInspector]
	public iGUI.iGUIPanel panelLevel2;
	[HideInInspector]
	public iGUI.iGUIImage imageLevel1;
	[HideInInspector]
	public iGUI.iGUIImage imageLevel2;
	[HideInInspector]
	public iGUI.iGUIImage imageLevel3;

	// Attach this script to any game object in the scene requiring reference to the root
	public static iGUICode_LevelSelectScreen getInstance() { 
		return instance;
	}

	void Awake() {
		if (instance != null && instance != this) {
			Destroy (gameObject);
		}else{
		instance = this;
		}
	}

	void Start()
	{
		SoundEffectManager.Instance.StopMusicSound ();
		// The label opens on Scene1's best time, to match panel index 0.
		lblPlayerInfo.label.text = "BEST TIME: " + PlayerPrefs.GetFloat("BestTimeScene1");
		AdMob.requestInterstital ( AdvertiseManager.Instance.Android_Interstital, AdvertiseManager.Instance.IOS_Interstital );
		// Shows the interstitial only if one is already ready; the request just above may not have
		// finished.
		if ( AdMob.isInterstitalReady () ) {
			AdMob.displayInterstital ();
		}
		AdMob.createBanner ( AdvertiseManager.Instance.Android_Banner,
		                    AdvertiseManager.Instance.IOS_Banner,
		                    AdMobBanner.SmartBanner,
		                    AdMobLocation.TopCenter	);
	}

	public void btnPlayerSelectPrev_Click ( iGUIButton	caller )
	{
		// Wraps backwards: from index 0 it jumps to the last panel, itemCount - 1, which is 5 with
		// six levels.
		if (slidePanelPlayerSelect.activePanel != 0) {
			slidePanelPlayerSelect.setActivePanel (slidePanelPlayerSelect.activePanel - 1);
		} else {
			slidePanelPlayerSelect.setActivePanel (iGUICode_LevelSelectScreen.getInstance().slidePanelPlayerSelect.itemCount - 1);
		}
		// Best-time keys are 1-based: panel index 2 reads "BestTimeScene3", the same keys that
		// Globals seeds and GameOver writes.
		lblPlayerInfo.label.text = "BEST TIME: " + PlayerPrefs.GetFloat("BestTimeScene" + (slidePanelPlayerSelect.activePanel + 1));
	}

	public void btnPlayerSelectNext_Click ( iGUIButton	caller )
	{
		// Wraps forwards: from the last panel it returns to index 0.
		if (slidePanelPlayerSelect.activePanel != iGUICode_LevelSelectScreen.getInstance().slidePanelPlayerSelect.itemCount - 1) {
			slidePanelPlayerSelect.setActivePanel (slidePanelPlayerSelect.activePanel + 1);
		} else {
			slidePanelPlayerSelect.setActivePanel (0);
		}
		lblPlayerInfo.label.text = "BEST TIME: " + PlayerPrefs.GetFloat("BestTimeScene" + (slidePanelPlayerSelect.activePanel + 1));
	}
	public void buttonBack_Click ( iGUIButton	caller )
	{
		SoundEffectManager.Instance.PlayButtonsSound ();
		GameController.nextScene = "PlayerSelectScreen";
		Application.LoadLevel ("Loading");
	}
	public void buttonGoLevel_Click ( iGUIButton	caller )
	{
		SoundEffectManager.Instance.PlayEffectsSound ();
		// Index 0 to 5 maps to Scene1 to Scene6; any other index leaves nextScene unchanged.
		if (iGUICode_LevelSelectScreen.getInstance ().slidePanelPlayerSelect.activePanel == 0) {
			GameController.nextScene = "Scene1";
		} else if (iGUICode_LevelSelectScreen.getInstance ().slidePanelPlayerSelect.activePanel == 1) {
			GameController.nextScene = "Scene2";
		} else if (iGUICode_LevelSelectScreen.getInstance ().slidePanelPlayerSelect.activePanel == 2) {
			GameController.nextScene = "Scene3";
		} else if (iGUICode_LevelSelectScreen.getInstance ().slidePanelPlayerSelect.activePanel == 3) {
			GameController.nextScene = "Scene4";
		} else if (iGUICode_LevelSelectScreen.getInstance ().slidePanelPlayerSelect.activePanel == 4) {
			GameController.nextScene = "Scene5";
		} else if (iGUICode_LevelSelectScreen.getInstance ().slidePanelPlayerSelect.activePanel == 5) {
			GameController.nextScene = "Scene6";
		}
		// nextScene is set before this call so that the loader in the next scene can read it.
		Application.LoadLevel ("Loading");
	}

}
