using UnityEngine;
using System.Collections;

[System.Serializable]
public class _window_distance : MonoBehaviour {
	public Transform _player;
	public float _dist;
	public float _dist_percent;
	public float _rotation = 1.7f;
	public float _pos_y;
	public float _rot_x;
	public Transform _light_tr;
    public float _smooth = 1;
    void  FixedUpdate (){
        _dist = Vector3.Distance(_player.position ,transform.position);

        // Scales distance so 1 unit of distance gives 5 here; e.g. a distance of 6 gives 30, which
        // the lines below divide by 3 to get 10 steps.
        _dist_percent = (_dist/2)*10;
        _rotation = 1.7f + (_dist_percent /3)*(0.1f);
        // With _dist_percent 30 this is 2 + 10*0.05 = 2.5; it reaches the cap of 4 once
        // _dist_percent hits 120, i.e. a distance of 24.
        _pos_y = 2 + (_dist_percent /3)*(0.05f);
        _rot_x = 20 + (_dist_percent/3)*(1.5f);
        
        // Past the cap the light keeps its last height instead of following the player further
        // away.
        if(_pos_y<=4){
            // Eases toward the target height each physics step; a larger _smooth moves it faster,
            // and _smooth*deltaTime of 1 or more jumps straight to it.
            var _height_new  = Mathf.Lerp(_light_tr.position.y,_pos_y,_smooth*Time.deltaTime);
            var _position = _light_tr.position;
            _position.y = _height_new;
            _light_tr.position = _position;
        }
    }
}

