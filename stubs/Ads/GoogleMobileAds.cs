// Stand-in for the Google Mobile Ads SDK: every request is filled at once, each ad is printed, and
// the viewer closes a shown interstitial straight away.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class BannerView {
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { Console.WriteLine("ad: Google banner " + adUnitId + " loaded at " + position); }
		public void Hide() { Console.WriteLine("ad: Google banner at " + position + " hidden"); }
		public void Show() { Console.WriteLine("ad: Google banner at " + position + " shown"); }
		public void Destroy() { Console.WriteLine("ad: Google banner at " + position + " destroyed"); }
	}

	public class InterstitialAd {
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdClosed;
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) {
			loaded = true;
			Console.WriteLine("ad: Google interstitial " + adUnitId + " loaded");
		}

		public bool IsLoaded() { return loaded; }

		public void Show() {
			loaded = false;
			Console.WriteLine("ad: Google interstitial " + adUnitId + " shown, then closed by the viewer");
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; }
	}
}
