// Stand-in for the AdMob and Vungle plug-ins: every request is filled and each ad is printed. A
// requested AdMob interstitial arrives a second of real time later.
using System;
using UnityEngine;

public enum AdMobBanner { SmartBanner }

public enum AdMobLocation { TopCenter, Bottom }

public static class AdMob {
	public static event Action interstitialReceivedAdEvent;
	static bool ready;

	public static void init(string androidPublisherId, string iosPublisherId) {
		ready = false;
		Console.WriteLine("ad: AdMob initialised");
	}

	public static void requestInterstital(string androidAdUnitId, string iosAdUnitId) {
		Console.WriteLine("ad: AdMob interstitial requested (android " + androidAdUnitId + ", ios " + iosAdUnitId + ")");
		Engine.After(1f, Arrive);
	}

	/// <summary>A listener whose object is destroyed gets no more messages.</summary>
	static void Arrive() {
		ready = true;
		Console.WriteLine("ad: AdMob interstitial arrived");
		if (interstitialReceivedAdEvent == null) return;
		foreach (Action listener in interstitialReceivedAdEvent.GetInvocationList())
			if (!(listener.Target is UnityEngine.Object o) || o) listener();
	}

	public static bool isInterstitalReady() { return ready; }

	public static void displayInterstital() {
		ready = false;
		Console.WriteLine("ad: AdMob interstitial shown");
	}

	public static void createBanner(string androidAdUnitId, string iosAdUnitId, AdMobBanner size, AdMobLocation location) {
		Console.WriteLine("ad: AdMob banner " + size + " at " + location);
	}
}

public static class VungleAndroid {
	static bool videoAvailable;

	public static void init(string appId) {
		videoAvailable = true;
		Console.WriteLine("ad: Vungle initialised");
	}

	public static bool isVideoAvailable() { return videoAvailable; }

	public static void playModalAd() { Console.WriteLine("ad: Vungle video plays"); }
}
