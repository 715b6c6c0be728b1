/*
 * Stores the absolute mouse movement each physics step, scaled by 2.5; for example, a Mouse X of
 * -0.4 gives _smooth_x 1.0.
 */
using UnityEngine;

public class _camera_logic : MonoBehaviour
{
    public float _x;
    public float _y;
    public float _smooth_x;
    public float _smooth_y;
    
    public virtual void FixedUpdate()
    {
        _x = Mathf.Abs(Input.GetAxis("Mouse X"));
        _y = Mathf.Abs(Input.GetAxis("Mouse Y"));
        _smooth_x = (_x / 2) * 5;
        _smooth_y = (_y / 2) * 5;
        
    }
    public virtual void Main()
    {


    }
}
