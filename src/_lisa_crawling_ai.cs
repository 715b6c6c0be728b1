/*
 * Moves a crawling figure toward the player in timed steps while _crawl is set. Each physics step
 * casts a ray backward from the player, and a hit on _layer_mask pauses the step timer. When the
 * timer runs out, it resets to a random delay and _back moves forward along local z with a random
 * step sound. Once _back reaches local z -0.1, the figure is caught and every later step raises
 * _pre_kill on the pre-screamer.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _lisa_crawling_ai : MonoBehaviour {
    public bool _kill;
    public bool _crawl;
    public bool _berserk;
    public float _timer;
    public float _timer_reset;
    public bool _step;
    public Transform _back;
    public AudioClip[] _sfx;
    public GameObject _prefab_audiosource;
    public AudioSource _audiosource;
    public bool _caught;
    public float _moving_speed;
    public float _max_z;

    [Header("_raycast")]
    public Transform _player;
    public bool _raycast;
    public GameObject _webcam, _cam_lisa;
    public GameObject _exit_screen;
    public LayerMask _layer_mask;
    public float _length = 2;

    public _hell_handler _script_hell_handler;
    public bool _adder;
    public _pre_screamer _script_pre_screamer;

    public _lisa_crawling_ai() {
        this._timer = 3;
        this._timer_reset = 3;
        this._moving_speed = 0.1f;
    }
    public virtual void FixedUpdate() {
        if (_crawl) {
            // Berserk makes the reset range 0.5 to 0.5, so every delay is exactly half a second.
            if (_berserk)
                _timer_reset = 0.5f;
            _Fraycast();
            if (!_caught) {
                // Checked before stepping, so reaching -0.1 is seen one physics step later; e.g.
                // from z -1 at speed 0.1 it takes about nine steps.
                if (_back.localPosition.z >= -0.1f)
                    _caught = true;
                if (!_raycast)
                    _timer -= Time.deltaTime;
                if (_timer <= 0) {
                    _timer = UnityEngine.Random.Range(0.5f, _timer_reset);
                    _step = true;
                }else _step = false;
                // If a sound source is still referenced, this step is skipped even though the
                // timer was already reset.
                if (_step == true && _audiosource == null) {
                    _back.localPosition = new Vector3(
                        _back.localPosition.x,
                        _back.localPosition.y,
                        _back.localPosition.z + _moving_speed
                    );
                    // Storing the source here blocks further steps until _audiosource becomes
                    // null.
                    _audiosource = (AudioSource)Instantiate( _prefab_audiosource, _back.position, Quaternion.identity ).GetComponent(typeof(AudioSource));
                    _audiosource.clip = _sfx[ UnityEngine.Random.Range( 0, _sfx.Length ) ];
                    _audiosource.Play();
                }
            }else _caughtfun();
        }
    }
    public virtual void _caughtfun() {
        _script_pre_screamer._pre_kill = true;
    }
    public virtual void _Fraycast() {
        RaycastHit _hit;
        // The ray follows the player's backward axis, so only things behind the player pause the
        // timer.
        Vector3 _direction = _player.transform.TransformDirection(-Vector3.forward);

        if ( Physics.Raycast( _player.transform.position, _direction, out _hit, _length, _layer_mask ) ) {
            Debug.DrawLine( _direction, _hit.point, Color.red );
            _raycast = true;
        }else{
            _raycast = false;
            Debug.DrawLine( _direction, _hit.point, Color.green );
        }
    }
    public virtual void Main() {}
}
