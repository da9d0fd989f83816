using UnityEngine;

public class MenuIntersitial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs a GameObject named AdManager. Shows an ad only if one has finished loading.
		GameObject.Find("AdManager").GetComponent<AdManager>().showInterstitial();
	}
}
