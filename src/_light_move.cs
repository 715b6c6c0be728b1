using UnityEngine;

/// <summary>
/// Eases the light toward a target position and Euler rotation a fraction of the remaining distance
/// each step.
/// </summary>
public class _light_move : MonoBehaviour
{
    public Vector3 _dir;
    public Vector3 _qua;
    public float _smooth = 0.5f;

    public virtual void FixedUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, _dir, _smooth * Time.deltaTime);
        // Eases the short way round, so a target across the 0/360 seam settles.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(_qua), _smooth * Time.deltaTime);
    }
    public virtual void Main()
    {
        
    }
}
