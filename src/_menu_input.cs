/*
 * Runs a six-row settings menu. Update moves the selected row with the up and down keys and steps
 * the selected setting's _state with left and right. FixedUpdate colours the selected row,
 * restores the previous row's colour and fetches that row's _pre_setting, which the next left or
 * right press changes.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class _menu_input : MonoBehaviour {
	
	[Header("Color")]
	
	public bool _locked;
	
	public Color _selected_color;
	public Color _static_color;
	
	public int _input;
	
	public int _pre_input;
	
	public Text[] _settings_texts;
	public Text _selexted_setting_text;
	public Text _selexted_setting_text_cached;
	
	public bool _down_being_held;
	
	public _pre_setting _script_pre_setting;
	
	public virtual void Update () {
		
		
		if(!_locked)
		input();
		
		
		}
	
	public virtual void FixedUpdate () {
		

		
		// The previous selection is kept so its colour can be reset when the row changes.
		_selexted_setting_text_cached = _selexted_setting_text;
		
		// _input stays within 0 to 5, so _settings_texts needs at least six entries.
		_selexted_setting_text = _settings_texts[_input];
		
		if(_selexted_setting_text == _settings_texts[_input])
		_selexted_setting_text.color = _selected_color;
		
		if(_selexted_setting_text_cached != _selexted_setting_text)
		_selexted_setting_text_cached.color = _static_color;
		
		_script_pre_setting = (_pre_setting)_selexted_setting_text.GetComponent(typeof(_pre_setting));
		
		}
	
	public virtual void input () {
		
		if(Input.GetKeyDown("up")){
			
			_input--;
			
			if(_input<=0)
			_input = 0;
			
			
			
			_down_being_held = true;
			
			}
			
		if(Input.GetKeyUp("up"))
		_down_being_held = false;

		
		if(Input.GetKeyDown("down")){
			
			_input++;
			
			// Pressing down at row 5 stays at 5.
			if(_input >= 6)
			_input = 5;
			
			
			}
			
		// The setting clamps its own _state to its option count on its next physics step.
		if(Input.GetKeyDown("left"))
		_script_pre_setting._state -= 1;
		
		if(Input.GetKeyDown("right"))
		_script_pre_setting._state += 1;
		
		
		
			
		}
	
	}