[System.Serializable]
public class _audio_destroyer : MonoBehaviour {
    public AudioSource _audio_source;
    public bool _trigger;
    public bool _delay;
	public float _delay_val;
    public bool _timer_enabled;
    public float _timer;
    public float _timer_limit = 3;
	public void  Start (){
        _audio_source = (AudioSource)GetComponent(typeof(AudioSource));
    }
    public void  FixedUpdate (){
        // Without a delay the object is removed on the first physics step where the source is not
        // playing, so a source that has not started yet is removed at once.
        if(!_delay){
            if(!_audio_source.isPlaying)
                Destroy(gameObject);
        }else{
            // Runs every physics step while _delay is set, so a new waiting coroutine starts each
            // step and each one checks the source after _delay_val seconds.
            StartCoroutine(_yield());
        }
        // The timer removes the object after _timer_limit seconds whether or not the sound is
        // still playing.
        if(_timer_enabled){
            if(_timer<=_timer_limit)
                _timer += Time.deltaTime;
            else
                _destroy();
        }
    }
    public IEnumerator  _yield (){
        yield return new WaitForSeconds(_delay_val);
        if(!_audio_source.isPlaying)
            Destroy(gameObject);
    }
    public void  _destroy (){
        Destroy(gameObject);
    }
}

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
        _circle_state = _script_hell_handler._circles;
        // Zone and in-zone flags are copied once so every branch below sees the same values for
        // this step, even if a trigger changes them.
        _cache = _zone_active;
        _cache_zone_in = _in_zone;
        
        // All zone branches share the single _zone_tr slot, so a zone only spawns its sound while
        // no other zone object exists.
        if(_in_zone){
            if(_cache==99 && _zone_tr==null)
                _zone_tr = Instantiate(_sfx_mini_cor_bulb,_pivots[0].position,Quaternion.identity);
        }else{
            // Inactive objects are left in place; only an active zone object is removed when the
            // player is outside every zone.
            if(_zone_tr!=null)
            if(_zone_tr.active)
                Destroy(_zone_tr);
        }

        if(_in_zone){
            if(_cache==2){
                if(_zone_tr==null){
                    if(_door_underwater)
                    if(_door_underwater_go==null)
                        _door_underwater_go = Instantiate(_door_underwater_prefab,_door_underwater_pivot.position,Quaternion.identity);
                    if(!_script_hell_handler._birds_urusai){
                    
                        // The circle state picks which window ambience to spawn; states 0, 1 and 2
                        // map to three prefabs, and other values spawn none of them.
                        if(_circle_state==0)
                            _zone_tr = Instantiate(_window_ambient_prefab,_pivots[1].position,Quaternion.identity);

                        if(_circle_state==1)
                            _zone_tr = Instantiate(_window_ambient_prefab_low,_pivots[1].position,Quaternion.identity);
                        if(_circle_state==2)
                            _zone_tr = Instantiate(_window_ambient_prefab_low_2,_pivots[1].position,Quaternion.identity);
                    }
                }
                    // Rain is spawned only in circle state 3 with _rain equal to 1, and only while
                    // _zone_tr is still empty.
                    if(!_rain_stop){
                        if(_circle_state==3)
                        if(_rain==1)
                        if(_zone_tr==null)
                            _zone_tr = Instantiate(_window_rain_ambient_prefab,_pivots[1].position,Quaternion.identity);
                    }else{
                        // _rain_destroyed makes the rain stop happen once; later steps leave
                        // _zone_tr alone.
                        if(!_rain_destroyed)
                        if(_zone_tr!=null){
                            Destroy(_zone_tr);
                            _rain_destroyed = true;
                        }
                    }
                // Each step lowers the zone sound's pitch by 20% and the static noise's by 10% of
                // the gap, scaled by deltaTime, so both fall toward 0 gradually.
                if(_script_hell_handler._birds_urusai){
                    if(_zone_tr!=null){
                        ((AudioSource)_zone_tr.GetComponent(typeof(AudioSource))).pitch = Mathf.Lerp(((AudioSource)_zone_tr.GetComponent(typeof(AudioSource))).pitch,0f,Time.deltaTime*0.2f);
                        _static_noise.pitch = Mathf.Lerp(_static_noise.pitch,0f,Time.deltaTime*0.1f);
                    }
                }
            }
        }else{
            if(_zone_tr!=null)
            if(_zone_tr.active){
                Destroy(_zone_tr);
                Destroy(_door_underwater_go);
            }
        }

        if(_in_zone){
            if(_cache==4){
                if(_zone_tr==null){
                    if(_circle_state>=3){
                        // The radio spawns only from circle state 3 upward and once it has been
                        // woken; it is parented to the pivot so it follows that pivot.
                        if(_radio_awake){
                            if(!_radio_ufo)
                                _zone_tr = Instantiate(_radio_prefab,_radio_pivot.position,Quaternion.identity);
                            else
                                _zone_tr = Instantiate(_radio_ufo_prefab,_radio_pivot.position,Quaternion.identity);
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

        // Music runs every physics step regardless of zone state.
        _play_0();
    }
    public void _play_0 () {
        if(!_ost_1_pitch){
            if(_ost_1){
                // The theme prefab is created only once; _ost_1_check stays set, so clearing
                // _ost_1 later does not spawn a second copy.
                if(!_ost_1_check){
                    _ost_tr = (AudioSource)Instantiate(_ost_1_prefab,_ost_sfx_pivot.position,Quaternion.identity).GetComponent(typeof(AudioSource));
                    _ost_tr.transform.parent = _ost_sfx_pivot.transform;
                    _ost_1_check = true;
                }
                    // Volume is eased toward 1.3 and spatialBlend toward 0, so the theme fades
                    // from positional to flat stereo.
                    _ost_tr.volume = Mathf.Lerp(_ost_tr.volume,1.3f,_pitch_smooth*Time.deltaTime);
                    _ost_tr.pitch = Mathf.Lerp(_ost_tr.pitch,1f,_pitch_smooth*Time.deltaTime);
                    _ost_tr.spatialBlend = Mathf.Lerp(_ost_tr.spatialBlend,0f,Time.deltaTime*_3d_2d_smooth);
            }
        }else{
            // Once _ost_1_pitch is set, the theme's pitch slides toward 0 at a rate of 1 per
            // second of step time.
            if(_ost_tr!=null)
                _ost_tr.pitch = Mathf.Lerp(_ost_tr.pitch,0,Time.deltaTime);
        }
    }
}

[System.Serializable]
public class _onTrigger : MonoBehaviour {
    public _hell_handler _script_hell_handler;
    public bool _add;
    public void  OnTriggerEnter ( Collider _other   ){
        if(_other.tag=="_player"){
            // _add guards against counting the same pass twice if more than one enter event fires
            // before the destroy takes effect.
            if(!_add){
                _script_hell_handler._in_circle = _script_hell_handler._in_circle+1;
                _add = true;
            }
            // The trigger removes itself, so each trigger adds to _in_circle at most once.
            Destroy(this.gameObject);
        }
    }
}

[System.Serializable]
public class _on_trigger_birds_impact : MonoBehaviour {
    public _hell_handler _script_hell_handler;
    public void  OnTriggerEnter ( Collider _other   ){
        if(_other.tag=="_player")
            _script_hell_handler._in_birds_trigger = true;
    }
    public void  OnTriggerExit ( Collider _other   ){
        if(_other.tag=="_player")
            _script_hell_handler._in_birds_trigger = false;
    }
}

[System.Serializable]
public class _trigger_pos : MonoBehaviour {
    public Transform _target;
	public void  FixedUpdate (){
        transform.position = _target.position;
    }
}

[System.Serializable]
public class _ui_mouse : MonoBehaviour {
    public bool _lock;
    public void  OnGUI (){
        // The cursor is locked only on the first GUI call; if something else unlocks it later, it
        // is not locked again here.
        if(!_lock){
            SetCursorState();
            _lock = true;
        }
    }
    public void  SetCursorState (){
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}

[System.Serializable]
public class _vision_handler : MonoBehaviour {
    public KeyCode _zoom_keycode;
    public bool _zoom;
    public Camera _cam;
    public float _zoomed_fov;
    public float _normal_fov;
    public float _smooth = 1f;
    public bool _macro;
	public void  Start (){
        if(_cam==null)
            _cam = (Camera)GetComponent(typeof(Camera));
    }
	public void  Update (){
        _input();

        // Held zoom eases the field of view toward _zoomed_fov; releasing the key eases it back
        // toward _normal_fov.
        if(_zoom){
            _cam.fieldOfView = Mathf.Lerp(_cam.fieldOfView,_zoomed_fov,Time.smoothDeltaTime*_smooth);
        }else{
            _cam.fieldOfView = Mathf.Lerp(_cam.fieldOfView,_normal_fov,Time.smoothDeltaTime*_smooth);
        }
    }
	public void  _input (){
        if(Input.GetKeyDown(_zoom_keycode)){
            _zoom = true;
        }
        if(Input.GetKeyUp(_zoom_keycode)){
            _zoom = false;
        }
    }
}

[System.Serializable]
public class _window_handler : MonoBehaviour {
	public void  Start (){
	}
	public void  Update (){
	}
}

[System.Serializable]
public class _trigger_backcrawl : MonoBehaviour {
    public _back_crawling _script_back_crawling;
    public bool _disable;
    public void  FixedUpdate () { 
    }
}

[System.Serializable]
public class _sfx_trigger : MonoBehaviour {
    public int _my_zone;
    public bool _active;
    public _sfx_manager _sfx_maanger_script;
    public Transform _zone_pivot;
    public bool _check;
	public void  Start (){
	}
	public void  FixedUpdate () {
        if(_active){
            if(!_check){
                _check = true;
            }
        }
        else{
            if(_check){
                _check = false;
            }
        }
	}
    public void  OnTriggerEnter ( Collider _other  ){
        if(_other.tag=="_player"){
            // Entering sets the manager's zone; leaving any trigger resets it to 0, so with
            // overlapping triggers the last exit wins even if the player is still inside another
            // trigger.
            _sfx_maanger_script._zone_pivot = _zone_pivot;
            _sfx_maanger_script._zone_active = _my_zone;
            _sfx_maanger_script._in_zone = true;
            _active = true;
        }
	}
	public void  OnTriggerExit ( Collider _other   ){
        if(_other.tag=="_player"){
            _sfx_maanger_script._zone_pivot = null;
            _sfx_maanger_script._zone_active = 0;
            _sfx_maanger_script._in_zone = false; 
            _active = false;
        }
    }
}
