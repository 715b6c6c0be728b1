using UnityEngine;

/// <summary>
/// A light switch: while aimed at (_raycast) and zoomed, both set by _dynamic_dof, the interact key
/// toggles _light_enabled, and _light follows it.
/// </summary>
[System.Serializable]
public class _light_switcher : MonoBehaviour {
    public bool _raycast;
    public bool _cam_zoomed;
    public Light _light;
    public bool _light_enabled;

    public virtual void Update() {
        if (_raycast && _cam_zoomed && Input.GetKeyDown("e"))
            _light_enabled = !_light_enabled;
        _light.enabled = _light_enabled;
    }
    public virtual void Main() {}
}
