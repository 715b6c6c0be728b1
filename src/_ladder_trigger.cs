/*
 * While the player's collider stays in this trigger, sets the ladder flag and gives the walk sound
 * this trigger's material id. Leaving clears only the ladder flag.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _ladder_trigger : MonoBehaviour {
    public _sfx_walk_handler _script_sfx_walk;
    public _move_handler _script_move_handler;
    public int _my_mat;

    public virtual void OnTriggerStay( Collider _other ) {
        if ( _other.tag == "_player") {
            _script_sfx_walk._material = _my_mat;
            _script_move_handler._ladder = true;
        }
    }
    public virtual void OnTriggerExit( Collider _other ) {
        if ( _other.tag == "_player")
            _script_move_handler._ladder = false;
    }
    public virtual void Main() {}
}
