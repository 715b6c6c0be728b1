/*
 * Drives Lisa's window scene. Each frame it pushes _glass_val to the glass material's "__web",
 * swings an IK target's z back and forth, and spawns a hit sound while _hit is set. It breaks the
 * glass once _hits reaches _hits_before_brake while the stare ray hits. After the break,
 * _glass_val fades to 0, one glass sound spawns, and _demo_end is enabled _demo_yield seconds
 * later if _hit is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _lisa_window_event : MonoBehaviour {
	
	public Animator _animator;
	
	public Transform _ik;
	
	public bool _hit;
	
	public int _hits;
	
	public float _value;
	public float _neg_val,  _pos_val;
	public Vector2 _vector;
	
	public bool _bol_0, _bol_1;
	
	public float _smooth, _smoothx;
	
	public GameObject _sfx;
	public GameObject _sfx_2;
	public GameObject _sfx_prefab_glass;
	public GameObject _sfx_prefab;
	
	public Transform _sfx_pivot;
	
	//glass effects
	public bool _glass_brake;
	public Material _glass_mat;
	public float _glass_val;
	public float _glass_smooth;
	public int _hits_before_brake;
	public bool _destroyed;
	public bool _added;
	
	public _demo_end _script_demo_end;
	public float _demo_yield;
	
	public _stare_reciver _script_stare_reciver;
	
	public _lisa_window_event(){
		
		_smooth = 1;
		_smoothx = 1;
		_glass_smooth = 3;
		_hits_before_brake = 5;
	
		_demo_yield = 3;
		
		}
	
	public virtual void Start () {
		
		_bol_0 = true;
		
		// The glass starts at 100 and only falls once broken.
		_glass_val = 100;
		
		}
	
	
	
	public virtual void Update () {
		
		//aplly glass mat pow
		_glass_mat.SetFloat("__web", _glass_val);
		
		
		if(_glass_brake){
		
		// Each frame moves deltaTime times 3 of the remaining gap toward 0, about 5% per frame at
		// 60 fps.
		_glass_val = Mathf.Lerp(_glass_val, 0, Time.deltaTime * _glass_smooth);
		
		// A coroutine starts on every frame while broken; each one waits and then checks _hit on
		// its own.
		StartCoroutine(_demo_end());
		
			}
		
		
		// z is written before _value updates, so the IK shows last frame's value.
		Vector3 _ik_pos = _ik.localPosition;
		_ik_pos.z = _value;
		_ik.localPosition = _ik_pos;
		
		if(_bol_0){
			
			_value = Mathf.Lerp(_value, _vector.x, Time.deltaTime * _smoothx);
			
			
			}
		
		// Ping-pong: _bol_0 eases toward _vector.x until within 0.5 above it. Then _bol_1 eases
		// toward _vector.y at a third of the rate until within 0.5 below it. With a _vector of
		// (-2, 2), the value falls to -1.5 and rises to 1.5.
		if(_value<=_vector.x+0.5f){
			
			_bol_1 = true;
			_bol_0 = false;
			
			}
			
		if(_bol_1){
			
			_value = Mathf.Lerp(_value, _vector.y, Time.deltaTime * _smoothx/3);
			
			
			}
			
		if(_value>=_vector.y-0.5f){
			
			_bol_1 = false;
			_bol_0 = true;
			
			}
		
		
		//game object hit!
		
		//sfx
		
		if(_hit)
		if(_sfx == null)
		if(!_glass_brake)
		_sfx = Instantiate(_sfx_prefab, _sfx_pivot.position, Quaternion.identity);
		
		if(_glass_brake)
		if(_sfx_2 == null)
		if(!_added){
		_sfx_2 = Instantiate(_sfx_prefab_glass, _sfx_pivot.position, Quaternion.identity);
		_added = true;
		}
		
		
		
		//glass hits
		if(_script_stare_reciver._raycast){
		if(_hits>=_hits_before_brake)
		_glass_brake = true;
		}else 
		_hits = 0;
		
		}
	
	public virtual System.Collections.IEnumerator _demo_end () {
		
		yield return new WaitForSeconds(_demo_yield);
		
		if(_hit)
		_script_demo_end.enabled = true;
		
		}
	
	}
