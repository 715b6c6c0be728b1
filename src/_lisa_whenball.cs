/*
 * Runs a chase while _script_hell_handler._in_circle is 7. When the player comes within 3 units,
 * it waits _trigger_yield seconds, spawns a sound, fires the _chase trigger, swaps the old IK
 * component for the new one and starts moving. After a further _run_yield seconds it adds one to
 * _in_circle, which stops this Update logic.
 */
using UnityEngine;
using System.Collections;

public class _lisa_whenball : MonoBehaviour
{
    public Transform _player;
    public Animator _animator;

    
    public float _trigger_yield = 2;
    public float _speed = 1;
    public bool _move = false;

    public float _distance;

    public _hell_handler _script_hell_handler;

    public bool _bol_0 = false;

    public GameObject _sfx;
    public GameObject _sfx_prefab;

    public _lisa_ik _old_ik;
    public _lisa_ik_dub _new_ik;
    public float _run_yield = 3;
	
	// Update is called once per frame
	void Update ()
    {
        if (_script_hell_handler._in_circle == 7)
        {
            _distance = Vector3.Distance(transform.position, _player.position);
            if (_move == true)
            {
                // Only the position step depends on the 1.1 distance. The rotation below runs
                // every frame while moving, turning toward the player's rotation three times
                // faster.
                if (_distance >= 1.1f)
                transform.position = Vector3.Lerp(transform.position, new Vector3(_player.position.x, transform.position.y, _player.position.z), Time.deltaTime * _speed);
                    transform.rotation = Quaternion.Slerp(transform.rotation, _player.rotation, Time.deltaTime * _speed * 3);
            }
            if(_distance <= 3 && _bol_0 == false)
            {
                StartCoroutine(_set_trigger());
                // _bol_0 stops the coroutine from starting again while the player stays within
                // range.
                _bol_0 = true;
            }
        }
       
	}

    public IEnumerator _set_trigger()
    {
        yield return new WaitForSeconds(_trigger_yield);
        // The sound is spawned only if no _sfx object is already assigned.
        if(_sfx == null)
            _sfx = Instantiate(_sfx_prefab, transform.position, Quaternion.identity);
        _animator.SetTrigger("_chase");
        _move = true;
        _old_ik.enabled = false;
        _new_ik.enabled = true;
        yield return new WaitForSeconds(_run_yield);
        _script_hell_handler._in_circle += 1;
    }

    public virtual void Main()
    {

    }
}
