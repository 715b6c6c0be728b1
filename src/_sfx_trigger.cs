using UnityEngine;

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
