/*
 * Empty component: Start, Update and Main have no body, so it adds no behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _pass_manager : MonoBehaviour {
    public virtual void Start() {}
    public virtual void Update() {}
    public virtual void Main() {}
}
