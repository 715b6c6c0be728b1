/*
 * When the player enters the trigger, the underwater creature is shown. Once the animator's
 * _duration float reaches 0.33, the player leaves the ground and its mouse-look parts are swapped
 * for an underwater one. The camera holder then rides on the creature pivot.
 */
using UnityEngine;

[System.Serializable]
public class _water_jump : MonoBehaviour {
	
	public _move_handler _script_move_handler;
	
	public GameObject _cam_holder;
	
	public GameObject _under_water_cr;
	
	public Animator _animator;
	
	public Animator _cam_animator;
	
	public float _duration;
	
	public bool _jump;
	
	public GameObject _player;
	
	public GameObject _camera;
	
	public Transform _creature_pivot;
	
	
	public _smooth_mouse _script_mouse_look;
	public _smooth_mouse_camera _script_cam_mouse_look;
	
	public virtual void FixedUpdate () {
		
	
		_duration = this._animator.GetFloat("_duration");
		
		// Fires once the animator's _duration parameter reaches 0.33; _jump keeps it to that one
		// step. The lookup below refills the destroyed references.
		if(_duration>=0.33f && !_jump){
		
		_jump = true;
		
		_script_move_handler._on_ground = false;
		
		Destroy(_script_mouse_look);
		Destroy(_script_cam_mouse_look);
		_player.gameObject.AddComponent<_smooth_mouse_underwater>();
		// Assigning a parent keeps the holder's world position; it then moves with the pivot.
		_cam_holder.transform.parent = _creature_pivot;
		
		
		}
		
		// Destroy completes after the current update, so this check sees null from a later step.
		if(_script_mouse_look == null){
			
			_script_mouse_look = (_smooth_mouse)_player.GetComponent(typeof(_smooth_mouse));
			_script_cam_mouse_look = (_smooth_mouse_camera)_camera.GetComponent(typeof(_smooth_mouse_camera));
			
			}
		
		
	}
	
	 public virtual void OnTriggerEnter (Collider _other) {
	 
	 if(_other.tag == "_player")
	 _under_water_cr.SetActive(true);
	 
	 	}
	
	}
