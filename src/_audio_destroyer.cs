using UnityEngine;
using System.Collections;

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
