using UnityEngine;

/// <summary>
/// Eases only the rotation toward _new_rot, a fraction of the gap each step.
/// </summary>
public class _ending_point_spotlight : MonoBehaviour
{
    public float _smooth = 1;
    public Vector3 _new_rot;
    public virtual void FixedUpdate()
    {

        // Euler angles read back are in 0 to 360, so a negative target sweeps the long way.
        Vector3 _qua_cached = Vector3.Lerp(transform.rotation.eulerAngles, _new_rot, _smooth * Time.deltaTime);
        transform.rotation = Quaternion.Euler(_qua_cached);
    }
    public virtual void Main()
    {
        
    }
}
