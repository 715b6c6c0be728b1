/*
 * Entering the trigger as the player sets the hell handler's _radio_ufo. While that flag is set
 * and the player stays inside, a timer runs, and leaving resets it. Past _limit (10 s by default)
 * it sets the demo end and the crawling AI's berserk mode, then destroys this trigger 0.1 s later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _trigger_time : MonoBehaviour {
	
	public float _timer;
	public bool _on_trigger;
	
	public float _limit;
	
	public bool _action;
	
	public _hell_handler _script_hell_handler;
	public _lisa_crawling_ai _scirpt_lisa_crawling_ai; 
	
	public _trigger_time () {
		
		_limit = 10;
		
		}
	
	public virtual void FixedUpdate () {
		
		
		
		// The else binds to _on_trigger, so while _radio_ufo is false the timer is left unchanged.
		if(_script_hell_handler._radio_ufo)
		if(_on_trigger){
			
			if(_timer<=_limit)
				_timer+=Time.deltaTime;
				
				else
				_action = true;
				
				}else 
				_timer = 0;
		
		
		
		if(_action){
			
			_script_hell_handler._demo_end = true;
			
			_scirpt_lisa_crawling_ai._berserk = true;
			
			// Until the destroy lands, each step starts another such coroutine; all of them end in
			// the same destroy.
			StartCoroutine(_destroy());
			
			}
		
		
		}
	
	
	/// <summary>
	/// Stay sets the flag each step inside; Exit clears it.
	/// </summary>
	public virtual void OnTriggerStay (Collider _other) {
		
		if(_other.tag == "_player")
		_on_trigger = true;
		
		}
	
	 public virtual void OnTriggerEnter (Collider _other) {
	 
	 if(_other.tag == "_player")
	 _script_hell_handler._radio_ufo = true;
	 
	 	}
	
	public virtual void OnTriggerExit (Collider _other) {
		
		if(_other.tag == "_player")
		_on_trigger = false;
		
		}
	
	
	public virtual System.Collections.IEnumerator _destroy () {
		
		yield return new WaitForSeconds(0.1f);
		
		Destroy(this.gameObject);
		
		}
	
	}
