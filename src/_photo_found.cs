/*
 * Once the stare sender's action fires, hides the photo, enables the demo noise and marks the
 * photo found. This repeats on each step while the action stays set.
 */
using UnityEngine;

[System.Serializable]
public class _photo_found : MonoBehaviour {
	
	public _stare_sender _script_stare_sender;
	public GameObject _photo;
	
	public _demo_noise _script_demo_noise;
	public _hell_handler _script_hell_handler;
	
	public virtual void FixedUpdate () {
		
		if(_script_stare_sender._action){
		
		_photo.SetActive(false);
		_script_demo_noise.enabled = true;
		_script_hell_handler._photo_found = true;
		
		}
		
		}
	
	}
