/*
 * Holds references to an Animator and the move handler; its Start and FixedUpdate have empty
 * bodies.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _player_animator : MonoBehaviour {
    public Animator _animator;
    public _move_handler _script_move_handler;

    public virtual void Start(){}
    public virtual void FixedUpdate() {}
    public virtual void Main() {}
}
