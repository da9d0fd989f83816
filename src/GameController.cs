/*
 * A single persistent controller that survives scene loads and holds state shared across scenes:
 * background size for level generation, music and effects volume, player settings and restart
 * flags. Volumes are read from PlayerPrefs in Start, pushed to the SoundEffectManager's audio
 * sources by the setters, and written back only when SaveSoundPrefs is called. Each frame, Update
 * handles Escape according to the loaded scene: it works the menu panels, steps back from the
 * select screens, or toggles pause in a level. Right Shift saves a screenshot.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    #region Fields

    // singleton
    public static GameController Instance;

    public string _difficulty;

    // level generation variables
    public float bufferFromBackgroundBounds;
    private float bgWidthLevelType1 = 7.0f;
    private float bgHeightLevelType1 = 2.25f;
    private float minx, maxx, miny, maxy;	// variables for position of background close to right side of screen

    // transition between scenes
    public string levelNameToAftermathScreen;
    public string difficultyToAftermathScreen;
    /// <summary>
    /// Static, so it keeps its value across scene loads; Update sets it just before loading the
    /// Loading scene.
    /// </summary>
    public static string nextScene;

    // soundsettings
    private float musicVolume = 0.7f;
    private float effectsVolume = 0.6f;

    public int playerID;
    private string playerName = "0-Player_Catamount";
    private string gameControlDevice = "swipe";

    // restarting the same scene or choosing a new level
    public bool sceneRestarted;	// true if level restarted because controller needs to skip initialization
    private int lastSelectedLevelID;

    #endregion

    /// <summary>
    /// The first instance claims the static slot. Any later copy destroys its whole GameObject and
    /// returns before DontDestroyOnLoad, so only one controller survives scene changes.
    /// </summary>
    private void Awake()
    {
        // singleton
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            Instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    #region Setters and Getters

    public float getBgWidth()
    {
        return bgWidthLevelType1;
    }

    public void setBgWidth(float newBgWidth)
    {
        bgWidthLevelType1 = newBgWidth;
    }

    public float getBgHeight()
    {
        return bgHeightLevelType1;
    }

    public void setBgHeight(float newBgHeight)
    {
        bgHeightLevelType1 = newBgHeight;
    }

    public float getMusicVolume()
    {
        return musicVolume;
    }

    public float getEffectsVolume()
    {
        return effectsVolume;
    }

    /// <summary>
    /// Applies to both the in-game and menu music sources at once. SoundEffectManager.Instance must
    /// already exist, and the value is not persisted until SaveSoundPrefs runs.
    /// </summary>
    public void setMusicVolume(float newVolume)
    {
        musicVolume = newVolume;
        SoundEffectManager.Instance.musicAudioSource.volume = musicVolume;
        SoundEffectManager.Instance.menuMusicAudioSource.volume = musicVolume;
    }

    /// <summary>
    /// Effects and button sounds always share one volume.
    /// </summary>
    public void setEffectsVolume(float newVolume)
    {
        effectsVolume = newVolume;
        SoundEffectManager.Instance.effectsAudioSource.volume = effectsVolume;
        SoundEffectManager.Instance.buttonsAudioSource.volume = effectsVolume;
    }

    public void SaveSoundPrefs()
    {
        PlayerPrefs.SetFloat("musicVolume", musicVolume);
        PlayerPrefs.SetFloat("effectsVolume", effectsVolume);
    }
    #endregion

    /// <summary>
    /// Saved prefs replace the field defaults, but the values are only stored here and not pushed
    /// to the audio sources.
    /// </summary>
    private void Start()
    {
        // sound initialize
        musicVolume = PlayerPrefs.GetFloat("musicVolume", 0.7f);
        // The fallback here is 0.5, not the field's initial 0.6, so a first run with no saved
        // prefs starts at 0.5.
        effectsVolume = PlayerPrefs.GetFloat("effectsVolume", 0.5f);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On the menu, Escape opens the quit window only when no quit, options or how-to-play
            // panel is showing, and it marks Play and Options passive. Otherwise it closes
            // whichever panel is open, checking quit first, and clears passive on all three
            // buttons.
            if (Application.loadedLevelName == "MenuScreen")
            {
                if (!iGUICode_MenuScreen.getInstance().wndQuit.enabled && !iGUICode_MenuScreen.getInstance().wndOptions.enabled && !iGUICode_MenuScreen.getInstance().pnlHowToPlay.enabled)
                {
                    iGUICode_MenuScreen.getInstance().wndQuit.setEnabled(true);
                    iGUICode_MenuScreen.getInstance().btnExit.passive = false;
                    iGUICode_MenuScreen.getInstance().btnPlay.passive = true;
                    iGUICode_MenuScreen.getInstance().btnOptions.passive = true;
                }
                else if (iGUICode_MenuScreen.getInstance().wndQuit.enabled)
                {
                    iGUICode_MenuScreen.getInstance().wndQuit.setEnabled(false);
                    iGUICode_MenuScreen.getInstance().btnPlay.passive = false;
                    iGUICode_MenuScreen.getInstance().btnExit.passive = false;
                    iGUICode_MenuScreen.getInstance().btnOptions.passive = false;
                }
                else if (iGUICode_MenuScreen.getInstance().wndOptions.enabled)
                {
                    iGUICode_MenuScreen.getInstance().wndOptions.setEnabled(false);
                    iGUICode_MenuScreen.getInstance().btnPlay.passive = false;
                    iGUICode_MenuScreen.getInstance().btnExit.passive = false;
                    iGUICode_MenuScreen.getInstance().btnOptions.passive = false;
                }
                else if (iGUICode_MenuScreen.getInstance().pnlHowToPlay.enabled)
                {
                    iGUICode_MenuScreen.getInstance().pnlHowToPlay.setEnabled(false);
                    iGUICode_MenuScreen.getInstance().btnExit.passive = false;
                    iGUICode_MenuScreen.getInstance().btnPlay.passive = false;
                    iGUICode_MenuScreen.getInstance().btnOptions.passive = false;
                }
            }
            else if (Application.loadedLevelName == "PlayerSelectScreen")
            {
                // Both select screens step back one screen by way of the Loading scene, with
                // nextScene naming the destination.
                nextScene = "MenuScreen";
                Application.LoadLevel("Loading");
            }
            else if (Application.loadedLevelName == "LevelSelectScreen")
            {
                nextScene = "PlayerSelectScreen";
                Application.LoadLevel("Loading");
            }
            else	// load levels
            {				
                // Every other scene is treated as a level. The menu state is set on each Escape
                // press, even when the game-over panel blocks the pause toggle.
                StateManager.menuState = MenuState.LEVELRESTART_OLABILIR;
                // A UnityException from the level GUI lookup is caught and ignored, so Escape then
                // changes nothing further.
                try
                {	
                    if (!iGUICode_Scene1.getInstance().pnlGameOver.enabled)	// only available when level isn't over yet
                    {
                        if (!iGUICode_Scene1.getInstance().wndPause.enabled)
                        {
                            iGUICode_Scene1.getInstance().wndPause.setEnabled(true);
                            StateManager.state = GameState.PAUSED;
                            // A timeScale of 0 halts time-scaled updates while paused, and 1
                            // restores normal speed on resume.
                            Time.timeScale = 0;
                        }
                        else
                        {
                            iGUICode_Scene1.getInstance().wndPause.setEnabled(false);
                            StateManager.state = GameState.PLAYING;
                            Time.timeScale = 1;
                        }
                    }
                }
                catch(UnityException)
                {}
            }
        }
        else if (Input.GetKeyDown(KeyCode.RightShift))
        {
            // The name includes Time.time, the seconds since startup, so presses at different
            // moments produce different files.
            Application.CaptureScreenshot("RacerClash_" + Time.time + ".png");
        }
    }
}
