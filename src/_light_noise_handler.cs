/*
 * Hands a flickering light over to a steady one. While _fade is set, noise amplitude eases toward
 * 0.12 and its base color toward black. Each physics step also starts a new _next, which enables
 * the debug flashlight and shows tip 1 after _yield seconds. It then removes the noise, hides
 * _flashlight, and sets _light to the chosen color at intensity 3.5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _light_noise_handler : MonoBehaviour {
    public _light_noise _script_light_noise;
    public bool _fade;
    public float _base_smooth = 0.1f;
    public float _amplitude_smooth = 0.01f;
    public float _yield;
    public float _timer;
    public _debug_flashlight _scrpit_debug_flashlight;
    public _light_noise_handler _script_light_noise_handler;
    public GameObject _flashlight;
    public Light _light;
    public Color _color;
    public _tips_handler _script_tips_handler;

    [SerializeField] public Color[] _colors;

    public virtual void Start() {
        // Picks the final light color once; an empty _colors array makes this index fail.
        _color = _colors[ UnityEngine.Random.Range(0, _colors.Length) ];
    }
    public virtual void FixedUpdate() {
        if (_fade) {
            _script_light_noise.amplitude = Mathf.Lerp( _script_light_noise.amplitude, 0.12f, _amplitude_smooth * Time.deltaTime );
            _script_light_noise.originalColor = Color.Lerp( _script_light_noise.originalColor, Color.black, _base_smooth * Time.deltaTime );
        }
        // Coroutines started on consecutive steps run the same sequence, each offset by one
        // physics step.
        StartCoroutine( _next() );
    }
    public virtual IEnumerator _next() {
        // This runs inside FixedUpdate before the first yield, so deltaTime is the fixed step and
        // _timer tracks elapsed physics time.
        _timer += Time.deltaTime;
        yield return new WaitForSeconds( _yield );
        _scrpit_debug_flashlight.enabled = true;
        _script_tips_handler._tip_id = 1;
        _script_tips_handler._tip_show = true;
        yield return new WaitForSeconds(0.2f);
        Destroy( _script_light_noise );
        yield return new WaitForSeconds(0.02f);
        _flashlight.gameObject.SetActive(false);
        _light.color = _color;
        _light.intensity = 3.5f;
        // If this references this component, destroying it stops its FixedUpdate and any
        // coroutines it still has pending.
        Destroy( _script_light_noise_handler );
    }
    public virtual void Main() {}
}
