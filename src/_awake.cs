/*
 * Runs a wake-up sequence. On start it removes both mouse-look components, disables movement and
 * mutes all audio. Then, every physics step until the look scripts are re-added, it eases a volume
 * slider toward 1 and launches coroutines that, after fixed delays, fade a screen overlay and
 * restore movement and mouse look. The _added flag stops the repeated launches.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class _awake : MonoBehaviour {
    public GameObject _player;
    public GameObject _cam;
    public _move_handler _script_move_handler;
    public Rigidbody _rb;
    public float _force;
    public float _timer_smooth = 0.5f;

    public bool _test;
    public Image _fade_tex;
    public AudioListener _listener;
    public float _listener_unfade_speed = 0.2f;
    public Slider _volume_slider;

    public _door_awake _script_door_awake;

    public _smooth_mouse _script_mouse_look;
    public _smooth_mouse_camera _script_cam_mouse_look;

    public bool _added;
    public float _unfade_yield = 2;

    public _awake _script_awake;
    public _gap_handler _script_gap_handler;
    public float _yield = 3;

    [Header("transfer")]
    public GameObject _spot;
    public GameObject _sfx_click;
    public Transform _sfx_pivot;
    public bool _sfx_check;

    public Animator _animator_cam;

    public virtual void Start () {
        Destroy(_script_mouse_look);
        Destroy(_script_cam_mouse_look);
        _script_move_handler._enabled = false;
        // AudioListener.volume is static, so this mutes the whole game rather than just _listener.
        AudioListener.volume = 0;
    }

    public virtual void FixedUpdate () {
        if(!_added) {
            // A new coroutine starts every physics step until the first one passes its _yield
            // wait, so several can be pending at once.
            StartCoroutine(_enable());
            // Lerp with a small factor closes a fixed share of the remaining gap each step; with
            // speed 0.2 and a 0.02 step, that is 0.4% per step.
            _volume_slider.value = Mathf.Lerp(_volume_slider.value, 1, _listener_unfade_speed * Time.deltaTime);
            StartCoroutine(_unfade_screen());
        }
    }

    public virtual IEnumerator _unfade_screen () {
        yield return new WaitForSeconds(_unfade_yield);
        // Each coroutine lowers alpha only once, by deltaTime × 0.4, so the visible fade comes
        // from the many coroutines queued while _added is false.
        if (_fade_tex.color.a >= 0) {
            float a = _fade_tex.color.a - Time.deltaTime * 0.4f;
            Color c = _fade_tex.color;
            c.a = a;
            _fade_tex.color = c;
        }
    }

    public virtual IEnumerator _enable() {
        yield return new WaitForSeconds (_yield);
        _script_move_handler._enabled = true;
        // Keeps the pending _enable coroutines from adding the look components more than once.
        if (!_added) {
            _script_mouse_look = _player.gameObject.AddComponent<_smooth_mouse>();
            _script_cam_mouse_look = _cam.gameObject.AddComponent<_smooth_mouse_camera>();
            _added = true;
        }
    }

    public virtual void _flashlight () {
    }
}
