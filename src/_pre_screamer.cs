/*
 * While _pre_kill is set, casts a short forward ray, reads the mouse angle and keeps one sobbing
 * sound attached to this object. When the angle is at least 2, a random roll runs each step. A
 * roll of 50 while the ray hits nothing sets the screamer's _kill, and the sobbing sound is then
 * destroyed.
 */
using UnityEngine;

[System.Serializable]
public class _pre_screamer : MonoBehaviour {
	
	public GameObject _prefab;
	
	public GameObject _sobbing_sfx;
	
	public Transform _child;
	
	public bool _pre_kill;
	
	public bool _check;
	
	public _screamer_logic _screamer_log;
	
	public _pre_screamer(){
		
		_length = 2;
		
		}
	
	
	public _smooth_mouse _script_smooth_mouse;
	
	public float _angle;
	
	public int _randomer;
	
	public bool _killed;
	
	public virtual void FixedUpdate () {
		
		if(_pre_kill){
			
			
			_Fraycast();
			
			// The mouse component is looked up once and kept.
			if(_script_smooth_mouse == null)
			_script_smooth_mouse = (_smooth_mouse)this.gameObject.GetComponent(typeof(_smooth_mouse));
			
			_angle = Mathf.Abs(_script_smooth_mouse.angle);
		
			
			if(_sobbing_sfx == null)
			if(!_killed){
			
			// Parenting the sound to this object makes it follow the object; _killed stops it from
			// respawning.
			_sobbing_sfx = Instantiate(_prefab,transform.position, Quaternion.identity);
			
			_sobbing_sfx.transform.parent = transform;
			
			
			
			}
			
			
			}
			
		// The roll is 0 to 349, giving a 1 in 350 chance of 50 per step. Below angle 2 the last
		// roll is kept, so a held 50 still counts.
		if(_angle>=2)
		_randomer = Random.Range(0,350);
		
		if(_randomer==50)
		if(!_raycast){
			
			_screamer_log._kill = true;
			_killed = true;
			
			}
			
		if(_killed)
		if(_sobbing_sfx != null)
		Destroy(_sobbing_sfx);
		
		}
	
	public virtual void LateUpdate () {
		
		// Runs only on the first LateUpdate, placing the sound at this object's origin.
		if(!_check){
			
			_check = true;
			
			_sobbing_sfx.transform.localPosition = Vector3.zero;
			
			
			}
		
		
		}
	
	
	public bool _raycast;
	
	public LayerMask _layer_mask;
	
	public float _length;
	
	/// <summary>
	/// Sets _raycast when a ray from this position along local forward hits _layer_mask within
	/// _length, which is 2 by default.
	/// </summary>
	public virtual void _Fraycast () {

		
		RaycastHit hit; //defining hit
		
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
	
    
   		if(Physics.Raycast(transform.position, fwd, out hit, _length, _layer_mask) ){
			

			 
    		Debug.DrawLine (fwd, hit.point, Color.red);
			
			_raycast = true;
			
			}else{
				
				_raycast = false;
				
				Debug.DrawLine (fwd, hit.point, Color.green);
				
				}


		}
	
	}
