/*
 * Toggles a lamp object on each shortkey press, with the shortkey enabled only while the stare
 * receiver reports both a raycast hit and a zoomed camera.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class _tablelamp_handler : MonoBehaviour
{
    public _stare_reciver _script_stare_reciver;
    public _interactable_obj _script_shortkey;
    public bool _enabled;
    public GameObject _lamp_obj;

    public void FixedUpdate()
    {
        if (_script_stare_reciver._raycast && _script_stare_reciver._cam_zoomed) _script_shortkey._enabled = true;
        else _script_shortkey._enabled = false;
        if (_script_shortkey._input)
        {
            // Clearing the flag consumes the press, so one press toggles once.
            _script_shortkey._input = false;
            _enabled = !_enabled;
        }
        if (_enabled) _lamp_obj.SetActive(true);
        else _lamp_obj.SetActive(false);
    }
}
