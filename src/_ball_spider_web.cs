/*
 * Each physics step, pins one web bone to the ball and passes the stretch to the web material as
 * "__destroy". The web object turns off once the stretch reaches _dist_limit.
 */
using UnityEngine;

[System.Serializable]
public class _ball_spider_web : MonoBehaviour {
	
	public Transform _ball;
	
	public Transform _bone;
	public Transform _bone_1;
	
	public float _dist;
	
	public float _dist_limit;

	public bool _destroy;
	
	public Material _mat_spider_web;
	
	
	public float _c_value;
	public float _offset;
	
	public float _mult;
	
	public _ball_spider_web(){
		
		_offset = 0.3f; 
		_mult = 1;
		
		}
	
	public virtual void FixedUpdate () {
		
		_bone.position = _ball.position;
		
		_dist = Vector3.Distance(_bone.position, _bone_1.position);
		
		
		// Precedence makes this _dist - (_offset * _mult); with the defaults 0.3 and 1, a distance
		// of 1.0 gives 0.7.
		_c_value = _dist - _offset * _mult;
		
		// The material write below still runs on the step the object turns off.
		if(_dist>=_dist_limit)
		gameObject.SetActive(false);
		
		_mat_spider_web.SetFloat("__destroy", _c_value);
		
		}
	
	}
