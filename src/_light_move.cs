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
        // Lerps raw Euler angles, so a target across the 0/360 seam turns the long way round.
        Vector3 _qua_cached = Vector3.Lerp(transform.rotation.eulerAngles, _qua, _smooth * Time.deltaTime);
        transform.rotation = Quaternion.Euler(_qua_cached);
    }
    public virtual void Main()
    {
        
    }
}
