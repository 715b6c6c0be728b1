using UnityEngine;

/// <summary>
/// Flickers the Light on this object around originalColor by up to amplitude each physics step.
/// _light_noise_handler fades both and then removes this component.
/// </summary>
[System.Serializable]
public class _light_noise : MonoBehaviour {
    public float amplitude = 0.5f;
    public Color originalColor;
    public Light _light;

    public virtual void Start() {
        _light = (Light)GetComponent(typeof(Light));
        originalColor = _light.color;
    }
    public virtual void FixedUpdate() {
        float _noise = Random.Range(-amplitude, amplitude);
        _light.color = new Color(originalColor.r + _noise, originalColor.g + _noise, originalColor.b + _noise, originalColor.a);
    }
    public virtual void Main() {}
}
