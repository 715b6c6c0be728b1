/*
 * While a collider tagged _player stays inside this trigger, sets the referenced walk handler's
 * _material to this object's _my_mat value.
 */
using System;
using UnityEngine;

[Serializable]
public class _ladder : MonoBehaviour
{
    public virtual void OnTriggerStay(Collider _other)
    {
        if (_other.tag == "_player")
        {
            this._script_sfx_walk._material = this._my_mat;
        }
    }

    public virtual void Main()
    {
    }

    public _sfx_walk_handler _script_sfx_walk;

    public int _my_mat;
}
