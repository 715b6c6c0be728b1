/*
 * Drives the Animator's look-at IK toward _ik_target. On each IK pass it sets the look weights
 * from the fields, then the target position; Unity calls OnAnimatorIK only for layers with IK Pass
 * enabled.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _lisa_ik_dub : MonoBehaviour {
    public Animator _animator;
    public Transform _ik_target;
    public float lookIKweight = 1;
    public float bodyWeight;
    public float headWeight = 2;
    public float eyesWeight;
    public float clampWeight = 1;

    public virtual void OnAnimatorIK() {
        this._animator.SetLookAtWeight (lookIKweight, bodyWeight, headWeight, eyesWeight, clampWeight);
        this._animator.SetLookAtPosition(_ik_target.position);
    }
    public virtual void Main() {}
}
