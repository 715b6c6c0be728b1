/*
 * Holds one menu setting's option index, _state. Each physics step it clamps the index, slides a
 * highlight box toward the chosen option and colours that option. It then writes the index into
 * the settings cache field picked by _effect_id and restores the previous option's colour.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class _pre_setting : MonoBehaviour {
	
	public int _state;
	
	public Text[] _pre_settings_vars;
	
	public Text _selected_pre_settign;
	
	public GameObject _box;
	
	public Vector3 _box_offset;
	public float _box_smooth;
	
	public Color _selected_color;
	public Color _static_color;
	
	public Text _selected_text_cache;
	
	public _settings_cache _script_settings_cache; 
	
	public int _effect_id;
	
	public virtual void FixedUpdate () {
		
		_selected_text_cache = _selected_pre_settign;
		

		
		// The upper bound is checked first, then the lower. With three options, a state of 7
		// becomes 2 and -1 becomes 0.
		if(_state >= _pre_settings_vars.Length)
		_state = _pre_settings_vars.Length - 1;

		if(_state <= 0)
		_state = 0;
		
		
		
		
		_selected_pre_settign = _pre_settings_vars[_state];
		
		// The box eases toward the option's local position, raised by _box_offset.y; the offset's
		// x and z are not applied.
		_box.transform.localPosition = Vector3.Lerp(_box.transform.localPosition, new Vector3(_selected_pre_settign.gameObject.transform.localPosition.x, _selected_pre_settign.gameObject.transform.localPosition.y + _box_offset.y, _selected_pre_settign.gameObject.transform.localPosition.z),Time.deltaTime * _box_smooth);
		
		
		if(_selected_pre_settign == _pre_settings_vars[_state]){
		
		_selected_pre_settign.color = _selected_color;
			
			// Id 0 writes _ssao, 1 _ssr, 2 _dof and 3 _motion; any other id writes nothing.
			if(_effect_id==0)
			_script_settings_cache._ssao = _state;
			
			if(_effect_id==1)
			_script_settings_cache._ssr = _state;
			
			if(_effect_id==2)
			 _script_settings_cache._dof = _state;
			
			if(_effect_id==3)
			 _script_settings_cache._motion = _state;
			
			//ssaa & vsync
			
			if(_effect_id==4)
			 _script_settings_cache._ssaa = _state;
			 // Id 4 stores the same index in both _ssaa and _vsync.
			 if(_effect_id==4)
			 _script_settings_cache._vsync = _state;
			 
			
			
			}
			
			
		// Only the previous option loses its highlight, and only when the selection changed.
		if(_selected_text_cache != _selected_pre_settign)
		_selected_text_cache.color = _static_color;
		
		}
	
	}
