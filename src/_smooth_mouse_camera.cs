using UnityEngine;

/// <summary>
/// Mouse look for the camera: Mouse Y pitches it, smoothed and clamped so it cannot turn over.
/// </summary>
[System.Serializable]
public class _smooth_mouse_camera : MonoBehaviour {
    public float _sensitivity = 5;
    public float _smooth = 10;
    public Vector2 _clamp = new Vector2(-80, 80);
    public float _pitch;
    public float _target;

    public virtual void Start() {
        // Picks up the pitch the camera has, read as -180..180.
        _pitch = transform.localEulerAngles.x;
        if (_pitch > 180)
            _pitch -= 360;
        _target = _pitch;
    }
    public virtual void Update() {
        // Moving the mouse up looks up, which is a negative pitch.
        _target = Mathf.Clamp(_target - Input.GetAxis("Mouse Y") * _sensitivity, _clamp.x, _clamp.y);
        _pitch = Mathf.Lerp(_pitch, _target, Time.deltaTime * _smooth);
        transform.localEulerAngles = new Vector3(_pitch, transform.localEulerAngles.y, transform.localEulerAngles.z);
    }
    public virtual void Main() {}
}
