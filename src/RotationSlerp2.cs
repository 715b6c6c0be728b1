/*
 * Makes this object follow _target's position and ease its local rotation toward ToFollow's local
 * rotation applied on top of its own starting local rotation. FixedUpdate hands each step to the
 * virtual intil, so a subclass can replace the whole update.
 */
using UnityEngine;

[System.Serializable]
public class RotationSlerp2 : MonoBehaviour 
{
	
	//	-------------------------------------------------------------------------------------------------------------------------- 

		public float speed = 15;
		public Quaternion localRot;
		public Quaternion curRot;
	//	-------------------------------------------------------------------------------------------------------------------------- 

		public Transform ToFollow;
		public Quaternion lerpedRot;
		public float lerpSmooth;
		public float _x, _y, _smooth_x, _smooth_y, _smooth_xy;
	//	-------------------------------------------------------------------------------------------------------------------------- 

	void Start()
	{
		localRot = transform.localRotation;
		curRot = transform.localRotation;
	}

	public Transform _target;

	void FixedUpdate () 
	{
		intil ();
	}

	public virtual void intil()
	{
		// This lerp smooths ToFollow's rotation, and the lerp below smooths the combined result
		// again, so any change arrives through two stages of lag.
		lerpedRot = Quaternion.Lerp (lerpedRot, ToFollow.localRotation, lerpSmooth *Time.deltaTime);
		
		var targetRot = lerpedRot * localRot;
		
		curRot = Quaternion.Lerp (curRot, targetRot, lerpSmooth * Time.smoothDeltaTime);

		transform.localRotation = curRot;
		transform.position = _target.position;
	}

}
