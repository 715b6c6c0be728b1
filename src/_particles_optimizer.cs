/*
 * Holds an inspector-set _zones count; its Start and FixedUpdate have empty bodies.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _particles_optimizer : MonoBehaviour {
    public int _zones;

    public virtual void Start() {}
    public virtual void FixedUpdate() {}
    public virtual void Main() {}
}
