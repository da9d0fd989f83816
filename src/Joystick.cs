/*
 * Each frame, if a TouchController is assigned and its stick 0 is pressed, reads that stick's
 * vector, tilt, angle and directions.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {
	
	public const int WALK_STICK = 0;
	
	public TouchController ctrl;

	void Update () {
		
		if(ctrl != null) {
		
			// walking
			TouchStick walk = ctrl.GetStick(WALK_STICK);
			if(walk.Pressed()) {
				Vector2 vec = walk.GetVec();
				float tilt = walk.GetTilt();
				float angle = walk.GetAngle();
				TouchStick.StickDir dir = walk.GetDigitalDir(true);
				Vector3 dir3d = walk.GetVec3d(false, 0f);
			}
		}
	}
}
