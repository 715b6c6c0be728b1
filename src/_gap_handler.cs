/*
 * Carries the player through a doorway from one circle to the next. Entering the trigger while the
 * door is unlocked and the camera faces it arms a camera fix. The next FixedUpdate removes the
 * mouse-look components and starts _reset. _reset parks the player on a pivot, moves the handler,
 * then pushes the player along the camera for a set time before restoring control and the
 * handler's resting pose. The flags _fix_cam, _forward_force and _hell_pre_add carry this sequence
 * between the physics step and the coroutine.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class _gap_handler : MonoBehaviour
{
	public Transform _gap_handler_awake_pos;
	public int _circles;
	public Transform _pivot;
	public float _yield = 3;
	public float _start_yield;
	public Transform _player;
	public Rigidbody _player_rb;
	public bool _push;
	public float _push_speed = 1;
	public GameObject _start_door;
	public AudioSource _audio;
	public Animator _door_animator;
	public GameObject _end_door;
	public Transform _lock_pivot;
	public Transform _cam;
	public float _pivot_lock_smooth = 1;
	public bool _teleport;
	public Transform _handler;
	public Transform _start_pivot_pos;
	public bool _forward_force;
	public float _forward_force_yield = 1;
	private bool _hell_pre_add;
	public GameObject _trigger_locked_door;
	public bool _door_locked;
	[Header("_fix_camera")]
	public Vector3 _cam_door_fix_vector3;
	public Vector3 _player_door_fix_vector3;
	public float _cam_pre_door_smooth = 1;
	public bool _cam_scripts_destroyed;
	public bool _fix_cam;
	public float _cam_angle_dif;
	public GameObject _cam_main;
	public float _cam_angle;
	public float _player_angle;
	[Header("_player_cam_angle")]
	public Animator _player_animator;
	public bool _player_animator_check;
	[Header("_components")]
	public _smooth_mouse _script_mouse_look;
	public _smooth_mouse_camera _script_cam_mouse_look;
	public _move_handler _script_move_handler;
	public _hell_handler _script_hell_handler;
	public RotationBasedDelay _scirpt_camera_delay;
	[Header("_end")]
	public bool _end;
	public GameObject _collider_end;
	public GameObject _sfx_player_walk;
	public GameObject _ending_paper_bag;
	public GameObject _ending_light;
	public float _screen_fade_yield;
	public GameObject _screen_fade;
	[Header("_audio")]
	public Transform _sfx_pivot;
	public GameObject _sfx_prefab;
	[Header("_exit_light")]
	public GameObject[] _exit_lights;
	public GameObject _exit_light_tr;
	public GameObject _instantiated_light;
	public Transform _exit_light_pivot;
	[Header("_switchers")]
	public GameObject[] _switchers;
	public _light_switcher _script_light_switcher;
	public Light[] _first_lights;
	public Transform _rot_pivot;
	public bool _cam_facing;
	public float _rot_fix_smooth = 1;
	
	public virtual void FixedUpdate()
	{
		// _circles is read before it is refreshed two lines down, so the exit light chosen here
		// trails the hell handler by one physics step; the index must stay below the length of
		// _exit_lights.
		_exit_light_tr = _exit_lights[_circles];
		// Running this every physics step is what acts on a _fix_cam set by OnTriggerEnter.
		_pre_reset();
		_circles = _script_hell_handler._circles;
		_get_components();
		if (_door_locked) {
			_trigger_locked_door.SetActive(true);
		} else {
			_trigger_locked_door.SetActive(false);
		}
		if (_forward_force) {
			_reset_cam_rot();
			// Direction comes from the main camera, which _reset_cam_rot eases toward its fixed
			// angles in the same step; with _push_speed 1 and a 0.02 s step the body moves 0.02
			// units.
			_player_rb.MovePosition(_player_rb.position + Camera.main.transform.forward * _push_speed * Time.deltaTime);
			// _hell_pre_add stops the counter rising on every step of the push; _reset clears it
			// when the push ends, so each pass adds one.
			if (!_hell_pre_add) {
				_hell_pre_add = true;
				// Outside a loop the circle number advances; inside one only the loop count does.
				if (!_script_hell_handler._loop) {
					_script_hell_handler._circles += 1;
				} else {
					_script_hell_handler._in_loop += 1;
				}
			}
			_door_animator.SetBool("_open", true);
			// The door-pass trigger fires once per push; the else branch clears the flag when the
			// push stops.
			if (!_player_animator_check) {
				_player_animator.SetTrigger("_door_pass");
				_player_animator_check = true;
			}
		} else {
			_door_animator.SetBool("_open", false);
			_player_animator_check = false;
		}
	}
	
	public virtual void OnTriggerEnter(Collider _other)
	{
		// A locked door or a camera not facing the door leaves the trigger inert.
		if (!_door_locked && _cam_facing && _other.tag == "_player") {
			_player = _other.transform;
			// Each reference is fetched from the entering collider only when the inspector left it
			// empty.
			if (_script_mouse_look == null) {
				_script_mouse_look = (_smooth_mouse)_other.GetComponent(typeof(_smooth_mouse));
			}
			if (_script_cam_mouse_look == null) {
				_script_cam_mouse_look = (_smooth_mouse_camera)_other.GetComponent(typeof(_smooth_mouse_camera));
			}
			if (_script_move_handler == null) {
				_script_move_handler = (_move_handler)_other.GetComponent(typeof(_move_handler));
			}
			if (_player_rb == null) {
				_player_rb = (Rigidbody)_other.GetComponent(typeof(Rigidbody));
			}
			_script_move_handler._on_ground = false;
			// This runs before _fix_cam is set, so it only acts on a fix still pending; the new
			// fix is picked up by the next FixedUpdate.
			_pre_reset();
			_fix_cam = true;
			_scirpt_camera_delay._freeze = true;
			// A copy of the current circle's exit light is placed under the pivot; _reset destroys
			// the copy when the pass ends.
			_instantiated_light = Instantiate(_exit_light_tr, _exit_light_tr.transform.position, _exit_light_tr.transform.rotation);
			_instantiated_light.transform.parent = _exit_light_pivot.transform;
			StartCoroutine(_update_light_switchers());
		}
	}
	
	public virtual void _pre_reset()
	{
		if (_fix_cam) {
			// The guard stops Destroy being called twice on the same components; _reset clears it
			// once new ones are added.
			if (!_cam_scripts_destroyed) {
				_scirpt_camera_delay._freeze = true;
				Destroy(_script_mouse_look);
				Destroy(_script_cam_mouse_look);
				_cam_scripts_destroyed = true;
			}
			// Clearing the flag before starting the coroutine means each trigger starts _reset
			// once.
			_fix_cam = false;
			StartCoroutine(_reset());
		}
	}
	
	public virtual IEnumerator _reset()
	{
		_script_move_handler._on_ground = false;
		_start_door.SetActive(false);
		_push = true;
		// Parenting to the lock pivot carries the player with it for _yield seconds while the
		// start door is hidden.
		_player.parent = _lock_pivot.transform;
		yield return new WaitForSeconds(_yield);
		_push = false;
		// These three axis-by-axis assignments together copy the start pivot's full position onto
		// the handler.
		_handler.position = new Vector3(_start_pivot_pos.position.x, _handler.position.y, _handler.position.z);
		_handler.position = new Vector3(_handler.position.x, _handler.position.y, _start_pivot_pos.position.z);
		_handler.position = new Vector3(_handler.position.x, _start_pivot_pos.position.y, _handler.position.z);
		Vector3 handlerRot = _handler.localEulerAngles;
		handlerRot.y = 90;
		_handler.localEulerAngles = handlerRot;
		GameObject _sfx_door_through = Instantiate(_sfx_prefab, _sfx_pivot.position, Quaternion.identity);
		_sfx_door_through.transform.parent = _sfx_pivot.transform;
		// Unparenting before _forward_force is set leaves FixedUpdate free to move the body for
		// _forward_force_yield seconds.
		_player.parent = null;
		_forward_force = true;
		yield return new WaitForSeconds(_forward_force_yield);
		_hell_pre_add = false;
		_forward_force = false;
		_script_move_handler._on_ground = true;
		_cam_scripts_destroyed = false;
		// New instances replace the destroyed ones, so they start with default field values.
		_script_mouse_look = _player.gameObject.AddComponent<_smooth_mouse>();
		_script_cam_mouse_look = _cam.gameObject.AddComponent<_smooth_mouse_camera>();
		_scirpt_camera_delay._freeze = false;
		// The handler returns to its resting position with yaw 180, held until the next pass.
		_handler.position = new Vector3(_gap_handler_awake_pos.position.x, _handler.position.y, _handler.position.z);
		_handler.position = new Vector3(_handler.position.x, _handler.position.y, _gap_handler_awake_pos.position.z);
		_handler.position = new Vector3(_handler.position.x, _gap_handler_awake_pos.position.y, _handler.position.z);
		handlerRot = _handler.localEulerAngles;
		handlerRot.y = 180;
		_handler.localEulerAngles = handlerRot;
		_start_door.SetActive(true);
		// _instantiated_light is a copy of the exit light from the scene array, so that scene
		// object stays for a later pass.
		if (_instantiated_light != null) {
			Destroy(_instantiated_light);
		}
	}
	
	public virtual void _get_components()
	{
		if (_script_mouse_look == null) {
			_script_mouse_look = (_smooth_mouse)_player.GetComponent(typeof(_smooth_mouse));
			_script_cam_mouse_look = (_smooth_mouse_camera)_cam.GetComponent(typeof(_smooth_mouse_camera));
		}
	}
	
	public virtual void _reset_cam_rot()
	{
		// With _rot_fix_smooth 1 and a 0.02 s step, t is 0.02, so a player yaw of 90 becomes 91.8
		// on its way to 180.
		Vector3 camRot = _cam.transform.localEulerAngles;
		// Each angle eases toward its target by t of the gap each step, the short way round.
		camRot.x = Mathf.LerpAngle(_cam.transform.localEulerAngles.x, 0.1f, Time.deltaTime * _rot_fix_smooth);
		_cam.transform.localEulerAngles = camRot;
		Vector3 playerRot = _player.transform.localEulerAngles;
		playerRot.y = Mathf.LerpAngle(_player.transform.localEulerAngles.y, 180, Time.deltaTime * _rot_fix_smooth);
		_player.transform.localEulerAngles = playerRot;
		Vector3 camMainRot = _cam_main.transform.localEulerAngles;
		camMainRot.x = Mathf.LerpAngle(_cam_main.transform.localEulerAngles.x, 0.05f, Time.deltaTime * _rot_fix_smooth);
		_cam_main.transform.localEulerAngles = camMainRot;
		camMainRot = _cam_main.transform.localEulerAngles;
		camMainRot.y = Mathf.LerpAngle(_cam_main.transform.localEulerAngles.y, 0.05f, Time.deltaTime * _rot_fix_smooth);
		_cam_main.transform.localEulerAngles = camMainRot;
	}
	
	public virtual IEnumerator _update_light_switchers()
	{
		// With the default _yield of 3 s, this runs before the push advances the hell handler's
		// counter, so _circles + 1 selects the next circle's light; _first_lights needs at least
		// _circles + 2 entries.
		yield return new WaitForSeconds(0.1f);
		_script_light_switcher = (_light_switcher)_switchers[0].GetComponent(typeof(_light_switcher));
		_script_light_switcher._light = _first_lights[_circles + 1];
		_script_light_switcher._light_enabled = false;
	}
}
