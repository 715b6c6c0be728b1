/*
 * Empty component: its Start, Update and Main have no body, so attaching it adds no behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.PostProcessing;

[System.Serializable]
public class _paper_mark : MonoBehaviour {
    public virtual void Start() {}
    public virtual void Update() {}
    public virtual void Main() {}
}
