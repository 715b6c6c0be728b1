/*
 * Runs a scripted door sequence when the player enters the trigger while the camera faces it,
 * which is a flag set by _dynamic_dof's view ray. Entering removes the mouse-look components and
 * starts the per-step effect: camera pitch and player yaw ease to set values, and the door's
 * Rigidbody is pushed forward with a decaying force. Coroutines then light the flashlight spot and
 * play a click. Once the force runs out, they activate _start_door, restore the ground state, hide
 * _mini_cor and re-add mouse look.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _door_awake : MonoBehaviour 
{
	//	-------------------------------------------------------------------------------------------------- //
	public Rigidbody _rb;
	public float _force;
	public float _force_smooth;
	public bool _script_trigger;
	public bool _add;
	bool _affect;
	public bool _cam_facing;
	public Animator _awake_door_animator;
	public _move_handler _script_move_handler;
	public GameObject _start_door;
	public GameObject _par;
	public GameObject _mini_cor;
	public _debug_flashlight _script_debug_flashlight;
	public GameObject _spot;
	public GameObject _sfx_click;
	public Transform _sfx_pivot;
	public bool _sfx_check;
	public GameObject _sfx_open;
	public GameObject _sfx_open_prefab;
	public Transform _sfx_open_pos;
	bool _check;
	public GameObject _cam_tr;
	public GameObject _play;
	public _smooth_mouse _script_mouse_look;
	public _smooth_mouse_camera _script_cam_mouse_look;
	public bool _added;
	void FixedUpdate()
	{
		if (_affect) 
		{
			_reset_cam_rot();


			 if (_check == false)
			{
				// _check limits the opening sound to one instance for the whole sequence.
				_sfx_open = Instantiate (_sfx_open_prefab,_sfx_open_pos.position,Quaternion.identity);
				_sfx_open.transform.parent = _sfx_open_pos.transform;
				_check = true;
			}

			if (_force >= 0) 
			{
		
				// The force falls by _force_smooth per second. Starting from 3 with a rate of 2,
				// the push lasts 1.5 s and moves the body about 2.25 units.
				_rb.MovePosition (_rb.position + _rb.transform.forward * (_force) * Time.deltaTime);
				// A new _flashlight coroutine starts every step while the door is being pushed.
				// _sfx_check lets only the first one to reach its click spawn the sound and fire
				// _first_pass.
				StartCoroutine(_flashlight());
				_force -= Time.deltaTime * _force_smooth;
			} 

			else StartCoroutine(_end());
		}
	}

    public IEnumerator _flashlight() 
    {
    	yield return new WaitForSeconds (0.5f);
    	_spot.SetActive(true);

    	yield return new WaitForSeconds (0.505f);
        if (_sfx_check == false) 
		{
			Transform _sfx_tr = Instantiate(_sfx_click, _sfx_pivot.transform.position, Quaternion.identity).transform;
			_sfx_tr.transform.parent = _spot.transform;
			_sfx_check = true;

			_animator_cam.SetTrigger("_first_pass");
		}

    }
	void OnTriggerEnter(Collider _other)
	{
		if (_cam_facing == true && _other.tag == "_player")  
		{
			_affect = true;
			_awake_door_animator.SetBool("_awake",true);
			_script_move_handler._on_ground = false;
		
			Destroy(_script_mouse_look);
			Destroy(_script_cam_mouse_look);
		}
	}

	public Animator _animator_cam;

	public float _activate_yield = 1.5f;
	/// <summary>
	/// _end is started every step once the force is negative, so several copies run. _add_fix keeps
	/// the mouse-look components from being added more than once.
	/// </summary>
	public IEnumerator _end() 
	{
		yield return new WaitForSeconds (_activate_yield);
		_start_door.SetActive(true);

		yield return new WaitForSeconds (0.01f);
		_script_move_handler._on_ground = true;

		yield return new WaitForSeconds (0.01f);
		_mini_cor.SetActive(false);
		yield return new WaitForSeconds (0.05f);
		

			if (_add_fix == false) 
			{
				_script_mouse_look = _play.gameObject.AddComponent<_smooth_mouse>();
				_script_cam_mouse_look = _cam_tr.gameObject.AddComponent<_smooth_mouse_camera>();
				_add_fix = true;	
			}
		Destroy(_par);
	}

	public float _rot_fix_smooth = 2;
	public bool _add_fix;
	public void _reset_cam_rot ()
	{

		// The pitch eases toward 0.1 by t of the gap each tick, the short way round. With t = 0.04,
		// 30 becomes about 28.8, and a pitch of 350 (looking up) about 350.4.
		var _x = Mathf.LerpAngle(_cam_tr.transform.localEulerAngles.x, 0.1f, Time.deltaTime*_rot_fix_smooth);
		_cam_tr.transform.localEulerAngles = new Vector3(_x, _cam_tr.transform.localEulerAngles.y, _cam_tr.transform.localEulerAngles.z);

		// Yaw is eased toward 180 in the same way.
		var _y = Mathf.LerpAngle(_play.transform.localEulerAngles.y, 180, Time.deltaTime*_rot_fix_smooth);
		_play.transform.localEulerAngles = new Vector3(_play.transform.localEulerAngles.x, _y, _play.transform.localEulerAngles.z);
	}

}
