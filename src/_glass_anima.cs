/*
 * While _explode is set, slows clip "Take 001" by lowering its speed each frame and disables the
 * Animation once the value falls below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class _glass_anima : MonoBehaviour
{
	public float _val = 1;
	public Animation _animation;
	public float _smooth;
	public bool _explode;
	
	public virtual void Update()
	{
		if (_explode) {
			if (_val >= 0) {
				_val -= Time.smoothDeltaTime * _smooth;
			} else {
				_animation.enabled = false;
			}
			_animation["Take 001"].speed = _val;
			_animation.Play();
		}
	}
}
