/*
 * At start the object is placed at _pivot_impact and _direction is added once to its Rigidbody's
 * velocity, which gives a single launch.
 */
using UnityEngine;

[System.Serializable]
public class _ball_impact : MonoBehaviour
{

	public bool _add_check;
	public Vector3 _direction;
	public Rigidbody _rg;
	public bool _impact;
	public Transform _pivot_impact;
	public bool _pos_check;

	//	-------------------------------------------------------------------------------------------------- //

	void Start()
	{
		//	-------------------------------------------------------------------------------------------------- //

		transform.position = _pivot_impact.position;

		//	-------------------------------------------------------------------------------------------------- //

		_rg.velocity += _direction;
	}
	void Update()
	{
		// Whatever sets _add_check, it is cleared on the next frame, so it works as a one-frame
		// flag.
		if (_add_check)
			_add_check = false;
	}
}
