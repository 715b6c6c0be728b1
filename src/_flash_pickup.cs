/*
 * Runs a flashlight pickup from the stare receiver's state. When its ray first hits, tip 0 is
 * shown, and a timer hides it after four seconds. While the ray hits and the camera is zoomed, the
 * shortcut is enabled. Pressing it hides the bed flashlight and, two seconds later, shows the
 * player's.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _flash_pickup : MonoBehaviour {
	
	public _stare_reciver _script_stare_receiver;
	
	public bool _action;
	
	public Animator _animator;
	
	public GameObject _player_flashlight;
	public GameObject _bed_flashlight;
	
	public _interactable_obj _script_shortkey;
	
	public bool _pressed;
	
	public _tips_handler _tips;
	
	public bool _check_tip;
	
	
	public virtual void FixedUpdate () {
		
		//tips
		if(_script_stare_receiver._raycast){
			
			
			// _check_tip makes the tip appear only on the first hit.
			if(_check_tip == false){
			
			_tips._tip_id = 0;
			_tips._tip_show = true;
			
			_check_tip = true;
			
				
				}
			
				// A new timer starts on every step the ray hits, so several can run at once; each
				// only clears _tip_show.
				StartCoroutine(_disable_tip());
			
			}
		
		
		// After a press, _pressed stops this block, so the shortcut stays disabled.
		if(_pressed == false)
		if(_script_stare_receiver._raycast && _script_stare_receiver._cam_zoomed){
			
			_script_shortkey._enabled = true;
			
			}else{
				
				_script_shortkey._enabled = false;
				
				
				}
		
		 
		if(_script_shortkey._input){
			
			_tips._tip_show = false;
			
			_check_tip = true;
			
			// Clearing the input flag keeps this branch to one run per press.
			_script_shortkey._input = false;
			
			_script_shortkey._enabled = false;
			
			_pressed = true;
			
			StartCoroutine(_yield());
			}
		
		}
	
	public virtual System.Collections.IEnumerator _yield () {
		
		_bed_flashlight.SetActive(false);
		
		yield return new WaitForSeconds(2);
		
		_player_flashlight.SetActive(true);
	
		}
	
	public virtual System.Collections.IEnumerator _disable_tip () {
		
		yield return new WaitForSeconds(4);
		
		if(_tips._tip_show)
		_tips._tip_show = false;
		
		
		}
	
	}
