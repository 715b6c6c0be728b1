/*
 * Tilts this object's local roll against horizontal mouse movement and eases toward that target
 * each frame.
 */
using UnityEngine;

[System.Serializable]
public class CameraAngleRotator : MonoBehaviour {

	public float SmoothRotation = 0.5f;
	public int tiltAngle = 15;
	public float xMax = 20;
	public float xMin = -20;
	
	//	-------------------------------------------------------------------------------------------------- //
	
	void Update ()
	{
		float input = Input.GetAxis("Mouse X") * tiltAngle;
		// With tiltAngle 15, a Mouse X of 2 gives 30, which is clamped to 20, so the roll target
		// is -20 degrees.
		input = Mathf.Clamp (input, xMin, xMax);
		Quaternion quaternion = Quaternion.Euler (0, 0, -input);
		transform.localRotation = Quaternion.Slerp (transform.localRotation, quaternion, Time.deltaTime * SmoothRotation);
	}
}
