/*
 * Moves the object around a loop of pivots. It turns toward the current pivot, steps to it at
 * _speed units per second and switches to the next once within 0.1 units.
 */
using UnityEngine;

[System.Serializable]
public class _testo : MonoBehaviour 
{
	//	-------------------------------------------------------------------------------------------------- //

	public float _speed = 1;
	public Transform [] _pivots;
	public Transform _target;
	public int _cur_target;
	public bool _tsugi;
	public float _distance;
	public float _step = 1;

	//	-------------------------------------------------------------------------------------------------- //

	void FixedUpdate () 
	{
		//	-------------------------------------------------------------------------------------------------- //

		_target = _pivots[_cur_target];

		//	-------------------------------------------------------------------------------------------------- //

		_distance = Vector3.Distance(transform.position,_target.position);

		//	-------------------------------------------------------------------------------------------------- //

		if (_distance <= 0.1f) 
		{
			// _tsugi stops the index from advancing again on later steps while the object is still
			// inside the 0.1 radius, and it clears once the object is farther away.
			if (_tsugi == false) 
			{
				_tsugi = true;
				// The index wraps at 5, so only pivots 0 to 4 are visited. This step still steers
				// to the old _target, which was read above.
				_cur_target++;
			}
		}

		 else 
		{
			_tsugi = false;
		}

		//	-------------------------------------------------------------------------------------------------- //
		if (_cur_target >= 5) _cur_target = 0;

		//	-------------------------------------------------------------------------------------------------- //

		Vector3 _vector_dir = (_target.position - this.transform.position);
		// RotateTowards turns at most _step radians per tick.
		Vector3 _dir = Vector3.RotateTowards( transform.forward, _vector_dir, _step, 0);

		transform.rotation = Quaternion.LookRotation(_dir);
		// MoveTowards never overshoots. With _speed 1 and a 0.02 step it moves at most 0.02 units.
		transform.position = Vector3.MoveTowards(transform.position, _target.position,  Time.deltaTime*_speed); 

	}
}
