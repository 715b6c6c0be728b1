/*
 * Casts two rays from the camera along its view each physics step. The first ray, on _mask, eases
 * a depth-of-field focus pivot toward whatever it hits. The second ray, on _mask_2, decides what
 * the player is looking at. It consumes objects tagged _action_tag into the hell handler's circle
 * count and sets the time trigger flag. It also flags the looked-at door, switch, radio, stare
 * receiver or gap handler as faced and clears the one it was on before.
 */
using UnityEngine;

[System.Serializable]
public class _dynamic_dof : MonoBehaviour 
{
	public Camera _cam;
	public bool _cam_zoomed;
	public _vision_handler _script_vision_handler;
	public float _distance;
	public Transform _pivot_dof;
	public float _smooth = 1;
	public LayerMask _mask;
	public LayerMask _mask_2;
	public _hell_handler _script_hell_handler; 
	public bool _add;
	public string _action_tag;
	public GameObject _target;
	public GameObject _action_trigger;
	public string _string_ignore;
	public string _time_trigger_string;
	public string _door_trigger_string;
	public GameObject _door_trigger_transform;
	public _locked_door_handler _script_locked_door_handler;
	public _door_awake _script_awake_door_face;
	public _gap_handler _script_gap_handler;
	public string _light_switcher_string;
	public _light_switcher _script_light_switcher;
	public _trigger_radio _script_trigger_radio;
	public Transform _cur_hit;
	[Header("new")]
	public _stare_reciver _script_stare_reciver;


	//	-------------------------------------------------------------------------------------------------- //

	void Start () 
	{
		// Falls back to a Camera on the same object when none is assigned.
		if (_cam == null) 
	    	_cam = (Camera)GetComponent(typeof(Camera));
	}

	void FixedUpdate()
	{
		_cam_zoomed = _script_vision_handler._zoom;

		var ray = new Ray(transform.position, transform.forward);
		RaycastHit hit;

		if (Physics.Raycast(ray, out hit, 500, _mask)) 
		{
			_distance = hit.distance;
			// The pivot moves Time.deltaTime * _smooth of the gap each step. With _smooth 1 and a
			// 0.02 step it closes 2% per step, so focus drifts rather than jumps, and on a miss it
			// stays where it is.
			_pivot_dof.transform.position = Vector3.Lerp(_pivot_dof.transform.position, hit.point, Time.deltaTime * _smooth);
		}

		//	-------------------------------------------------------------------------------------------------- //


		var _ray_2 = new Ray(transform.position, transform.forward);
		RaycastHit _hit_2;

		if (Physics.Raycast(_ray_2, out _hit_2, 5000, _mask_2)) 
		{
			_cur_hit = _hit_2.transform;

			if (_hit_2.transform.gameObject.tag == _action_tag) 
			{
				// _add keeps one object from being counted twice. It resets only when the ray hits
				// something with another tag, not on a miss.
				if (_add == false) 
				{
					_script_hell_handler._in_circle += 1;
					Destroy(_hit_2.transform.gameObject);
					_add = true;
				}
			} else _add = false;

			// _time_trigger follows the tag of the current hit, but on a miss it keeps its value
			// because this block runs only on a hit.
			if (_hit_2.transform.gameObject.tag == _time_trigger_string) 
				_script_hell_handler._time_trigger = true; else _script_hell_handler._time_trigger = false;


			
		}

		//	-------------------------------------------------------------------------------------------------- //

		if (_hit_2.transform != null && _hit_2.transform.gameObject.tag == _door_trigger_string) 
		{
			// A miss leaves _hit_2 with a null transform, so the null check sends control to the
			// else branch. The handler is looked up on each step the door is faced, and the
			// reference is kept so its flag can be cleared once the view moves away.
			_script_locked_door_handler = (_locked_door_handler)_hit_2.transform.gameObject.GetComponent(typeof(_locked_door_handler));
			_script_locked_door_handler._cam_facing = true;
		}

		else
		{
			// Clearing through the stored reference turns the flag off on the object the ray just
			// left, and the same pattern repeats for each tag below.
			if (_script_locked_door_handler != null) 
				_script_locked_door_handler._cam_facing = false;

			_script_locked_door_handler = null;
		}

		//	-------------------------------------------------------------------------------------------------- //


	//	-------------------------------------------------------------------------------------------------- //

		if (_hit_2.transform != null && _hit_2.transform.gameObject.tag == "_trigger_door_awake") 
		{
			_script_awake_door_face = (_door_awake)_hit_2.transform.gameObject.GetComponent(typeof(_door_awake));
			_script_awake_door_face._cam_facing = true;
		}

		else
		{
			if (_script_awake_door_face != null) 
				_script_awake_door_face._cam_facing = false;

			_script_awake_door_face = null;
		}

	//	-------------------------------------------------------------------------------------------------- //


	//	-------------------------------------------------------------------------------------------------- //

		if (_hit_2.transform != null && _hit_2.transform.gameObject.tag == _light_switcher_string) 
		{
			_script_light_switcher = (_light_switcher)_hit_2.transform.gameObject.GetComponent(typeof(_light_switcher));
			_script_light_switcher._raycast = true;
			// The switch, radio and stare receiver also receive the zoom state, and it is reset to
			// false when they are no longer looked at.
			_script_light_switcher._cam_zoomed = _cam_zoomed;
		}

		else
		{
			if (_script_light_switcher != null) 
			{
				_script_light_switcher._raycast = false;
				_script_light_switcher._cam_zoomed = false;
			}

			_script_light_switcher = null;
		}


	//	-------------------------------------------------------------------------------------------------- //

		if (_hit_2.transform != null && _hit_2.transform.gameObject.tag == "_trigger_radio") 
		{
			_script_trigger_radio = (_trigger_radio)_hit_2.transform.gameObject.GetComponent(typeof(_trigger_radio));
			_script_trigger_radio._raycast = true;
			_script_trigger_radio._cam_zoomed = _cam_zoomed;
		}

		else
		{
			if (_script_trigger_radio != null) 
			{
				_script_trigger_radio._raycast = false;
				_script_trigger_radio._cam_zoomed = false;
			}
			_script_trigger_radio = null;
		}

	//	-------------------------------------------------------------------------------------------------- //

		if (_hit_2.transform != null && _hit_2.transform.gameObject.tag == "_stare_trigger") 
		{
			_script_stare_reciver = (_stare_reciver)_hit_2.transform.gameObject.GetComponent(typeof(_stare_reciver));
			_script_stare_reciver._raycast = true;
			_script_stare_reciver._cam_zoomed = _cam_zoomed;
		}

		else
		{
			if (_script_stare_reciver != null) 
			{
				_script_stare_reciver._raycast = false;
				_script_stare_reciver._cam_zoomed = false;
			}

			_script_stare_reciver = null;
		}


		//	-------------------------------------------------------------------------------------------------- //

		if (_hit_2.transform != null && _hit_2.transform.gameObject.tag == "_trigger_door_gap") 
		{
			_script_gap_handler = (_gap_handler)_hit_2.transform.gameObject.GetComponent(typeof(_gap_handler));
			_script_gap_handler._cam_facing = true;
		}

		else
		{
			if (_script_gap_handler != null) 
				_script_gap_handler._cam_facing = false;

			_script_gap_handler = null;
		}

	}
}
