/*
 * Splash scene: makes the image transparent, fades it in, and after three seconds loads the
 * Loading scene with MenuScreen set as the next scene. Start launches both coroutines to run side
 * by side; each of them plays an effect sound and sets the next scene.
 */
using UnityEngine;
using System.Collections;

public class SplashToMenu : MonoBehaviour {

	public GameObject	img;

	// Use this for initialization
	void Start () {
		img.transform.renderer.material.color = new Color (img.transform.renderer.material.color.r,
				                                           img.transform.renderer.material.color.g,
				                                           img.transform.renderer.material.color.b, 0f	);
		StartCoroutine (MenuDelay ());
		StartCoroutine (FadeIn (100f));
	}
	
	IEnumerator MenuDelay () {
		SoundEffectManager.Instance.PlayEffectsSound ();
		GameController.nextScene = "MenuScreen";
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("Loading");
	}

	IEnumerator FadeIn (float time) {
		SoundEffectManager.Instance.PlayEffectsSound ();
		GameController.nextScene = "MenuScreen";
		float alfa = 0;
		// alfa grows by 1/time per frame while time counts down from 100. At 60 frames per second
		// it passes 1 after about 100 frames, roughly 1.7 seconds, before the scene changes at
		// three seconds.
		while (time >= 0) {
			alfa += 1 / time;
			time -= Time.deltaTime;
			img.transform.renderer.material.color = new Color (img.transform.renderer.material.color.r,
				                                               img.transform.renderer.material.color.g,
				                                               img.transform.renderer.material.color.b, alfa);
			yield return null;
		}
	}
}
