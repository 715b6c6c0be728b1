/*
 * Drives a head bob by alternating two walk animation clips while the player moves or turns. Each
 * frame it reads ground speed from _move_handler to set the clip speed and reads the turn angle
 * from _smooth_mouse through _angle_handler. It starts the next clip only after the current one
 * has finished, and it sets the flashlight animator's _left and _right flags opposite to the step
 * just started.
 */
using UnityEngine;

[System.Serializable]
public class _bob_handler : MonoBehaviour 
{
	//	--------------------------------------------------------------------------------------------------//

	public GameObject _player;
	public Animation animations;
	public Animator _flashlight_animator;
	public bool _left_step, _right_step, isMoving;
	public _move_handler _script_move_handler;
	public _animator _script_animator;
	public float _move_speed = 0.1f;
	public float _speed;
	public Vector2 _speed_clamp;


	[Header("Angle")]				public float _angle;
									public bool _angle_footstep;
									public _smooth_mouse _script_smooth_mouse;
									public float _angle_clamp = 6;

	//	-------------------------------------------------------------------------------------------------- //

	// Use this for initialization
	void Start () 
	{
		//	-------------------------------------------------------------------------------------------------- //

		_left_step = true;
		_right_step = false;

		//	-------------------------------------------------------------------------------------------------- //

		if (_script_move_handler == null) 
			_script_move_handler = (_move_handler)_player.GetComponent(typeof(_move_handler));
	}

	public float _speedasd;

	void Update()
	{
		//	-------------------------------------------------------------------------------------------------- //

		if (_script_move_handler._enabled) 
		{
			// The clamped ground speed becomes the speed of both walk clips.
			_speed = _script_move_handler._ground_speed;
			// The ground speed is clamped before it is used as playback speed. For example, with a
			// clamp of (0.5, 1.5), a ground speed of 3 plays the clips at 1.5 times.
			_speed = Mathf.Clamp(_speed,_speed_clamp.x,_speed_clamp.y);

			// _angle_handler fetches _smooth_mouse from _player the first time it is needed and
			// starts updating _angle only on the next call. After that, _angle_footstep is set
			// once the absolute angle reaches _angle_clamp, so an angle of -7.5 against 6 counts.
			_angle_handler();

			animations["walkLeft"].speed = _speed;
			animations["walkRight"].speed = _speed;


			// Steps run while the animator speed reaches _move_speed or while the absolute mouse
			// angle is 6 or more, so turning in place also bobs.
			if (_script_animator._speed >= _move_speed || _angle >= 6) 
			{
				// A new clip starts only when the Animation has nothing playing. The two step
				// flags then swap, so each finished clip hands over to the other side.
				if(_left_step == true && GetComponent<Animation>().isPlaying == false) 
				{
					GetComponent<Animation>().CrossFade("walkLeft");

					_flashlight_animator.SetBool("_right",true);
					_flashlight_animator.SetBool("_left",false);

					_left_step = false;
					_right_step = true;
				}

				if (_right_step == true && GetComponent<Animation>().isPlaying == false) 
				{
					GetComponent<Animation>().CrossFade("walkRight");

					_flashlight_animator.SetBool("_right",false);
					_flashlight_animator.SetBool("_left",true);

					_right_step = false;
					_left_step = true;
				}

			}
		}
	}


//	-------------------------------------------------------------------------------------------------- //

	public virtual void _angle_handler()
	{
		//	-------------------------------------------------------------------------------------------------- //

		if (_script_smooth_mouse == null) 
			_script_smooth_mouse = (_smooth_mouse)_player.GetComponent(typeof(_smooth_mouse));

		//	-------------------------------------------------------------------------------------------------- //

		else 
		{
			//	-------------------------------------------------------------------------------------------------- //
			_angle = Mathf.Abs(_script_smooth_mouse.angle);

			//	-------------------------------------------------------------------------------------------------- //

			if (_angle >= _angle_clamp) 
				_angle_footstep = true;
			else 
				_angle_footstep = false;
		}
	}
}
