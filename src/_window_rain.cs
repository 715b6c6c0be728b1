/*
 * Lowers the rain material's "__cut_power" from 4 by 0.1 per second until it drops below 1. It
 * also sets the sfx manager's rain level to 1 on each physics step.
 */
using UnityEngine;

[System.Serializable]
public class _window_rain : MonoBehaviour {
	
	public GameObject _rain_plane;
	
	public Material _material;
	
	public float _cut_value;
	
	public float _cut_smooth;
	
	//sfx
	public _sfx_manager _script_sfx_manager;
	
	public _window_rain(){
		
		_cut_value = 4;
		
		_cut_smooth = 0.1f;
		
		}
	
	public virtual void Start () {
		
		}
	
	public virtual void FixedUpdate () {
		
		// From 4 at 0.1 per second this takes about 30 s; the last value written may sit just
		// under 1.
		if(_cut_value>=1){
		
		_cut_value-=Time.deltaTime * _cut_smooth;
		
		_material.SetFloat("__cut_power", _cut_value);
		
		}
		
		
		//sfx
		
		
		_script_sfx_manager._rain = 1;
		
		}
	
	}
