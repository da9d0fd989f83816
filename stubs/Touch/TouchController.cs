// Stand-in for the on-screen touch stick kit (a device): stick 0 is pressed while the host holds a
// touch, and its readings come from where that touch is.
using System;
using UnityEngine;

public class TouchController : MonoBehaviour {
	/// <summary>The held touch, as an offset from the stick's centre (1 is the rim); null when none.</summary>
	public static Vector2? touch;
	readonly TouchStick[] sticks = { new TouchStick() };

	public TouchStick GetStick(int index) { return sticks[index]; }
}

public class TouchStick {
	public enum StickDir { NEUTRAL, U, UR, R, DR, D, DL, L, UL }

	public bool Pressed() { return TouchController.touch.HasValue; }

	/// <summary>The touch's offset, held within the rim.</summary>
	public Vector2 GetVec() {
		Vector2 v = TouchController.touch ?? new Vector2(0, 0);
		float m = v.magnitude;
		return m > 1 ? new Vector2(v.x / m, v.y / m) : v;
	}

	public float GetTilt() { return GetVec().magnitude; }

	/// <summary>Degrees clockwise from up.</summary>
	public float GetAngle() {
		Vector2 v = GetVec();
		float a = (float)(Math.Atan2(v.x, v.y) * 180 / Math.PI);
		return a < 0 ? a + 360 : a;
	}

	/// <summary>One of eight directions, or NEUTRAL for a stick barely tilted when that is allowed.</summary>
	public StickDir GetDigitalDir(bool allowNeutral) {
		if (allowNeutral && GetTilt() < .5f) return StickDir.NEUTRAL;
		return (StickDir)(1 + (int)Math.Round(GetAngle() / 45) % 8);
	}

	/// <summary>The vector on the ground plane (x, 0, y), turned by the given degrees about the up axis.</summary>
	public Vector3 GetVec3d(bool normalized, float turnDegrees) {
		Vector2 v = GetVec();
		Vector3 flat = Quaternion.Euler(0, turnDegrees, 0) * new Vector3(v.x, 0, v.y);
		return normalized && flat.magnitude > 0 ? flat * (1 / flat.magnitude) : flat;
	}
}
