using UnityEngine;

public class SceneLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Restores the time scale, which the finish sets to 0, before loading the scene queued in
		// nextScene.
		Time.timeScale = 1;
		Application.LoadLevel (GameController.nextScene);
	}
}
