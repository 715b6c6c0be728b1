using UnityEngine;

/// <summary>
/// While enabled, the Light on this object fades toward dark.
/// </summary>
[System.Serializable]
public class _light_darkness : MonoBehaviour {
    public Light _light;
    public float _smooth = 1;

    public virtual void Start() {
        if (_light == null)
            _light = (Light)GetComponent(typeof(Light));
    }
    public virtual void FixedUpdate() {
        _light.intensity = Mathf.Lerp(_light.intensity, 0, _smooth * Time.deltaTime);
    }
    public virtual void Main() {}
}
