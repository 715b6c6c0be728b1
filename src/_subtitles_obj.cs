/*
 * Each physics step, copies an audio source's playback time into the subtitles logic on the object
 * tagged "_subtitles_manager". Start must run first: it falls back to this object's own
 * AudioSource and finds the manager.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class _subtitles_obj : MonoBehaviour
{
    public GameObject _manager;
    public _subtitles_logic _script_subtitles_logic;
    public float _timing;
    public AudioSource _audiosource;

    public void Start()
    {
        if (_audiosource == null)
        {
            _audiosource = (AudioSource)GetComponent(typeof(AudioSource));
        }
        _manager = GameObject.FindGameObjectWithTag("_subtitles_manager");
        _script_subtitles_logic = (_subtitles_logic)_manager.GetComponent(typeof(_subtitles_logic));
    }

    public void FixedUpdate()
    {
        _timing = _audiosource.time;
        _script_subtitles_logic._timing = _timing;
        // Only an empty slot is claimed, so whichever object first fills it keeps it.
        if (_script_subtitles_logic._active_subt == null)
        {
            _script_subtitles_logic._active_subt = gameObject;
        }
    }
}
