/*
 * Moves a Rigidbody player from axis input relative to its own facing, with a stamina-limited
 * sprint and slower ladder movement. Update reads input. FixedUpdate blends the speed cap between
 * walk, sprint and ladder values, ramps _ground_speed toward it, and while on ground calls
 * _ground_handler to move the body and drive the animators. The same input can also drive a second
 * animator on _lisa, which can be told to leave and then be hidden.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _move_handler : MonoBehaviour
{
	// ----------------------------------------------- // 

	public Rigidbody _rb;
	public bool _can_sprint;
	public Vector3 _input_move , _input_cam;

	public float _gravity = 9.81f;
	public float _energy = 100;
	public float _energy_drain_speed = 3;

	public float _walk_speed = 1.5f;
	public float _ladder_speed;

	[Header("Ground")]
	public bool 
	_enabled = true, 
	_on_ground,
	_ground_move;

	public float 
	_ground_speed,
	_ground_max_speed;

	public float
	_ground_acceleration = 1f,
	_ground_move_speed = 5f;

	public float 
	_on_ground_gravity = 9.81f;

	public float _ground_stop_speed;
	public float _on_ground_sprint_speed;

	public KeyCode _on_ground_sprint_keycode;
	public bool _on_ground_sprint;
	public float _current_speed;

	public Vector3 _test , _input_hor;
	public bool _ladder;

	// --------------------------------------------- // 

	[Header("Animator")]
	public Animator _animator;
	public Transform _ik_target;
	public float lookIKweight , bodyWeight, headWeight, eyesWeight, clampWeight; 

	// ----------------------------------------------- //

	public bool _lisa_shadow;

	// ----------------------------------------------- //

	public GameObject _lisa;
	public Animator _lisa_animator;
	public bool _lisa_destroy;

	// ----------------------------------------------- // 

	public virtual void Start() => _rb = GetComponent(typeof(Rigidbody)) as Rigidbody;
	public virtual void Update() => _input();

	// ----------------------------------------------- // 

	public virtual void FixedUpdate() {
		// On a ladder, sprint is cancelled and both speed and cap ease toward _ladder_speed.
		if(this._ladder == true) {
			_on_ground_sprint = false;
			_ground_speed = Mathf.Lerp( _ground_speed , _ladder_speed , Time.deltaTime * 2 );
			_ground_max_speed = Mathf.Lerp( _ground_max_speed , _ladder_speed , Time.deltaTime * 2 );
		} else _ground_max_speed = Mathf.Lerp( _ground_max_speed , _walk_speed , Time.deltaTime );

		if(_on_ground_sprint == true) {
			// Energy drains at _energy_drain_speed per second, so 100 lasts about 33 s at the
			// default 3. Because the test is >= 0, energy can end slightly below zero before
			// sprint turns off.
			if(_energy >= 0) _energy -= Time.deltaTime * _energy_drain_speed;
			else _on_ground_sprint = false;

			_ground_max_speed = Mathf.Lerp( _ground_max_speed , _on_ground_sprint_speed , Time.deltaTime );
		} else {
			// Refill runs at half the drain rate (1.5 per second by default) and can end slightly
			// above 100.
			if(_energy <= 100) _energy += Time.deltaTime * ( _energy_drain_speed * 0.5f );

			// Off a ladder and not sprinting, the cap snaps to walk speed, overriding the gradual
			// lerp above.
			if(this._ladder == false) _ground_max_speed = _walk_speed;
		}

		// Acceleration is half the cap, so with a walk cap of 1.5 the speed gains 0.75 per second
		// and reaches the cap from rest in about 2 s.
		_ground_acceleration = _ground_max_speed / 2;

		if(_on_ground == true) _ground_handler();

		if(_ground_move == true) {
			if(_ground_speed <= _ground_max_speed) _ground_speed += Time.deltaTime * _ground_acceleration;
		}

		else if(_ground_speed >= 0) _ground_speed -= Time.deltaTime * _ground_stop_speed;

		// Once sprint ends, any speed at or above walk speed is bled off at the stop rate, even
		// while moving.
		if( _on_ground_sprint == false && _ground_speed >= _walk_speed ) _ground_speed -= Time.deltaTime * _ground_stop_speed;
	}

	// ----------------------------------------------- // 

	public virtual void _ground_handler() {
		if(_enabled == true) {

			_gravity = _on_ground_gravity; 

			// The animator coroutine is started on every grounded physics step, so while
			// _lisa_destroy stays true several 3 s waits can run at once.
			StartCoroutine( _animator_handler() );

			if(_input_move != Vector3.zero) _ground_move = true;
			else _ground_move = false;

			// Displacement is input direction times current speed times frame time; diagonal input
			// is not normalised.
			_rb.MovePosition( _rb.position + _input_move * _ground_speed * Time.deltaTime);
		}
	}

	// ----------------------------------------------- //

	public virtual void _input() {
		_input_cam = Camera.main.transform.TransformDirection( Vector3.forward );
		// Built from the body's own right and forward axes, so movement follows where the player
		// faces, not the camera.
		_input_move = ( transform.right * Input.GetAxis("Horizontal") ) + ( transform.forward * Input.GetAxis("Vertical") );

		// When _can_sprint is false, the sprint flag keeps whatever value it last had.
		if(_can_sprint == true) {
			if(Input.GetKey( _on_ground_sprint_keycode )) _on_ground_sprint = true;
			else  _on_ground_sprint = false;
		}
	}

	// ----------------------------------------------- //

	public virtual IEnumerator _animator_handler() {
		if( _animator.gameObject.active == true ) {
			// The animator receives the negated input components.
			_animator.SetFloat( "_x_vel" , -_input_move.x );
			_animator.SetFloat( "_z_vel" , -_input_move.z );
		}

		// lisa yes or no

		if(_lisa_shadow == true) {

			_lisa.SetActive( true );

			if(_lisa.active == true) { 
				_lisa_animator.SetFloat( "_x_vel" , -_input_move.x );
				_lisa_animator.SetFloat( "_z_vel" , -_input_move.z );
			}
		}

		if(_lisa_destroy == true) {
			_lisa_animator.SetTrigger( "_leave" );

			// The model is hidden 3 s after the _leave trigger, giving that animation time to
			// play.
			yield return new WaitForSeconds( 3 );

			_lisa.SetActive( false );
			_lisa_shadow = false;
		}
	}
}
