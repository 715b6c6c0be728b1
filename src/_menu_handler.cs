/*
 * Runs the menu screen: each physics step queues a delayed fade-in of the overlay image, E quits,
 * and S locks menu input, starts fading the overlay to opaque and enables the intro after
 * _yield_awake seconds. _fade decides which way the overlay's alpha moves.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

[System.Serializable]
public class _menu_handler : MonoBehaviour
{
	// ----------------------------------------------- //

	public Image _fade_screen;

	public float _smooth = 0.3f;

	public bool _fade;

	public _intro _script_intro;

	public float _yield_awake = 5;

	public _menu_input _script_menu_input;

	// ----------------------------------------------- //

	public _settings_cache _instance;

	// ----------------------------------------------- //

	public virtual void FixedUpdate() {
		// A new coroutine starts every physics step, so after the first 1.5 s one completes each
		// step and nudges alpha toward 0 while _fade is false.
		StartCoroutine( _yield() );

		if(Input.GetKey("e"))
        {
            Application.Quit();
        }

		if(Input.GetKey("s"))
        {
			_fade = true;
			_script_menu_input._locked = true;

			// Holding S starts another delayed _intro each step; they all just set enabled to
			// true.
			StartCoroutine( this._intro() );
        }

		if(_fade == true) {
            // Lerping toward 1.1 rather than 1 lets alpha pass 1 in finite time instead of only
            // approaching it.
            _fade_screen.color = new Color( _fade_screen.color.r , _fade_screen.color.g , _fade_screen.color.b , Mathf.Lerp( _fade_screen.color.a , 1.1f , Time.deltaTime * _smooth ) ); 
        }
	}

	// ---------------------------------------------- // 

	public virtual IEnumerator _yield() {
		yield return new WaitForSeconds( 1.5f );

		if(_fade == false) {
            _fade_screen.color = new Color( _fade_screen.color.r , _fade_screen.color.g , _fade_screen.color.b , Mathf.Lerp( _fade_screen.color.a , 0f , Time.deltaTime * _smooth ) ); 

			// Input unlocks once the overlay is at most 0.8 opaque, before the fade-in finishes.
			if(_fade_screen.color.a <= 0.8f) {
				_script_menu_input._locked = false;
			}
        }
	}

	public virtual IEnumerator _intro() {
		yield return new WaitForSeconds( _yield_awake );

		_script_intro.enabled = true;
	}

	 // ---------------------------------------------- //

}
