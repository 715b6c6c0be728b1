/*
 * Holds the rigidbody's velocity at _velocity from Start until about _yield seconds have passed,
 * then leaves it to physics.
 */
using UnityEngine;
using System.Collections;

public class _bottle_event : MonoBehaviour
{
    public Rigidbody _rb;

    public bool _add;
    public float _force = 1;

    public Vector3 _velocity;

    public float _yield;
    // Use this for initialization
    void Start ()
    {
        _add = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // A new coroutine starts every frame. The first one to finish clears _add, so the hold
        // ends about _yield seconds after the first frame.
        StartCoroutine(_yielding());

        if (_add)
            _rb.velocity = _velocity;

	}
    public IEnumerator _yielding()
    {
        yield return new WaitForSeconds(_yield);
        _add = false;
    }


    public virtual void Main()
    {


    }


}
