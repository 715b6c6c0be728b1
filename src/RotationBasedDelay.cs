/*
 * Makes this object lag behind its parent's rotation. Each frame it eases toward the parent
 * rotation times the local rotation captured in Awake. While _freeze is set, it re-captures its
 * current pose instead.
 */
using UnityEngine;

[System.Serializable]
public class RotationBasedDelay : MonoBehaviour {
    public float speed = 15;

    public Quaternion localRot;
    public Quaternion curRot;
    public bool _freeze;

    public virtual void Awake ()
    {
        localRot = transform.localRotation;
        curRot = transform.rotation;
    }

    public virtual void Update ()
    {
        if(!_freeze){
            var dest = transform.parent.rotation * localRot;
            // E.g. speed 15 and a 0.02 s frame give t = 0.3, closing 30% of the gap; Lerp clamps
            // t, so t ≥ 1 snaps to dest.
            curRot = Quaternion.Lerp(curRot, dest, speed * Time.smoothDeltaTime);
            transform.rotation = curRot;
        }else{
            localRot = transform.localRotation;
            curRot = transform.rotation;
        }
    }
    public virtual void Main() {}
}
