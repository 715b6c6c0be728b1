/*
 * Plays the screamer once _kill is set, as _pre_screamer does. On the first such step it removes
 * mouse look from body and camera and shows Lisa. It frees the camera and flashlight to look-at
 * control, stops animation, movement and bob, spawns the scream sound and schedules the demo end.
 * After _yield seconds the camera animator takes over from the look-at.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _screamer_logic : MonoBehaviour {
	
	public _smooth_mouse _bodyMouse;
	
	public _smooth_mouse_camera _camMouse;
	
	public GameObject _cam;
	
	public GameObject _body;
	
	public bool _kill;
	
	public GameObject _lisa;
	
	public GameObject _camer;
	
	public _transform_lookat _cam_transformlook;
	
	public Animator _animator;
	
	public GameObject _flashlight;
	
	public _transform_lookat _flashlight_transformlook;
	
	public _move_handler _move;
	
	public _bob_handler _bob;
	
	public Animator _camera_animator;
	
	public GameObject _sfx;
	
	public GameObject _sfx_pref;
	
	public float _yield;
	
	public bool _check;
	
	public AudioLowPassFilter _lowPass;
	
	//end call
	public _demo_end _script_demo_end;
	public float _demo_yield;

	public _screamer_logic () {
		
		_demo_yield = 3;
		
		}
	
	public virtual void Update () {
	
		}
	
	public virtual void FixedUpdate () {
		
		if(_kill){
			
			
			// _check limits this setup to one run.
			if(!_check){
				
				
				_bodyMouse = (_smooth_mouse)_body.GetComponent(typeof(_smooth_mouse));
			
			
			_camMouse = (_smooth_mouse_camera)_cam.GetComponent(typeof(_smooth_mouse_camera));
			
			
			Destroy(_camMouse);
			Destroy(_bodyMouse);
			
			
			
			
			_lisa.SetActive(true);
			
			
			// Unparenting keeps the camera's world position while the look-at turns it.
			_camer.transform.parent = null;
			
			_cam_transformlook.enabled = true;
			
			
			
			
			_flashlight.transform.parent = null;
			
			_flashlight_transformlook.enabled = true;
			
			
			
			
			_animator.enabled = false;
			
			_move.enabled = false;
			_bob.enabled = false;
			
			// A fixed world height of 1.3 for the flashlight.
			var _height = 1.3f;
			
			_flashlight.transform.position = new Vector3(_flashlight.transform.position.x, _height, _flashlight.transform.position.z);
			
			StartCoroutine(_demo_end());
			
			
			
			if(_sfx==null)
			_sfx = Instantiate (_sfx_pref, Vector3.zero, Quaternion.identity);
			
			
			_check = true;
			
			}
			
			// This starts again on every physics step while _kill holds; each copy makes the same
			// two changes after _yield.
			StartCoroutine(_functionYield());
			
			
			}
		
		}
	
	public virtual IEnumerator _functionYield () {
		
		yield return new WaitForSeconds(_yield);
		
		_cam_transformlook.enabled = false;
		
		_camera_animator.enabled = true;
		
		
		}
	
	
	public virtual System.Collections.IEnumerator _demo_end () {
		
		yield return new WaitForSeconds(_demo_yield);
		
		_script_demo_end.enabled = true;
		
		}
	
	
	
	}
