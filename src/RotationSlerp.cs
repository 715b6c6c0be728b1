/*
 * Each physics step this object is snapped to _target's position, and its Euler angles ease toward
 * a target built from its own rotation and its starting angles. Two chained lerps smooth the
 * result: the first is sped up by mouse movement and the second is set by lerpSmooth.
 */
using UnityEngine;

[System.Serializable]
public class RotationSlerp : MonoBehaviour 
{
	
	//	-------------------------------------------------------------------------------------------------------------------------- //
		public float speed = 15;
		Vector3 localRot;
		Vector3 curRot;
		//	-------------------------------------------------------------------------------------------------------------------------- //

		public Transform ToFollow;
		public float lerpedRot_x;
		public float lerpedRot_y;
		public float lerpSmooth;

		public float _x, _y, _smooth_x, _smooth_y;
	//	-------------------------------------------------------------------------------------------------------------------------- //

	void Start()
	{
		
		localRot = transform.eulerAngles;
		curRot = transform.eulerAngles;
		
	}

	public Transform _target;

	public Vector3 targetRot;

	void FixedUpdate ()
	{
		transform.position = _target.position;

		_x = 1 + Mathf.Abs(Input.GetAxis("Mouse X"));
		_y = 1 + Mathf.Abs(Input.GetAxis("Mouse Y"));
		// _smooth_x is 2.5 times _x, so a still mouse gives 2.5 and a Mouse X of 2 gives 7.5.
		_smooth_x = _x/2 *5;
		_smooth_y = _y/2 *5;

		// The goal here is the x component of the rotation quaternion, not an angle. It stays
		// within -1 to 1 until it is scaled by the starting Euler x.
		lerpedRot_x = Mathf.Lerp (lerpedRot_x, transform.rotation.x, _smooth_x * Time.smoothDeltaTime);
		lerpedRot_y = Mathf.Lerp (lerpedRot_y, transform.rotation.y, _smooth_y * Time.smoothDeltaTime);

		targetRot = new Vector3 (lerpedRot_x * localRot.x, lerpedRot_y * localRot.y, 0);

		// Euler angles are lerped one component at a time and do not wrap at 360.
		curRot = Vector3.Lerp (curRot, targetRot, lerpSmooth *Time.smoothDeltaTime);
		transform.eulerAngles = curRot;
	}

}
