/*
 * Moves the object by a fixed vector every physics step and destroys it after _life_time seconds
 * through a coroutine started in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _birds_wings : MonoBehaviour 
{
	public float _smooth;
	public float _life_time;
	public Vector3 _vector;

	//	-------------------------------------------------------------------------------------------------- //

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(_life());
	}

	void FixedUpdate()
	{
		// The step is not scaled by time: with _smooth 0.1 and a 0.02 s step, the object travels
		// five times _vector per second.
		transform.position += _vector * _smooth;
	}

	//	-------------------------------------------------------------------------------------------------- //

	IEnumerator _life () 
	{
		yield return new WaitForSeconds (_life_time);
		Destroy(this.gameObject);
	}
}
