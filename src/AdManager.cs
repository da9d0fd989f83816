/*
 * Keeps one persistent ad object alive across scenes that owns a top banner and an interstitial
 * from the Google Mobile Ads API. Start either claims the static slot and creates both ads, or
 * destroys a duplicate object. Each interstitial is replaced by a fresh one after it closes, so
 * the game-over and menu scripts can call showInterstitial again and again.
 */
using UnityEngine;
using GoogleMobileAds.Api;
 
public class AdManager : MonoBehaviour {
	/// <summary>
	/// Set by the first Start; any later copy sees it non-null and destroys its own object.
	/// </summary>
	private static AdManager instance;

	private BannerView topBannerView;
	private BannerView bottomBannerView;

	private InterstitialAd interstitial;

	public int gameOverCount;

	[HideInInspector] public string Android_Interstital = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
	[HideInInspector] public string Android_Banner = "YOUR_ADMOB_ANDROID_BANNER_ID";
	[HideInInspector] public string IOS_Interstital = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";
	[HideInInspector] public string IOS_Banner = "YOUR_ADMOB_IOS_BANNER_ID";

	void Start () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this);

			CreateAndLoadTopBanner();
			CreateAndLoadInterstitial();

			gameOverCount = 0;
		} else {
			Destroy(gameObject);
		}
	}

	// Create banner ad at top
	public void CreateAndLoadTopBanner() {
		this.topBannerView = new BannerView(Android_Banner, AdSize.SmartBanner, AdPosition.Top);
		// Fail Event
		this.topBannerView.AdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) => {
			this.topBannerView.Destroy();
			this.topBannerView = new BannerView(Android_Banner, AdSize.SmartBanner, AdPosition.Top);
			this.topBannerView.LoadAd(new AdRequest.Builder().Build());
			this.topBannerView.Hide();
		};
		this.topBannerView.LoadAd(new AdRequest.Builder().Build());
	}

	public void CreateAndLoadInterstitial() {
		this.interstitial = new InterstitialAd(Android_Interstital);
		//Fail Event
		this.interstitial.AdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) => {
			this.interstitial.Destroy();
			CreateAndLoadInterstitialWithoutFailEvent();
		};

		// Once the ad is closed it is destroyed and a full new one, with both handlers, is loaded
		// for the next show.
		this.interstitial.AdClosed += (object sender, System.EventArgs args) => {
			this.interstitial.Destroy();
			CreateAndLoadInterstitial();
		};
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void CreateAndLoadInterstitialWithoutFailEvent() {
		this.interstitial = new InterstitialAd(Android_Interstital);
		
		this.interstitial.AdClosed += (object sender, System.EventArgs args) => {
			this.interstitial.Destroy();
			CreateAndLoadInterstitial();
		};
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void showInterstitial() {
		// Does nothing while no ad is ready, so callers need no check of their own.
		if (interstitial.IsLoaded())
			interstitial.Show();
	}
	
	public void HideTopBanner() {
		topBannerView.Hide();
	}

	public void ShowTopBanner() {
		topBannerView.Show();
	}
}
