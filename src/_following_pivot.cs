/*
 * Eases this object toward _target each physics step, after clamping its own height into _y_clamp,
 * where x is the minimum and y the maximum.
 */
using UnityEngine;

public class _following_pivot : MonoBehaviour
{
    public Transform _target;
    public float _smooth = 1;
    public Vector2 _y_clamp;

    public virtual void FixedUpdate()
    {
        transform.position = (new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, _y_clamp.x, _y_clamp.y), transform.position.z));
        // The clamp runs before the lerp, so the lerp can move the height outside the range within
        // one step.
        transform.position = Vector3.Lerp(transform.position, _target.position, Time.deltaTime * _smooth);
    }
    public virtual void Main()
    {
        
    }
}
