/*
 * Plays a short glitch burst. On the first physics step it spawns the sound prefab here, and on
 * every step it copies _intensity into the digital glitch effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.PostProcessing;
using Kino;

[System.Serializable]
public class _demo_noise : MonoBehaviour {
    public DigitalGlitch _script_digital_glitch;
    public float _intensity;
    public bool _check_add;
    public GameObject _sfx;
    public GameObject _sfx_prefab;
    public float _duration = 0.6f;

    public virtual void FixedUpdate() {
        // _check_add makes the sound spawn, and its _disable coroutine start, only once, on the
        // first physics step.
        if (!_check_add) {
            _sfx = Instantiate( _sfx_prefab, transform.position, Quaternion.identity );
            _check_add = true;
            StartCoroutine( _disable() );
        }
        _script_digital_glitch._intensity = _intensity;
    }
    public virtual IEnumerator _disable() {
        yield return new WaitForSeconds( _duration );
        // Zeroing the field rather than the effect lets the next FixedUpdate carry the zero to the
        // glitch, ending the burst.
        Destroy( _sfx.gameObject );
        _intensity = 0;
    }
    public virtual void Main() {}
}
