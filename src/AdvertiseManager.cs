/*
 * Sets up a second ad path through the AdMob plugin plus a Vungle init, kept alive across scenes
 * as a single instance. Awake initialises AdMob and requests an interstitial. When one arrives, it
 * is shown only if the menu scene is loaded.
 */
using UnityEngine;

public class AdvertiseManager : MonoBehaviour {

	public static AdvertiseManager Instance;

	private int oyunaGirisSayisi = 0;
	private int levelaGirisSayisi = 0;

	[HideInInspector] private string PublisherID = "YOUR_ADMOB_PUBLISHER_ID";
	[HideInInspector] public string Android_Interstital = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
	[HideInInspector] public string Android_Banner = "YOUR_ADMOB_ANDROID_BANNER_ID";
	[HideInInspector] public string IOS_Interstital = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";
	[HideInInspector] public string IOS_Banner = "YOUR_ADMOB_IOS_BANNER_ID";
	[HideInInspector] public string Android_VungleID = "YOUR_VUNGLE_APP_ID";

	void Awake()
	{
		// A duplicate returns before the AdMob calls, so only the first instance initialises the
		// plugin and makes the first request.
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
		
		AdMob.init (PublisherID, PublisherID);
		AdMob.requestInterstital ( Android_Interstital, IOS_Interstital );

	}

	void OnEnable()
	{
		AdMob.interstitialReceivedAdEvent += eventiYakalayacakOlanFonksiyon;
	}

	void OnDisable()
	{
		AdMob.interstitialReceivedAdEvent -= eventiYakalayacakOlanFonksiyon;
	}

	/// <summary>
	/// Runs on each received-interstitial event while this object is enabled; in any scene other
	/// than MenuScreen it does nothing.
	/// </summary>
	private void eventiYakalayacakOlanFonksiyon ()
	{
		if( Application.loadedLevelName == "MenuScreen" )
		{
			AdMob.displayInterstital ();
		}
	}

	void Start () {
		VungleAndroid.init(Android_VungleID);
	}
}
