/*
 * Controls the in-race HUD buttons. Pause and resume flip StateManager.state and Time.timeScale,
 * restart reloads the current level, and main menu returns through the Loading scene. On start it
 * hides the top banner and swaps menu music for race music; when destroyed it shows the banner
 * again.
 */
using UnityEngine;
using iGUI;
public class iGUICode_Scene1:MonoBehaviour{
	[HideInInspector]
	public iGUIButton button1;
	[HideInInspector]
	public iGUILabel label3;
	[HideInInspector]
	public iGUILabel label2;
	[HideInInspector]
	public iGUILabel label1;
	[HideInInspector]
	public iGUILabel labelGO;
	[HideInInspector]
	public iGUILabel lblBestFinalTime;
	[HideInInspector]
	public iGUILabel lblFinalTime;
	[HideInInspector]
	public iGUIPanel pnlGameOver;
	[HideInInspector]
	public iGUILabel lblTime;
	[HideInInspector]
	public iGUIRoot root1;
	[HideInInspector]
	public iGUIButton btnPause;
	[HideInInspector]
	public iGUIWindow wndPause;
	[HideInInspector]
	public iGUIButton btnResume;
	[HideInInspector]
	public iGUIButton btnRestart;
	[HideInInspector]
	public iGUIButton btnMainmenu;
	private static iGUICode_Scene1 instance;
	/// <summary>
	/// Every new instance overwrites the static reference; no duplicate is destroyed.
	/// </summary>
	private void Awake(){
		instance=this;
	}
	public static iGUICode_Scene1 getInstance(){
		return instance;
	}
	void Start () {
		GameObject.Find("AdManager").GetComponent<AdManager>().HideTopBanner();

		if(SoundEffectManager.Instance.menuMusicAudioSource.isPlaying)
			SoundEffectManager.Instance.StopMenuMusicSound();
		if(!SoundEffectManager.Instance.musicAudioSource.isPlaying)
			SoundEffectManager.Instance.PlayMusicSound();
	}
	void OnDestroy(){
		GameObject.Find("AdManager").GetComponent<AdManager>().ShowTopBanner();
	}
	public void btnRestart_Click(iGUIButton caller){
		// Time.timeScale persists across scene loads, so it is set back to 1 before reloading in
		// case the game was paused.
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void btnPause_Click(iGUIButton caller){
		wndPause.setEnabled(true);
		StateManager.state=GameState.PAUSED;
		// A timeScale of 0 freezes scaled time and physics until resume sets it back to 1.
		Time.timeScale=0;
	}
	public void btnResume_Click(iGUIButton caller){
		wndPause.setEnabled(false);
		StateManager.state=GameState.PLAYING;
		Time.timeScale=1;
	}
	public void btnMainmenu_Click(iGUIButton caller){
		StateManager.menuState=MenuState.LEVELRESTART_OLABILIR;
		SoundEffectManager.Instance.StopMusicSound();
		SoundEffectManager.Instance.PlayButtonsSound();
		GameController.nextScene= "MenuScreen";
		Application.LoadLevel("Loading");
	}
}
