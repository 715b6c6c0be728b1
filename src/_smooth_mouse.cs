using UnityEngine;

/// <summary>
/// Mouse look for the body: Mouse X turns it about y. angle is the smoothed turn in degrees per
/// frame, which _bob_handler and _pre_screamer read.
/// </summary>
[System.Serializable]
public class _smooth_mouse : MonoBehaviour {
    public float _sensitivity = 5;
    public float _smooth = 10;
    public float angle;

    public virtual void Update() {
        // The turn eases toward the input, so it builds up while the mouse moves and dies away
        // after it stops.
        angle = Mathf.Lerp(angle, Input.GetAxis("Mouse X") * _sensitivity, Time.deltaTime * _smooth);
        transform.localRotation = transform.localRotation * Quaternion.Euler(0, angle, 0);
    }
    public virtual void Main() {}
}
