/*
 * Drives a staged scene sequence: a circle counter (_circles) selects which of three coroutine
 * handlers runs, and a step counter (_in_circle) plus a loop counter (_in_loop) pick which branch
 * of that handler acts. FixedUpdate detects changes in the counters, resets the step, recolors the
 * ball, switches the matching lighting set and starts the current handler again on every physics
 * step. Because each handler is restarted every step, its non-delayed branches act repeatedly, so
 * most one-time actions are guarded by bool flags, null checks or small state numbers. Delayed
 * parts resume later while newer starts keep running alongside them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _hell_handler : MonoBehaviour {
	public GameObject _player;
	public int _circles;
	/// <summary>
	/// Last seen value of _circles, compared in FixedUpdate to detect a change of circle.
	/// </summary>
	int _circles_check;
	public int _in_circle;
	public int _in_loop;
	/// <summary>
	/// Last seen value of _in_loop, used the same way for loop changes.
	/// </summary>
	int _in_loop_check = 0;
	public bool _door_locked;
	public bool _door_locked_called;
	public GameObject[] _lighting_sets;
	public bool _action;
	public bool _zoom;
	public bool _loop;
	public bool _birds_urusai;
	public bool _in_birds_trigger;
	[Header ("_Animators")]
	public Animator _an_end_door;
	public Animator _door_pre_end;
	[Header ("Temporary")]
	public _interactable_obj _scirpt_ball_int;
	[Header ("_Components")]
	public GameObject _flashlight_spotlight;
	public _debug_flashlight _script_debug_flashlight;
	public UnityStandardAssets.ImageEffects.Tonemapping _script_tonemapping;
	public _move_handler _script_move_handler;
	public _locked_door_handler _script_locked_door_handler;
	public _vision_handler _script_vision_handler;
	public _sfx_manager _sctipt_sfx_manager;
	public _gap_handler _script_gap_handler;
	public _platok_blood _script_blood_platok;
	public GameObject _flashlight;
	[Header ("_1")]
	public _tablelamp_handler _script_lamp_handler;
	public GameObject _player_shadow;
	public float _light_activate_yield = 1.5f;
	public GameObject _activate_light;
	public GameObject _ciggarete;
	public GameObject _tabacco_smoke;
	public GameObject _pigeon;
	public GameObject _lamp_light;
	public GameObject _ball_spider_web;
	public GameObject _bedroom_door_unlocked;
	public GameObject _bedroom_door_locked;
	public GameObject _buzz_destroy;
	public GameObject _bedroom;

	[Header ("_2")]
	public _ball_handler _script_ball;
	public Transform _transform_ball;
	public Transform _ball_pivot;
	public bool _reset_ball_pos;
	public GameObject _sfx;
	public bool _ball_is_visible;
	public GameObject _ball;
	public Rigidbody _ball_rb;
	public float _distance;
	public float _distance_percentage;
	/// <summary>
	/// Greatest player-to-ball distance at which zooming and input can trigger the ball sequence in
	/// circle 2, step 3.
	/// </summary>
	public float _trigger_distance = 2.6f;
	public bool _ball_stop;
	public GameObject _1_trigger;
	public GameObject _11_trigger;
	public GameObject _door_pre_hits_triggers;
	public GameObject _door_hits_trigger;
	public Transform _door_hits_audio_pivot;
	public bool _door_hits_sfx_instantiated;
	/// <summary>
	/// Progress of the door-hit sounds in circle 2, step 5: 0 not started, 1 hit audio playing, 2
	/// hit audio gone, 3 crying and dog sounds spawned.
	/// </summary>
	public int _door_hits_sfx_state;
	public GameObject _door_hits_audio_prefab;
	public GameObject _door_hits_audio_transform;
	public _light_noise_handler _script_flashlight_noise;
	public GameObject _sfx_crying_prefab;
	public AudioSource sfx_crying;
	public GameObject _sfx_dog_prefab;
	public AudioSource _sfx_dog;
	public bool _time_trigger;
	public float _time_trigger_timer;
	public bool _time_trigger_action;
	public float	_time_trigger_limit = 3;
	public bool _timer_ball_enabled;
	public bool _timer_ball_disable;
	public bool _window_shadow;
	public Transform _window_shadow_tr;
	public bool _window_shadow_check;
	public Animator _animator_side_door;
	public _falling_letters _script_falling_letters;
	public GameObject _fog;
	public Color _flashSpot_color;
	public Light _flashSpot;
	public Light _light_4;
	public GameObject _light_4_sfx;
	public GameObject _light_4_sfx_prefab;
	public Light _light_2;
	/// <summary>
	/// Counts light sound spawns in circle 2, step 7 (0, 1 or 2), so at most two sounds are ever
	/// created there.
	/// </summary>
	public int _checked_light_state;

	[Header ("_3")]
	public _light_darkness _script_exit_light_darkness;
	public GameObject _3_trigger;
	public Transform _player_ball_near_pivot;
	public bool _ball_player_near_impact_check;
	public float _ball_impact_power = 10;
	public Transform _ball_pivot_corner;
	public bool _ball_corner_pos_check;
	public Animator _animator_ligth_side;
	public GameObject _sfx_squek_prefab;
	public GameObject _sfx_squek_pivot;
	public bool _sfx_squek_check;
	public _ball_random_tint _script_ball_random_tint;
	public int _needed_tint;
	public bool _my_tint;
	public bool _ball_catch_trigger;
	public GameObject _trigger_ball_catch;
	public bool _ball_pos_corner_reset;
	public GameObject _alarm_screen;
	public bool _window_light_fade;
	public GameObject _ball_impact_trigger;
	public _ball_impact _script_ball_impact;
	public bool _impact_check;
	public GameObject _paint_0;
	public GameObject _paint_1;
	public GameObject _paint_2;
	public GameObject _trigger_door_close;
	public _light_darkness _script_light_darkness;
	public _gi_skybox _scirpt_gi_skybox;
	public GameObject _corner_light_go;
	public float _time_trigger_3_countdown;
	public float _time_trigger_3_countdownlimit;
	public GameObject _sfx_radio;
	public GameObject _sfx_radio_prefab;
	public Transform _sfx_radio_pivot;
	public GameObject _sfx_wood_impact_prefab;
	public Transform _sfx_wood_impact_pivot;
	bool _sfx_wood_impact_check;
	public GameObject _trigger_crawl_1;
	public bool _crawl_touched;
	public GameObject _trigger_ball_im;
	public bool _enable;
	public GameObject _web;

	[Header ("_2.5")]
	public GameObject _letters_active;
	public GameObject _letters_passive;

	[Header ("2_clean")]
	public _light_darkness _script_light0_light_darkness;
	public Transform _pivot_crying_window;
	public GameObject _sfx_thing;
	public GameObject _sfx_thing_prefab;
	public Transform _sfx_thing_transform;
	public Transform _pivot_lisa_sobbing;
	public GameObject _lisa_sobbing;
	public GameObject _lisa_sobbing_prefab;
	public GameObject _trigger_lisa_sobbing;

	[Header ("3_clean")]
	public GameObject _radio_stare_trigger;
	public _alram_logic _script_alarm_logic;
	public bool _radio_enabled;
	public GameObject _radio_time_trigger;
	public GameObject _webcam_quad;
	public bool _radio_ufo;
	public bool _demo_end;
	public GameObject _crawl_triggers;
	public GameObject _door_gap;
	public GameObject _pre_end_door;
	public Transform _pre_gap_pivot;
	public GameObject _window_cell;
	public GameObject _lisa_glass_event;
	public GameObject _photo_piece;
	public bool _photo_found;
	/// <summary>
	/// Last seen _in_loop value for _3_handler, so the glass event fires only on a call where the
	/// loop number changed.
	/// </summary>
	public int		_new_cache;
	public bool _event_glass_brake;
	public GameObject _passive_glass;
	public GameObject _active_glass;
	public Material _bas_wall;

	[Header ("19/")]
	public GameObject _door_water;

	[Header ("Player")]
	public playerEmotions _script_emotions;
	public _sanity_handler _script_sanity;
	public _light_noise _script_lamp_noise;
	public _demo_noise _script_digital_glitch;
	public float _radio_timer_0;
	public GameObject _rain_plane;
	public GameObject _player_noise;

	[Header ("ui")]
	public GameObject _screen_fade;
	public bool _lalala;
	public _tips_handler _script_tips_handler;
	public bool _zoomed_check;
	public _ui_interact _script_ui_interact;
	public bool _pos;

	[Header ("_resetable_obj")]
	public _tablelamp_handler _tableLamp_handler;

	/// <summary>
	/// The wall material's swap flag starts at 0; _3_handler sets it to 1 on entering circle 3.
	/// </summary>
	public void Start () { _bas_wall.SetInt ("__decal_swap", 0); }

	public void FixedUpdate () {
		// On a circle change the step restarts at 0 before the handlers below run, so the new
		// circle always begins at its first branch.
		if (_circles_check != _circles) {
			_in_circle = 0;
			_script_ball_random_tint._color_change ();
			_tableLamp_handler._enabled = false;
		}
		_circles_check = _circles;

		// A new loop clears the corner reset flag and recolors the ball, but leaves the step count
		// as it is.
		if (_in_loop_check != _in_loop) {
			_ball_pos_corner_reset = false;
			_script_ball_random_tint._color_change ();
		}
		_in_loop_check = _in_loop;
		_zoom = _script_vision_handler._zoom;

		// A new coroutine starts on every physics step; each one first runs synchronously up to
		// its first yield.
		if (_circles == 1)
			StartCoroutine (_1_handler ());
		if (_circles == 2)
			StartCoroutine (_2_handler ());
		if (_circles == 3)
			StartCoroutine (_3_handler ());
		// Only the set whose index equals _circles stays active: with _circles at 2, element 2 is
		// on and all others are off. A _circles value outside the array turns every set off.
		for (int i = 0; i < _lighting_sets.Length; i++)
			if (_circles == i)
				_lighting_sets[i].SetActive (true);
			else
				_lighting_sets[i].SetActive (false);

	}

	public IEnumerator _1_handler () {
		// _lalala makes this opening block run once, although the handler is started every step.
		if (!_lalala) {
			_script_ui_interact.enabled = true;
			_lalala = true;
			yield return new WaitForSeconds (2f);
			_bedroom_door_unlocked.SetActive (false);
			_bedroom_door_locked.SetActive (true);
			_pigeon.SetActive (true);
			yield return new WaitForSeconds (.2f);
			_lamp_light.SetActive (false);

		}
		// The web is switched off on any step of circle 1.
		if (_ball_spider_web.active)
			_ball_spider_web.SetActive (false);

		if (_in_circle == 1) {
			_player_shadow.SetActive (false);
			_ciggarete.SetActive (true);
		}

		if (_in_circle == 3) {
			_activate_light.SetActive (true);
			_pigeon.SetActive (false);
		}
	}
	public IEnumerator _2_handler () {
		// Step 0 of circle 2 clears objects left from circle 1 and locks the gap door.
		if (_in_circle == 0) {
			_bedroom.SetActive (false);
			if (_buzz_destroy != null)
				Destroy (_buzz_destroy);
			_tabacco_smoke.SetActive (false);
			_script_gap_handler._door_locked = true;
			_script_locked_door_handler._script_trigger = true;
		}
		if (_in_circle == 1) {
			_script_move_handler._can_sprint = true;
			_script_tips_handler._tip_id = 2;
			_script_tips_handler._tip_show = true;

			_door_pre_end.SetTrigger ("_close");
			if (!_1_trigger.active)
				_1_trigger.SetActive (true);
			_script_locked_door_handler._script_trigger = false;
			// _reset_ball_pos limits moving the ball to its pivot to once, so later steps do not
			// pull it back.
			if (!_reset_ball_pos) {
				_transform_ball.position = _ball_pivot.position;
				_reset_ball_pos = true;
			}
			_11_trigger.SetActive (true);
		}
		if (_in_circle == 2) {
			// Started on every step while at step 2, so many 4-second tip timers can overlap.
			StartCoroutine (_disable_tip ());
			if (!_script_move_handler._on_ground_sprint)
				_script_tips_handler._tip_show = false;
		}
		if (_in_circle == 3) {
			_script_move_handler._lisa_shadow = true;
			// Worked example: at 3 units, 3 / 1.2 * 0.2 = 0.5. The cap of 1.2 is reached at 7.2
			// units.
			_distance = Vector3.Distance (_player.transform.position, _ball.transform.position);
			_distance_percentage = (_distance / 1.2f * 0.2f);
			if (_distance_percentage >= 1.2f)
				_distance_percentage = 1.2f;

			if (!_ball_stop) {
				// The ball can only be picked while the player is zooming; outside zoom its
				// interaction flag is turned off again.
				_scirpt_ball_int.enabled = true;
				if (_zoom) {
					_scirpt_ball_int._enabled = true;
					_script_tips_handler._tip_show = false;
					_zoomed_check = true;
				} else
					_scirpt_ball_int._enabled = false;
				// All four conditions must hold on the same step. The waits then stagger the
				// darkness effects: 3 seconds, then 0.05 seconds more before the exit light.
				if (_time_trigger && _zoom && _distance <= _trigger_distance && _scirpt_ball_int._input) {
					_script_move_handler._lisa_shadow = true;
					_script_move_handler._lisa_destroy = true;
					_timer_ball_enabled = true;
					_scirpt_ball_int._enabled = false;
					_scirpt_gi_skybox._darkness = true;
					yield return new WaitForSeconds (3);
					_script_flashlight_noise.enabled = true;
					_script_light0_light_darkness.enabled = true;
					yield return new WaitForSeconds (0.05f);
					_script_exit_light_darkness.enabled = true;
				}
				if (_time_trigger) {
					_script_emotions._seeing_ball = true;
					// Speed scales with distance but never drops below 0.45. At the 2.6-unit
					// trigger range the value is about 0.43, so the floor applies.
					if (_distance_percentage >= 0.45f) {
						_script_move_handler._ground_speed = _distance_percentage;
						_script_move_handler._ground_move_speed = _distance_percentage;
						_script_move_handler._ground_acceleration = _distance_percentage / 2;
					} else {
						_script_move_handler._ground_speed = 0.45f;
						_script_move_handler._ground_move_speed = 0.45f;
						_script_move_handler._ground_acceleration = 0.225f;
					}
				} else {
					_script_emotions._seeing_ball = false;
					// Without the time trigger, only move speed is restored to the maximum; speed
					// and acceleration keep their last values.
					_script_move_handler._ground_move_speed = _script_move_handler._ground_max_speed;
				}
				if (_timer_ball_enabled) {
					// Once started, the timer keeps running on each step. With the default limit
					// of 3, the ball stops about three seconds later and the stop flag ends this
					// whole branch.
					_time_trigger_timer += Time.deltaTime;
					if (_time_trigger_timer >= _time_trigger_limit) {
						_ball_stop = true;
						_birds_urusai = true;
						_script_emotions._seeing_ball = false;
					}
				}
			}
			if (!_ball_stop) {
				_sfx.SetActive (true);
				_sctipt_sfx_manager._ost_1 = true;
			} else {
				_sctipt_sfx_manager._ost_1 = false;
				_sctipt_sfx_manager._ost_1_pitch = true;
				_fog.SetActive (true);
			}
			// While the ball runs, it can hit the door. After it stops, the pre-hit triggers take
			// over.
			if (!_ball_stop)
				_script_ball._door_hit = true; else {
				_door_pre_hits_triggers.SetActive (true);
				_script_ball._door_hit = false;
			}
		}
		if (_in_circle == 4) {
			_door_pre_hits_triggers.SetActive (false);
			_door_water.SetActive (true);
			// The short wait lets the water door activate before the hit trigger appears. The null
			// check covers a trigger object that has been destroyed.
			yield return new WaitForSeconds (0.02f);
			if (_door_hits_trigger != null)
				_door_hits_trigger.SetActive (true);
		}
		if (_in_circle == 5) {
			if (_door_hits_sfx_state == 0) {
				_door_hits_audio_transform = Instantiate (_door_hits_audio_prefab, _door_hits_audio_pivot.position, Quaternion.identity);
				_script_falling_letters.enabled = true;
				_animator_side_door.SetBool ("_side_door_hits", true);
				_door_hits_sfx_state = 1;
			}
			// A destroyed instance compares equal to null in Unity, so the state moves to 2 once
			// the hit audio object is gone, and only if state 3 has not been reached.
			if (_door_hits_audio_transform == null && _door_hits_sfx_state != 3)
				_door_hits_sfx_state = 2;
			if (_door_hits_sfx_state == 2) {
				// Both sounds are spawned once, because the state moves to 3 straight after.
				sfx_crying = Instantiate (_sfx_crying_prefab, _door_hits_audio_pivot.position, Quaternion.identity).GetComponent<AudioSource> ();
				_sfx_dog = Instantiate (_sfx_dog_prefab, _pivot_crying_window.position, Quaternion.identity).GetComponent<AudioSource> ();
				_door_hits_sfx_state = 3;
			}
			if (_door_hits_sfx_state == 3) {
				if (!_trigger_ball_im.active)
					_trigger_ball_im.SetActive (true);
			}
		}
		if (_in_circle == 6) {
			_script_ball_impact.enabled = true;
			yield return new WaitForSeconds (4f);
			// The null check keeps a single sobbing instance, even though every step at step 6
			// starts another 4-second wait.
			if (_lisa_sobbing == null)
				_lisa_sobbing = Instantiate (_lisa_sobbing_prefab, _pivot_lisa_sobbing.position, Quaternion.identity);
			if (_trigger_lisa_sobbing != null)
				_trigger_lisa_sobbing.SetActive (true);
		}
		if (_in_circle == 7) {
			_script_debug_flashlight._state = 1;
			_flashlight_spotlight.SetActive (false);
			_flashSpot.color = _flashSpot_color;
			_light_4.gameObject.GetComponent<_light_darkness> ().enabled = false;
			_light_4.intensity = .7f;
			// The first sound spawns at light 4. A second sound spawns at light 2 only after the
			// first instance has been destroyed.
			if (_light_4_sfx == null && _checked_light_state == 0) {
				_light_4_sfx = Instantiate (_light_4_sfx_prefab, _light_4.transform.position, Quaternion.identity);
				_checked_light_state = 1;
			}
			yield return new WaitForSeconds (0.3f);
			_light_2.enabled = true;
			if (_light_4_sfx == null && _checked_light_state == 1) {
				_light_4_sfx = Instantiate (_light_4_sfx_prefab, _light_2.transform.position, Quaternion.identity);
				_checked_light_state = 2;
			}
			yield return new WaitForSeconds (0.05f);
			_fog.SetActive (false);
			_pre_end_door.SetActive (false);
			_door_gap.transform.position = _pre_gap_pivot.position;
			// Jumping to 9 makes the block below run in this same call, so the sobbing objects are
			// removed and the gap door unlocks straight away.
			_in_circle = 9;
		}
		if (_in_circle == 9) {
			// Only the sobbing instance is checked. The crying and dog sources are destroyed
			// together with it.
			if (_lisa_sobbing != null) {
				Destroy (_lisa_sobbing);
				Destroy (sfx_crying);
				Destroy (_sfx_dog);
			}
			_script_gap_handler._door_locked = false;
		}
	}
	public IEnumerator _3_handler () {
		// From the third loop on (index 2), an enabled radio sets the manager's radio flag on
		// every step.
		if (_in_loop >= 2)
			if (_radio_enabled)
				_sctipt_sfx_manager._radio_ufo = true;
		// Step 0 of circle 3 resets the scene for looping: the decal swaps, the pre-end door
		// resets and the letters are exchanged after 0.3 seconds.
		if (_in_circle == 0) {
			_birds_urusai = false;
			_bas_wall.SetInt ("__decal_swap", 1);
			_photo_piece.SetActive (true);
			_window_cell.SetActive (false);
			_door_pre_end.SetTrigger ("_reset");
			_pre_end_door.SetActive (true);
			_crawl_triggers.SetActive (true);
			_loop = true;
			_letters_active.SetActive (false);
			yield return new WaitForSeconds (0.3f);
			_letters_passive.SetActive (true);
		}
		// Every step of the first loop activates the stare trigger, enables the alarm logic and
		// shows only the third painting.
		if (_in_loop == 0) {
			_radio_stare_trigger.SetActive (true);
			yield return new WaitForSeconds (0.03f);
			_script_alarm_logic.enabled = true;
			_paint_0.SetActive (false);
			_paint_1.SetActive (false);
			_paint_2.SetActive (true);
		}

		// The rain plane is activated only if it is inactive, and only during the first loop.
		if (_in_loop == 0 && !_rain_plane.active) {
			_rain_plane.SetActive (true);
		}
		if (_in_circle == 2)
			_trigger_door_close.SetActive (true);
		// From the second loop on, the radio time trigger appears together with removing the
		// player noise object.
		if (_in_loop >= 1) {
			// The null check ends this after one step, because destroying _player_noise must
			// happen only once.
			if (_radio_enabled)
				if (_player_noise != null) {
					_radio_time_trigger.SetActive (true);
					Destroy (_player_noise.gameObject);
				}
		}
		// Worked example: after the photo is found at step 5 or later, a change of _in_loop from 1
		// to 2 sets the glass flag. The flag is never cleared here.
		if (_in_circle >= 5 && _photo_found)
			if (_new_cache != _in_loop)
				_event_glass_brake = true;
		_new_cache = _in_loop;
		if (_event_glass_brake) {
			_passive_glass.SetActive (false);
			_active_glass.SetActive (true);
			// Checking that the rain plane is active limits the rain stop and glass event to the
			// first call after the flag is set, because the plane is switched off inside.
			if (_rain_plane.active) {
				_sctipt_sfx_manager._rain_stop = true;
				_rain_plane.SetActive (false);
				_lisa_glass_event.SetActive (true);
			}
		}

	}
	public IEnumerator _disable_tip () {
		// After four seconds the tip is hidden if it is still shown, whichever handler showed it.
		yield return new WaitForSeconds (4);
		if (_script_tips_handler._tip_show)
			_script_tips_handler._tip_show = false;

	}

}
