using System;
using UnityEngine;

[Serializable]
public class _ladder : MonoBehaviour
{
    public _ladder()
    {
    }

    public virtual void OnTriggerStay(Collider _other)
    {
        bool flag = _other.tag == "_player";
        if (flag)
        {
            // Set on each physics step while the player stays inside; nothing here restores it on
            // exit.
            this._script_sfx_walk._material = this._my_mat;
        }
    }

    public virtual void Main()
    {
    }

    public _sfx_walk_handler _script_sfx_walk;

    public int _my_mat;
}
