/*
 * Wanders forward on a random heading chosen at start and stops once a forward raycast on _mask
 * finds something closer than _stop_distance.
 */
using UnityEngine;

[System.Serializable]
public class _crouch_ai : MonoBehaviour 
{
	public int _randomer;
	public float _timer, _timer_time = 10;
	public float _move_speed = 0.5f;
	public bool _move;
	public float _distance, _stop_distance = 0.5f;
	public LayerMask _mask;

	//	-------------------------------------------------------------------------------------------------- //

	// Use this for initialization
	void Start () 
	{
		Vector3 angle = transform.eulerAngles;
		angle.y = Random.Range(0f, 360f);
		transform.eulerAngles = angle;
	}
	
	void Update () 
	{
		//	-------------------------------------------------------------------------------------------------- //

		_timer -= Time.deltaTime;

		// The countdown restarts at _timer_time whenever it reaches zero.
		if (_timer <= 0) 
			_timer = _timer_time;

		//	-------------------------------------------------------------------------------------------------- //

		var ray = new Ray(transform.position, transform.forward);
		RaycastHit hit;

		if (Physics.Raycast(ray, out hit, 500, _mask)) 
		{
			// _distance changes only on a hit, so with nothing in range it keeps its last value. A
			// wall 3 units ahead keeps the walker moving at _move_speed units per second until the
			// hit distance drops below 0.5.
			_distance = hit.distance;
			Debug.DrawRay(transform.position, transform.forward, Color.red);
		}

		//	-------------------------------------------------------------------------------------------------- //

		if (_distance >= _stop_distance)
		transform.position = transform.position + transform.forward * Time.deltaTime * _move_speed;

	}

	//	-------------------------------------------------------------------------------------------------- //

	public virtual void _randomer_handler ()
	{
		// Random.Range with int bounds excludes the maximum, so _randomer is 0, 1 or 2.
		_randomer = Random.Range(0, 3);
	}
}
