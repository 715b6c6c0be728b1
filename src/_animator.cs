/*
 * Measures a rigidbody's velocity each physics step from how far its position moved, and derives a
 * horizontal speed from that velocity.
 */
using UnityEngine;

[System.Serializable]
public class _animator : MonoBehaviour {
	
	public Rigidbody _rigid;
	
	public float _speed;
	
	public Vector3 _rigid_velocity;
	private Vector3 _rigid_prev_position;
	
	public virtual void FixedUpdate () {
		
		
		//speed
		_speed = new Vector2(_rigid_velocity.x, _rigid_velocity.z).magnitude;
		
		
		// The speed above reads the velocity stored on the previous step, so _speed trails this
		// value by one step.
		_rigid_velocity = ((_rigid.position - _rigid_prev_position) / Time.deltaTime);
		
		_rigid_prev_position = _rigid.position;
		}
	
	
	
	}
