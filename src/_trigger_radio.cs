/*
 * Lets the player switch a radio on. The interaction prompt appears only while _raycast and
 * _cam_zoomed are both set and the radio is still off. Once the prompt reports input, every later
 * frame re-sets the radio, hell and alarm flags and shows _on_screen.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class _trigger_radio : MonoBehaviour {
    public bool _disabled;
    public bool _cam_zoomed;
    public bool _raycast;
    public float _timer;
    public float _time_to_enable = 3;
    bool _check_enable;
    public bool _enabled;
    public _hell_handler _script_hell_handler;
    public _alram_logic _script_alarm_logic;
    public _sfx_manager _script_sfx_manager;
    public GameObject _on_screen;
    public _interactable_obj _script_ui_interact_radio;

    public virtual void Update() {
        // Either condition failing hides the prompt, even before the radio is on.
        if ( _raycast && _cam_zoomed ) {
            if (!_enabled)
                _script_ui_interact_radio._enabled = true;
        }
        else
            _script_ui_interact_radio._enabled = false;

        if (_script_ui_interact_radio._input) {
            // Nothing here clears _enabled, so a single input switches the radio on for good.
            _enabled = true;
            _check_enable = true;
            _script_ui_interact_radio._enabled = false;
        }
        if (_enabled) {
            _script_sfx_manager._radio_awake = true;
            _script_hell_handler._radio_enabled = true;
            _script_alarm_logic._glitch = false;
            _script_alarm_logic._time = true;

            _on_screen.SetActive(true);

            _destroy();
        }
    }
    public virtual void _destroy() {}
    public virtual void Main() {}
}
