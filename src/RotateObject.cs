using UnityEngine;

public class RotateObject : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
			// Turns 10.5 degrees per frame, so speed follows the frame rate. Rotation stops while
			// the state is PAUSED.
			if(StateManager.state != GameState.PAUSED)
			transform.Rotate(Vector3.forward, 10.5f);
	}
}
