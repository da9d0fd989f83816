/*
 * Spawns the chosen car at the chosen level's start point, runs a three-two-one-go countdown with
 * sounds, and shows the elapsed time each frame. The car and level come from the active panel
 * indexes of the two select screens, read through their static getInstance references. GameOver
 * reads the final time through getTime.
 */
using UnityEngine;
using System.Collections;
using iGUI;

public class GameManager : MonoBehaviour {

	private float startTime;
	float time;


	// Use this for initialization
	void Start () {
		// Both indexes pick entries from the Globals tables: the player index chooses a car
		// prefab, and the level index chooses a start position and yaw angle.
		int selectedPlayer = iGUICode_PlayerSelectScreen.getInstance ().slidePanelPlayerSelect.activePanel;
		int selectedLevel = iGUICode_LevelSelectScreen.getInstance ().slidePanelPlayerSelect.activePanel;
		GameObject myCar = (GameObject)Instantiate(Globals.carPrefabs[selectedPlayer],
	                                             Globals.carPositions[selectedLevel],
	                                             Quaternion.Euler(0,Globals.carRotations[selectedLevel],0));
		myCar.name = "MyCar";
		play ();
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Rounded to two decimals: 12.3456 seconds becomes Round(1234.56)/100 = 12.35. The clock
		// starts in Start, so it includes the four-second countdown.
		time = Mathf.Round((Time.time - startTime) * 100) / 100f;
		iGUICode_Scene1.getInstance().lblTime.label.text = "TIME: " + time;
	}

	public void play () {
		StartCoroutine ("PlayRoutine");
	}

	/// <summary>
	/// Each step shows a label for one second, then plays its count sound and switches to the next
	/// label; the whole sequence takes four seconds.
	/// </summary>
	IEnumerator PlayRoutine () {
		iGUICode_Scene1.getInstance ().label3.setEnabled (true);
		yield return new WaitForSeconds (1f);
		SoundEffectManager.Instance.PlayCountingSound (3);
		iGUICode_Scene1.getInstance ().label3.setEnabled (false);
		iGUICode_Scene1.getInstance ().label2.setEnabled (true);
		yield return new WaitForSeconds (1f);
		SoundEffectManager.Instance.PlayCountingSound (2);
		iGUICode_Scene1.getInstance ().label2.setEnabled (false);
		iGUICode_Scene1.getInstance ().label1.setEnabled (true);
		yield return new WaitForSeconds (1f);
		SoundEffectManager.Instance.PlayCountingSound (1);
		iGUICode_Scene1.getInstance ().label1.setEnabled (false);
		iGUICode_Scene1.getInstance ().labelGO.setEnabled (true);
		yield return new WaitForSeconds (1f);
		SoundEffectManager.Instance.PlayCountingSound (0);
		iGUICode_Scene1.getInstance ().labelGO.setEnabled (false);
	}

	public float getTime () {
		return time;
	}

}
