/*
 * Moves the light _lig up or down with this object's tilt. Each physics step derives a target
 * height from the rotation's x component and eases the light's local y toward it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _camera_up : MonoBehaviour {
    public float _x;
    public float _val;
    public Transform _lig;

    public virtual void FixedUpdate() {
        this._x = transform.localRotation.x;
        // x is a quaternion component, not an angle; e.g. -0.2 gives -0.3 and a target y of 0.3,
        // and the clamp keeps targets between 0.2 and 0.6.
        this._val = _x / 0.4f * 0.6f;

        this._val = Mathf.Clamp( _val, -0.6f, -0.2f );

        var _light_y = Mathf.Lerp( _lig.localPosition.y, -this._val, Time.deltaTime );

        _lig.localPosition = new Vector3(
                _lig.localPosition.x,
                _light_y,
                _lig.localPosition.z
        );
    }
    public virtual void Main() {}
}
