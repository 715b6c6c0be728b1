/*
 * Plays alternating footstep sounds when the bob handler reports a left or right step. Each step
 * picks a random clip from the set for _material (0 walk, 1 ladder, 2 concrete) and takes that
 * set's volume from _materials_sounds. It then shifts the one foot audio source slightly to that
 * side and plays it.
 */
using UnityEngine;

[System.Serializable]
public class _sfx_walk_handler : MonoBehaviour
{ 
	public GameObject _player;
	public _move_handler _script_move_handler;
	public _bob_handler _script_bob_handler;


	public bool _left_check;
	public bool _right_check;

	public AudioSource _audio_left_footstep;
	public AudioSource _audio_right_footstep;

	public Transform _audio_foots_t;
	public AudioSource _audio_foots;

	public AudioClip[] 
	_sfx_left_walk,
	_sfx_right_walk,
	_sfx_ladder,
	_sfx_concrete;

	public float _max , _min;
	public System.Object _speed;

	public int _material;

	public float[] _materials_sounds;

	public virtual void Start() {
		// Looks up the _move_handler on _player only when none was assigned in the inspector.
		if( _script_move_handler == null ) _script_move_handler = _player.GetComponent( typeof(_move_handler) ) as _move_handler;
	}

	public virtual void FixedUpdate() {
		// With the default move speed of 5 this gives 5 / 0.9 * 0.15 ≈ 0.83, stored as a boxed
		// object.
		_speed = _script_move_handler._ground_move_speed / 0.9f * 0.15f;

		// _left_check stays set while the step flag remains true over several physics steps, so
		// the sound plays once. It clears only when the right foot fires, which makes the feet
		// alternate.
		if( _script_bob_handler._left_step && !_left_check ) {

			// A _material outside 0 to 2 keeps the previous clip and volume and plays them again.
			if(_material == 0) {
				_audio_foots.clip = _sfx_left_walk[ Random.Range( 0 , _sfx_left_walk.Length ) ];
				_audio_foots.volume = _materials_sounds[0];
			}

			if(_material == 1) {
				_audio_foots.clip = _sfx_ladder[ Random.Range( 0 , _sfx_ladder.Length ) ];
				_audio_foots.volume = _materials_sounds[1];
			}

			if(_material == 2) {
				_audio_foots.clip = _sfx_concrete[ Random.Range( 0 , _sfx_concrete.Length ) ];
				_audio_foots.volume = _materials_sounds[2];
			}

			// Moves the source 0.1 to the left in local space so the step is heard from that side.
			_audio_foots_t.localPosition = new Vector3(-0.1f, _audio_foots_t.localPosition.y, _audio_foots_t.localPosition.z);

			_audio_foots.Play();

			_left_check = true;
			_right_check = false;
		}

		if( _script_bob_handler._right_step && !_right_check ) {

			if(_material == 0) {
				_audio_foots.clip = _sfx_right_walk[ Random.Range( 0 , _sfx_right_walk.Length ) ];
				_audio_foots.volume = _materials_sounds[0];
			}

			if(_material == 1) {
				_audio_foots.clip = _sfx_ladder[ Random.Range( 0 , _sfx_ladder.Length ) ];
				_audio_foots.volume = _materials_sounds[1];
			}

			if(_material == 2) {
				_audio_foots.clip = _sfx_concrete[ Random.Range( 0 , _sfx_concrete.Length ) ];
				_audio_foots.volume = _materials_sounds[2];
			}

			_audio_foots_t.localPosition = new Vector3(0.1f, _audio_foots_t.localPosition.y, _audio_foots_t.localPosition.z);

			_audio_foots.Play();

			_left_check = false;
			_right_check = true;
		}
	}
}
