/*
 * Each physics step this object snaps to _target's position and eases its world rotation toward
 * ToFollow's world rotation composed with its own starting local rotation.
 */
using UnityEngine;

[System.Serializable]
public class RotationSlerp3 : MonoBehaviour 
{
	
	//	-------------------------------------------------------------------------------------------------------------------------- 
		public float speed = 15;
		Quaternion localRot;
		Quaternion curRot;
	//	-------------------------------------------------------------------------------------------------------------------------- 

		public Transform ToFollow;
		public Quaternion lerpedRot;
		public float lerpSmooth;

		public Transform _target;
		public float _x, _y, _smooth_x, _smooth_y, _smooth_xy;
	//	-------------------------------------------------------------------------------------------------------------------------- 

	void Start()
	{
		localRot = transform.localRotation;
		curRot = transform.rotation;
	}

	void FixedUpdate () 
	{
		transform.position = _target.position;
		
		lerpedRot = Quaternion.Lerp (lerpedRot, ToFollow.rotation, lerpSmooth *Time.deltaTime);
		
		Quaternion targetRot = lerpedRot * localRot;
		
		// Lerp clamps its fraction to 1. With speed 15 and a 0.02 step the fraction is 0.3, so 30%
		// of the gap closes each step.
		curRot = Quaternion.Lerp (curRot, targetRot, speed*Time.deltaTime);

		transform.rotation = curRot;
	}

}
