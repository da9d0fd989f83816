/*
 * Each frame eases this object toward the target's x, at height zero and depth -12.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
	public Transform target;

	float followDistance = 12.0f;
	
	void Update () 
	{
		Vector3 relativePosition = target.position;
		relativePosition.z = -followDistance;
		relativePosition.y = 0;
		
		iTween.MoveUpdate (gameObject, relativePosition, 0.8f);
	}
}
