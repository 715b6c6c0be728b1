using UnityEngine;

[System.Serializable]
public class _pigeon_ai : MonoBehaviour
{
	public float _smooth;

	public float _anima_speed = 1;

	public Transform _end_point;

	public bool _start;

	public Animation _animation;

	// ----------------------------------------------- //


	public virtual void Update() {
		_animation[ "Take 001" ].speed = _anima_speed;
		_animation.Play();

		// Each frame the pigeon moves a fraction of the remaining distance, scaled by the frame's
		// time, easing out as it nears _end_point.
		if( _start == true ) transform.position = Vector3.Lerp( transform.position , _end_point.position , _smooth * Time.deltaTime );
	}
}
