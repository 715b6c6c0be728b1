/*
 * Makes this object lag behind _target's rotation. Each frame it eases toward _target's rotation
 * times the local rotation captured in Awake. While _freeze is set, it re-captures its current
 * pose, so unfreezing resumes from there.
 */
using UnityEngine;

[System.Serializable]
public class RotationBasedDelay1 : MonoBehaviour {
    public float speed = 15;

    public Quaternion localRot;
    public Quaternion curRot;
    public bool _freeze;
    public GameObject _target;

    public virtual void Awake ()
    {
        localRot = transform.localRotation;
        curRot = transform.rotation;
    }

    public virtual void Update ()
    {
        if(!_freeze){
            Quaternion dest = _target.transform.rotation * localRot;
            // E.g. speed 15 and a 0.02 s frame give t = 0.3, closing 30% of the gap per frame.
            curRot = Quaternion.Lerp(curRot, dest, speed * Time.smoothDeltaTime);
            transform.rotation = curRot;
        }else{
            localRot = transform.localRotation;
            curRot = transform.rotation;
        }
    }
    public virtual void Main() {}
}
