using UnityEngine;

public class CameraSortModeAyarlaScript : MonoBehaviour {
	public Camera cam;
	// Use this for initialization
	void Start () {
		// Transparent objects are sorted along the view axis rather than by distance from the
		// camera.
		camera.transparencySortMode = TransparencySortMode.Orthographic;
	}
}
