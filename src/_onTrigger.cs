using UnityEngine;

[System.Serializable]
public class _onTrigger : MonoBehaviour {
    public _hell_handler _script_hell_handler;
    public bool _add;
    public void  OnTriggerEnter ( Collider _other   ){
        if(_other.tag=="_player"){
            // _add guards against counting the same pass twice if more than one enter event fires
            // before the destroy takes effect.
            if(!_add){
                _script_hell_handler._in_circle += 1;
                _add = true;
            }
            // The trigger removes itself, so each trigger adds to _in_circle at most once.
            Destroy(this.gameObject);
        }
    }
}
