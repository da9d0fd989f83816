/*
 * Ends a run when a Player-tagged collider hits this object. It shows an interstitial and the
 * game-over panel with the finish time, stores a new per-scene best time in PlayerPrefs, and
 * freezes the game.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	private GameManager gameManager;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.collider.gameObject.tag == "Player") {
			GameObject.Find("AdManager").GetComponent<AdManager>().showInterstitial();
			iGUICode_Scene1.getInstance ().pnlGameOver.setEnabled (true);
			iGUICode_Scene1.getInstance ().lblFinalTime.label.text = "FINISH TIME: " + gameManager.getTime();
			// Best times are keyed by scene name, such as "BestTimeScene1". Globals seeds these
			// keys with 1000, so a first finish under 1000 seconds is recorded.
			if (gameManager.getTime() < PlayerPrefs.GetFloat("BestTime" + Application.loadedLevelName))
				PlayerPrefs.SetFloat("BestTime" + Application.loadedLevelName, gameManager.getTime());
			iGUICode_Scene1.getInstance ().lblBestFinalTime.label.text = "BEST TIME: " + PlayerPrefs.GetFloat("BestTime" + Application.loadedLevelName);
			pause ();
		}
	}

	public void pause () {
		Time.timeScale = 0;
	}

}
