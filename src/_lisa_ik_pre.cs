/*
 * Reports contact between this trigger and a collider tagged "_lisa_head" to a _lisa_window_event.
 * While in contact, it sets that component's _hit and _bol flags; on exit it clears _hit.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _lisa_ik_pre : MonoBehaviour {
    public _lisa_window_event _script_lisa_ik;
    public bool _hit;
    public bool _add;

    public virtual void OnTriggerStay( Collider _other ) {
        if ( _other.tag == "_lisa_head") {
            _script_lisa_ik._hit = true;
            // _add limits the _hits increment to one per entry; exit clears it so the next entry
            // counts again.
            if (!_add) {
                _script_lisa_ik._hits += 1;
                _add = true;
            }
            _script_lisa_ik._bol_0 = false;
            _script_lisa_ik._bol_1 = true;
            _hit = true;
        }
    }
    public virtual void OnTriggerExit( Collider _other ) {
        if ( _other.tag == "_lisa_head") {
            _script_lisa_ik._hit = false;
            _hit = false;
            _add = false;
        }
    }
    public virtual void Main() {}
}
