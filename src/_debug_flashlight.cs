/*
 * Toggles the _target object with a key. Each press advances _state between 1 and 2, shows _target
 * only in state 2, hides the tip unless _bol_0 is set, and spawns a click sound under this object.
 */
using UnityEngine;

[System.Serializable]
public class _debug_flashlight : MonoBehaviour 
{
	public GameObject _target;
	public int _state = 1;
	public KeyCode _keycode;
	public GameObject _sfx_click;
	public Transform _sfx_pivot;
	public bool _sfx_check;
	public Transform _sfx_tr;
	public GameObject _lisa;
	public GameObject _lisa_web;
	public int _presses;
	public GameObject[] _pos_pivots;
	public _tips_handler _script_tips_handler;
	public bool _bol_0;

	//	-------------------------------------------------------------------------------------------------- //


	// Update is called once per frame
	void Update () 
	{
		//	-------------------------------------------------------------------------------------------------- //

		if (_sfx_tr == null) 
			_sfx_check = false;

		//	-------------------------------------------------------------------------------------------------- //

		if (Input.GetKeyDown(_keycode)) 

		{
			if (_bol_0 == false) _script_tips_handler._tip_show = false;
			_state++;

			// A destroyed click object compares equal to null in Unity, which clears _sfx_check in
			// Update, so a new click spawns only after the previous one is gone.
			if (_sfx_check == false) 
			{
				_sfx_tr = Instantiate(_sfx_click, _sfx_pivot.transform.position, Quaternion.identity).transform;
				_sfx_tr.transform.parent = this.transform;
				_sfx_check = true;
			}

			// From state 1 a press gives 2 (on), and the next press gives 3, which wraps to 1
			// (off).
			if (_state >= 3) 
				_state = 1;

			if (_state == 2) _target.SetActive(true); 
			else _target.SetActive(false);
		}

	}
}
