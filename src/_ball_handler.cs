/*
 * Moves a ball in two modes, each run from FixedUpdate. While the hell handler's _my_tint is set,
 * catch mode steers the ball toward _catch_pos and raises the handler's _ball_catch_trigger when
 * it is close enough. While _door_hit is set, door mode drives the ball's horizontal velocity
 * along _direction scaled by _velocity. Collisions reverse _velocity and switch player-ball
 * collision off and back on as the speed changes.
 */
using UnityEngine;

[System.Serializable]
public class _ball_handler : MonoBehaviour {
	
	public int _hits;
	
	public Rigidbody _rb;
	
	public AudioClip _sfx_ball_hit;
	
	public AudioSource _audio;
	
	public float _max_pitch;
	
	public float _min_pitch;
	
	public Vector3 _direction;
	
	public float _velocity;
	
	public float _smooth;
	
	public float _max_speed;
	
	public bool _door_hit;
	
	
	//spider web effect
	public GameObject _spider_web;
	
	public bool _reflect;
	
	public bool _side_touch, _pre_catch, _catch;
	
	public float _catch_speed;
	
	public Transform _catch_pos;
	
	public float _catch_distance;
	
	public float _catch_limit_speed;
	
	
	//sides
	public float _trigger_distance;
	
	public _hell_handler _script_hell_handler;
	
	public 	Collider _player_col;
	public 	Collider _ball_col;
	
	/// <summary>
	/// Construction-time defaults; values saved on the component in the scene replace them when it
	/// loads.
	/// </summary>
	public _ball_handler(){
		
		_max_speed = 0.5f;
		
		_reflect = true;
		
		_catch_speed = 1;
		_catch_limit_speed = 0.8f;
		
		}
	
	
	public virtual void FixedUpdate () {
		
		if(_script_hell_handler._my_tint)
		_catch_handler();
		
		_door_hits();
		
		}
	
	public virtual void OnCollisionEnter (Collision collision) { 
		
			// Touching the player hides the web effect.
			if(collision.gameObject.tag == "_player")
			 _spider_web.SetActive(false);
		
		
			if(collision.gameObject.tag == "_collider"){
				
				_audio.PlayOneShot(_sfx_ball_hit, 0.7f);
				
				
				// Flipping the sign sends door motion back along _direction, and the easing below
				// then pulls the speed back up.
				if(_reflect)
				_velocity = -_velocity;
				
				
				_side_touch = true;
				
			} else
			 
			_side_touch = false;
			
			
			
		}
	
	public virtual void _door_hits () {
		
		if(_door_hit){
			
			// The vertical part is copied from the rigidbody so gravity keeps acting while the
			// horizontal motion is overridden.
			Vector3 _new_velocity = _direction * _velocity;
			
			_disable_physics_layer();
			
			_new_velocity.y = _rb.velocity.y;
			
			_rb.velocity = _new_velocity;
			
			
			// The else binds to the inner if: at zero or negative speed, an uncaught ball is sped
			// up, and a caught ball has collision with the player restored.
			if(_velocity<=0)
			if(!_catch)
			_velocity += Time.deltaTime * _smooth; else
			_enable_physics_layer();
			
			// The speed grows only while it lies between 0 and _max_speed. With _max_speed 0.5, a
			// speed of 0.3 grows and 0.6 holds. The _direction.x easing below runs on every door
			// step, whatever branch is taken.
			if(_velocity<0 || _velocity>_max_speed){
				
				}else 
				_velocity += Time.deltaTime * _smooth;
				
				//direction right ~1.9
				_direction.x = Mathf.Lerp(_direction.x, -1.9f, Time.deltaTime * 0.06f);
					
				}
				
					
		}
		
	public virtual void _catch_handler () {
			
		if(_catch){
				
				// Zeroing y makes the steer horizontal, and assigning it also clears any vertical
				// velocity while catching.
				var _steer = (_catch_pos.position - _rb.position).normalized * _catch_speed;
				
					_steer.y = 0;
					
					_rb.velocity = _steer;
					
					
					_catch_distance = (_rb.position - _catch_pos.position).sqrMagnitude;
				
				// Speed is the squared distance over the limit times 0.1, capped at the limit, and
				// is used on the next step. With limit 0.8, a squared distance of 2 gives 0.25,
				// and 10 gives 1.25, which is capped to 0.8.
				_catch_speed = _catch_distance/_catch_limit_speed*0.1f;
				
					if(_catch_speed>=_catch_limit_speed)
					_catch_speed = _catch_limit_speed;
				
				
				// The compare uses the squared distance, so _trigger_distance is in squared units.
				if(_catch_distance<=_trigger_distance)
				_script_hell_handler._ball_catch_trigger = true;
				}
				
			}
		
	/// <summary>
	/// Each flag is set once and never cleared, so each IgnoreCollision call runs at most once in
	/// this component's life.
	/// </summary>
	private bool _physics_disabled, _physics_enabled;
	
	public LayerMask _mask_0;
	public LayerMask _mask_1;
		
	public virtual void _disable_physics_layer () {
		
		if(!_physics_disabled){
			
			_physics_disabled = true;
			
			Physics.IgnoreCollision(_player_col, _ball_col, true);
				
				}
			
		}
	
	public virtual void _enable_physics_layer () {
		
		if(!_physics_enabled){
			
			_physics_enabled = true;
			
			Physics.IgnoreCollision(_player_col, _ball_col, false);
				
				}
			
		}
		
		
	}
