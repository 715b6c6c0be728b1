/*
 * Drops two groups of letter objects. Each physics step starts two timers. Once _step_1_yield
 * seconds and then _step_2_yield seconds have passed, each letter in the matching array gets a
 * convex MeshCollider and a continuous-collision Rigidbody moving at _force_vector. The
 * missing-collider check makes this setup happen once per letter, so later steps leave the falling
 * bodies alone.
 */
using UnityEngine;
using System.Collections;

public class _falling_letters : MonoBehaviour
{
    public GameObject[] _letters;
    public GameObject[] _letters_2;
    public Vector3 _force_vector;
    public float _force = 0.1f;

    public float _step_1_yield = 1;
    public bool _step_1;

    public float _step_2_yield = 3;
    public bool _step_2;
	
	public virtual void FixedUpdate()
    {
        // A pair of coroutines starts every physics step, but the flags only go from false to
        // true, so repeats simply set them again.
        StartCoroutine(_yield_0());
        StartCoroutine(_yield());

        if (_step_1 == true)
        {
            for (int i = 0; i < _letters.Length; i++)
            {

                if (_letters[i].GetComponent<MeshCollider>() == null)
                {
                    _letters[i].AddComponent<MeshCollider>();
                    // Unity requires a MeshCollider to be convex when it is attached to a
                    // non-kinematic Rigidbody.
                    _letters[i].GetComponent<MeshCollider>().convex = true;
                    _letters[i].AddComponent<Rigidbody>();
                    // Continuous detection helps fast bodies avoid passing through thin colliders.
                    _letters[i].GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.Continuous;
                    _letters[i].GetComponent<Rigidbody>().velocity = _force_vector;
                }

            }
        }
        if(_step_2 == true)
        {
            for (int i = 0; i < _letters_2.Length; i++)
            {

                // Same once-per-letter setup as the first group, using the later flag.
                if (_letters_2[i].GetComponent<MeshCollider>() == null)
                {
                    _letters_2[i].AddComponent<MeshCollider>();
                    _letters_2[i].GetComponent<MeshCollider>().convex = true;
                    _letters_2[i].AddComponent<Rigidbody>();
                    _letters_2[i].GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.Continuous;
                    _letters_2[i].GetComponent<Rigidbody>().velocity = _force_vector;
                }

            }
        }
    }

    public IEnumerator _yield_0()
    {
        yield return new WaitForSeconds(_step_1_yield);
        _step_1 = true;

    }
    public IEnumerator _yield()
    {
        yield return new WaitForSeconds(_step_2_yield);
        _step_2 = true;

    }
    public virtual void Main()
    {
        
    }
}
