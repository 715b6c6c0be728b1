using UnityEngine;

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
