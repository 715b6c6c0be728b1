/*
 * Moves its object along world z by _val per second each physics step and destroys the object once
 * z reaches 8 or more.
 */
using System;
using UnityEngine;

[Serializable]
public class _jill_window_translate : MonoBehaviour
{
    public virtual void FixedUpdate()
    {
        float z = transform.position.z + Time.deltaTime * this._val;
        Vector3 position = transform.position;
        position.z = z;
        transform.position = position;
        if (transform.position.z >= 8f)
        {
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }

    public float _val;
}
