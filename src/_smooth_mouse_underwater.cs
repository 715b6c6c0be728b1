using UnityEngine;

/// <summary>
/// The body's mouse look while under water: the same look, slower.
/// </summary>
[System.Serializable]
public class _smooth_mouse_underwater : _smooth_mouse {
    public _smooth_mouse_underwater() {
        _sensitivity = 2;
        _smooth = 4;
    }
}
