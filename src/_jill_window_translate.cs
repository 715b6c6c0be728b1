using System;
using UnityEngine;

[Serializable]
public class _jill_window_translate : MonoBehaviour
{
    public _jill_window_translate()
    {
    }

    public virtual void FixedUpdate()
    {
        float z = base.transform.position.z + Time.deltaTime * this._val;
        Vector3 position = base.transform.position;
        float num;
        position.z = (num = z);
        base.transform.position = position;
        // Destroyed on the first step where z is 8 or more; a non-positive _val never gets there
        // from below.
        bool flag = base.transform.position.z < 8f;
        if (!flag)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public virtual void Main()
    {
    }

    public float _val;
}
