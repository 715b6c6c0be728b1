/*
 * When the player's collider leaves this trigger, activates _next_go and deactivates this
 * trigger's own object.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _particles_trigger : MonoBehaviour {
    public GameObject _next_go;

    public virtual void OnTriggerExit( Collider _other ) {
        if ( _other.tag == "_player") {
            _next_go.SetActive(true);
            gameObject.SetActive(false);
        }
    }
    public virtual void Main() {}
}
