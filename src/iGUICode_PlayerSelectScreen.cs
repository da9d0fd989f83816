/*
 * Runs the player select screen. On start it stops the music and shows ads. The arrow buttons
 * cycle the slide panel through its items with wraparound. The back and go buttons set
 * GameController.nextScene to MenuScreen or LevelSelectScreen and leave through the Loading scene.
 */
using UnityEngine;
using iGUI;
public class iGUICode_PlayerSelectScreen:MonoBehaviour{
	/// <summary>
	/// Public and static. Awake keeps the first instance and destroys the GameObject of any later
	/// duplicate.
	/// </summary>
	public static iGUICode_PlayerSelectScreen instance;
	[HideInInspector]
	public iGUIRoot root1;
	[HideInInspector]
	public iGUILabel labelPlayerSelect;
	[HideInInspector]
	public iGUISlidePanel slidePanelPlayerSelect;
	[HideInInspector]
	public iGUIPanel panelJin;
	[HideInInspector]
	public iGUIPanel panelMugen;
	[HideInInspector]
	public iGUIButton buttonGoLevel;
	[HideInInspector]
	public iGUIButton buttonBack;
	[HideInInspector]
	public iGUIButton btnPlayerSelectNext;
	[HideInInspector]
	public iGUIButton btnPlayerSelectPrev;
	[HideInInspector]
	public iGUILabel labelJin;
	[HideInInspector]
	public iGUILabel labelMugen;
	[HideInInspector]
	public iGUILabel lblPlayerInfo;
	[HideInInspector]
	public iGUIPanel panelLevel1;
	[HideInInspector]
	public iGUIPanel panelLevel2;
	[HideInInspector]
	public iGUIButton buttonGoPlayerBack;
	public static iGUICode_PlayerSelectScreen getInstance(){
		return instance;
	}
	private void Awake(){
		if(instance!=null && instance!=this){
			Destroy(gameObject);
			return;
		}
		instance=this;
	}
	void Start () {
		SoundEffectManager.Instance.StopMusicSound();
		// The interstitial is displayed only if it reports ready right after the request;
		// otherwise this method does not show it.
		AdMob.requestInterstital(AdvertiseManager.Instance.Android_Interstital, AdvertiseManager.Instance.IOS_Interstital);
		if(AdMob.isInterstitalReady()){
			AdMob.displayInterstital();
		}
		// A smart banner anchored at the bottom is created every time this screen starts.
		AdMob.createBanner(AdvertiseManager.Instance.Android_Banner, AdvertiseManager.Instance.IOS_Banner, AdMobBanner.SmartBanner, AdMobLocation.Bottom);
	}
	public void btnPlayerSelectPrev_Click(iGUIButton caller){
		// Wraps from the first item to the last: with itemCount 3, index 0 goes to 2.
		if(slidePanelPlayerSelect.activePanel != 0)
			slidePanelPlayerSelect.setActivePanel(slidePanelPlayerSelect.activePanel-1);
		else slidePanelPlayerSelect.setActivePanel(getInstance().slidePanelPlayerSelect.itemCount-1);
	}
	public void btnPlayerSelectNext_Click(iGUIButton caller){
		// Wraps from the last item back to the first: with itemCount 3, index 2 goes to 0.
		if(slidePanelPlayerSelect.activePanel != getInstance().slidePanelPlayerSelect.itemCount-1)
			slidePanelPlayerSelect.setActivePanel(slidePanelPlayerSelect.activePanel+1);
		else slidePanelPlayerSelect.setActivePanel(0);
	}
	public void buttonBack_Click(iGUIButton caller){
		SoundEffectManager.Instance.PlayButtonsSound();
		GameController.nextScene= "MenuScreen";
		Application.LoadLevel("Loading");
	}
	public void buttonGoLevel_Click(iGUIButton caller){
		SoundEffectManager.Instance.PlayEffectsSound();
		GameController.nextScene="LevelSelectScreen";
		Application.LoadLevel("Loading");
	}
}
