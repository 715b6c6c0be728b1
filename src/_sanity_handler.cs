/*
 * Tints UI images by a draining sanity value. Each frame it applies the previous frame's color,
 * lowers _sanity by _smooth per second, and builds the next color.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class _sanity_handler : MonoBehaviour {
    public float _sanity;
    public float _smooth = 1;
    public Color _color;
    public float _percentage;
    public float _alpha = 1;

    public UnityEngine.UI.Image[] _image;

    public virtual void Update() {
        for (int i = 0; i < _image.Length; i++)
            _image[i].color = _color;

        // Once below 1, _sanity is set to 0.9 on every later frame, so it never drains further.
        if (_sanity >= 1)
            _sanity -= _smooth * Time.deltaTime;
        else
            _sanity = 0.9f;

        // Maps 0–100 onto 0–255; e.g. 50 gives 127.5, truncated to 127 for green and blue.
        _percentage = _sanity / 100 * 255;
        _color = new Color32( 255, (byte)_percentage, (byte)_percentage, (byte)_alpha );
    }
    public virtual void Main() {}
}
