/*
 * When an object tagged _ball enters the trigger, the ball handler is told a catch happened and
 * this trigger object is removed.
 */
using UnityEngine;

[System.Serializable]
public class _ball_trigger : MonoBehaviour
{

	public bool _add;
	public _ball_handler _script_ball_handler;

	//	-------------------------------------------------------------------------------------------------- //

	void OnTriggerEnter(Collider _other)
	{
		if (_other.tag == "_ball")
		{
			if (!_add) 
			{
				_script_ball_handler._catch = true;
				_add = true;
			}

			Destroy(this.gameObject); 
		}
	}
}
