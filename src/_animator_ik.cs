using UnityEngine;

/// <summary>
/// Turns the head toward _ik_target while the animator runs IK.
/// </summary>
public class _animator_ik : MonoBehaviour
{
    public Animator _animator;
     public Transform _ik_target;

    public float lookIKweight = 1.0f;                //Вес, с которым будем поворачиваться к цели
    public float bodyWeight = 0.0f;                  //Процент поворота тела
    /// <summary>
    /// SetLookAtWeight clamps each weight to 0 to 1, so 2 acts like 1.
    /// </summary>
    public float headWeight = 2.0f;                  //Процент поворота головы
    public float eyesWeight = 0.0f;                  //Процент поворота глаз
    public float clampWeight = 1.0f;


    void OnAnimatorIK()
    {
        // Must be set inside OnAnimatorIK; the layer needs IK Pass on for this to be called.
        _animator.SetLookAtWeight(lookIKweight, bodyWeight, headWeight, eyesWeight, clampWeight);
        _animator.SetLookAtPosition(_ik_target.position);


    }
    public virtual void Main()
    {
    }
}
