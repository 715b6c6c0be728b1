/*
 * Turns this object toward a smoothed copy of the target's position. Update eases the point, and
 * FixedUpdate aims at it.
 */
using UnityEngine;

[System.Serializable]
public class _transform_lookat : MonoBehaviour {
	
	public Transform _target;
	
	public Vector3 _target_smooth;
	
	public float _smooth;
	
	public virtual void Update () {
		
		// The point starts at the origin unless set, so the first frames ease in from there.
		_target_smooth = Vector3.Lerp(_target_smooth, _target.position, Time.smoothDeltaTime*_smooth);		
	
		}
	
	public virtual void FixedUpdate () {
		
		transform.LookAt(_target_smooth);
		
		}
	
	}
