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

        // Eases the short way round, so a negative target is the same as its angle plus 360.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(_new_rot), _smooth * Time.deltaTime);
    }
    public virtual void Main()
    {
        
    }
}
