/*
 * Each physics step copies the circle count from _script_hell_handler, then spawns or destroys one
 * tracked ambient object held in _zone_tr, based on _zone_active and _in_zone, and finally drives
 * the first soundtrack through _play_0. The three zone blocks share that single field, so leaving
 * a zone destroys whatever it holds if it is active. Zone 99 spawns a bulb sound, zone 2 a window
 * or rain ambient chosen by circle count, and zone 4 a radio once circles reach 3. _play_0 creates
 * the soundtrack once, then eases its volume, pitch and spatial blend every step.
 */
using UnityEngine;

[System.Serializable]
public class _sfx_manager : MonoBehaviour {
    public Transform _player;
    public AudioSource _static_noise;
    public Transform _point;
    public float _distance;
    public float _instantiate_distance = 5;
    public Transform _window_ambient_prefab_pivot;
    public bool _window_ambient_prefab_instantiated;
    public GameObject _window_ambient_prefab;
    public GameObject _window_ambient;
    public GameObject _window_ambient_prefab_low;
    public GameObject _window_ambient_prefab_low_2;
    public int _circle_state;
    public _hell_handler _script_hell_handler;
    public bool _rain_stop;
    public GameObject _window_rain_ambient_prefab;
    
    [Header("_main_theme")]
    public bool _play_main_theme;
    public bool _main_theme_pitch;
    public AudioSource _audio_main_theme;
    public float _starting_pitch;
    public float _ending_pitch = 1;
    public float _pitch_smooth;
    public float _3d_2d_smooth;
    public Transform _ost_sfx_pivot;
    public GameObject _ost_1_prefab;
    public GameObject _ost_2_prefab; 
    public bool _ost_1_check;
    public bool _ost_2_check;
    public bool _ost_1;
    public bool _ost_1_pitch;
    public bool _ost_2;
    public float _ost_2_volume_smooth;
    public AudioSource _ost_tr;
    public AudioSource _ost_tr_2;

    [Header("zones")]
    public int _zone_active;
    public Transform[] _transform_pivots;
    public GameObject[] _zone_prefabs;
    public GameObject _zone_tr;
    public bool _in_zone;
    public GameObject _lamp_red;
    public int _rain;
    public Transform _zone_pivot;
    public bool _rain_destroyed;
    public GameObject _sfx_mini_cor_bulb;

    public int _cache;
    public bool _cache_zone_in;
    public Transform[] _pivots;
    
    public bool _door_underwater;
    public GameObject _door_underwater_go;
    public GameObject _door_underwater_prefab;
    public Transform _door_underwater_pivot;

    public AudioSource _cur_birds;

