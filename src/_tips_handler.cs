/*
 * Shows the tip chosen by _tip_id and fades its text colour toward the enabled or disabled colour,
 * depending on _tip_show.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class _tips_handler : MonoBehaviour {

	public Text _tips_text;
	
	public string[] _tips;
	
	public int _tip_id;
	
	public bool _tip_show;
	
	public Color _color;
	public Color _color_enabled;
	public Color _color_disabled;
	
	public virtual void Update () {
		
		// The colour is applied before the lerp, so the text shows last frame's colour.
		_tips_text.color = _color;
		
		if(_tip_show){
		
		// Each frame closes deltaTime of the gap, about 1/60 at 60 fps.
		_color = Color.Lerp(_color,_color_enabled,Time.deltaTime);
		
		}else{
			
		_color = Color.Lerp(_color,_color_disabled,Time.deltaTime);
			
			}
		
		// _tip_id must index into _tips.
		_tips_text.text = _tips[_tip_id];
		
		}
	
	public virtual void FixedUpdate () {
		
		}
	
	public virtual void _input_check () {
		
		}
	
	}