    [Header("_zones_clean")]
    public bool _radio_enabled;
    public AudioSource _radio;
    public GameObject _radio_prefab;
    public GameObject _radio_ufo_prefab;
    public Transform _radio_pivot;
    public bool _radio_ufo;
    public bool _changed;
    public bool _radio_awake;
	public void  Start (){
    }
    public void  FixedUpdate (){
        // Re-read every step; the zone branches below compare this against 0 to 3.
        _circle_state = _script_hell_handler._circles;
        _cache = _zone_active;
        _cache_zone_in = _in_zone;
        
        if(_in_zone){
            // The null check stops repeated steps in zone 99 from stacking copies.
            if(_cache==99 && _zone_tr==null)
                _zone_tr = Instantiate(_sfx_mini_cor_bulb,_pivots[0].position,Quaternion.identity);
        }else{
            // An inactive tracked object is not destroyed and stays referenced, which blocks new
            // spawns.
            if(_zone_tr!=null)
            if(_zone_tr.active)
                Destroy(_zone_tr);
        }

        if(_in_zone){
            if(_cache==2){
                if(_zone_tr==null){
                    // The door has its own field, so it is spawned once and never replaces the
                    // tracked ambient.
                    if(_door_underwater)
                    if(_door_underwater_go==null)
                        _door_underwater_go = Instantiate(_door_underwater_prefab,_door_underwater_pivot.position,Quaternion.identity);
                    if(!_script_hell_handler._birds_urusai){
                    
                        // Circles 0, 1 and 2 pick the normal, low and lower window ambient at
                        // _pivots[1]; 3 or more spawns nothing here.
                        if(_circle_state==0)
                            _zone_tr = Instantiate(_window_ambient_prefab,_pivots[1].position,Quaternion.identity);

                        if(_circle_state==1)
                            _zone_tr = Instantiate(_window_ambient_prefab_low,_pivots[1].position,Quaternion.identity);
                        if(_circle_state==2)
                            _zone_tr = Instantiate(_window_ambient_prefab_low_2,_pivots[1].position,Quaternion.identity);
                    }
                }
                    // Rain only spawns at circle 3 with _rain equal to 1 and nothing already
                    // tracked.
                    if(!_rain_stop){
                        if(_circle_state==3)
                        if(_rain==1)
                        if(_zone_tr==null)
                            _zone_tr = Instantiate(_window_rain_ambient_prefab,_pivots[1].position,Quaternion.identity);
                    }else{
                        // _rain_destroyed latches so this destroy runs once; nothing here resets
                        // it.
                        if(!_rain_destroyed)
                        if(_zone_tr!=null){
                            Destroy(_zone_tr);
                            _rain_destroyed = true;
                        }
                    }
                if(_script_hell_handler._birds_urusai){
                    if(_zone_tr!=null){
                        ((AudioSource)_zone_tr.GetComponent(typeof(AudioSource))).pitch = Mathf.Lerp(((AudioSource)_zone_tr.GetComponent(typeof(AudioSource))).pitch,0f,Time.deltaTime*0.2f);
                        // The static noise fades at half that rate, and only while a tracked
                        // object exists.
                        _static_noise.pitch = Mathf.Lerp(_static_noise.pitch,0f,Time.deltaTime*0.1f);
                    }
                }
            }
        }else{
            if(_zone_tr!=null)
            if(_zone_tr.active){
                Destroy(_zone_tr);
                // Leaving the zone also removes the underwater door.
                Destroy(_door_underwater_go);
            }
        }

        if(_in_zone){
            if(_cache==4){
                if(_zone_tr==null){
                    if(_circle_state>=3){
                        // The radio needs both circle 3 or more and _radio_awake; _radio_ufo picks
                        // which prefab.
                        if(_radio_awake){
                            if(!_radio_ufo)
                                _zone_tr = Instantiate(_radio_prefab,_radio_pivot.position,Quaternion.identity);
                            else
                                _zone_tr = Instantiate(_radio_ufo_prefab,_radio_pivot.position,Quaternion.identity);
                            // Parenting keeps the radio moving with its pivot.
                            _zone_tr.transform.parent = _radio_pivot;
                        }
                    }
                }
            }
        }else{
            if(_zone_tr!=null)
            if(_zone_tr.active)
                Destroy(_zone_tr);
        }

        // Runs every step regardless of zone state.
        _play_0();
    }
    public void _play_0 () {
        // When _ost_1_pitch is set, fading in stops and the pitch slides toward 0 instead.
        if(!_ost_1_pitch){
            if(_ost_1){
                // _ost_1_check latches so the prefab is instantiated once; later steps reuse
                // _ost_tr.
                if(!_ost_1_check){
                    _ost_tr = (AudioSource)Instantiate(_ost_1_prefab,_ost_sfx_pivot.position,Quaternion.identity).GetComponent(typeof(AudioSource));
                    _ost_tr.transform.parent = _ost_sfx_pivot.transform;
                    _ost_1_check = true;
                }
                    // At a rate of _pitch_smooth 1 and a 0.02 s step, a volume of 0 moves to 0.026
                    // toward its 1.3 target.
                    _ost_tr.volume = Mathf.Lerp(_ost_tr.volume,1.3f,_pitch_smooth*Time.deltaTime);
                    _ost_tr.pitch = Mathf.Lerp(_ost_tr.pitch,1f,_pitch_smooth*Time.deltaTime);
                    // Blending toward 0 moves the sound from fully 3D toward 2D.
                    _ost_tr.spatialBlend = Mathf.Lerp(_ost_tr.spatialBlend,0f,Time.deltaTime*_3d_2d_smooth);
            }
        }else{
            // The null check covers the soundtrack never having been created.
            if(_ost_tr!=null)
                _ost_tr.pitch = Mathf.Lerp(_ost_tr.pitch,0,Time.deltaTime);
        }
    }
}
