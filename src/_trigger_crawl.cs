/*
 * When the player enters the trigger, the next physics step rolls a number. A roll of 1 toggles
 * the crawling AI's _crawl, and with _destroy set, _max becomes 6 for later rolls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class _trigger_crawl : MonoBehaviour {
	
	public _lisa_crawling_ai _script_lisa_crawling_ai;
	
	public int _randomizer;
	
	public bool _random;

	public int _max;
	
	public bool _destroy;
	
	public virtual void FixedUpdate () {
		
		
		if(_random){
			
			// The integer Range excludes _max, giving 1 to _max-1. With _max 6, a 1 comes up in
			// one of five rolls; with _max 2 it always does.
			_randomizer = Random.Range(1, _max);
			
			_random = false;
			
			if(_randomizer == 1){
		
			_script_lisa_crawling_ai._crawl = !_script_lisa_crawling_ai._crawl;
				
				if(_destroy)
				_max = 6;
				
				}
			}
		
		}
	
	 public virtual void OnTriggerEnter (Collider _other) {
	 
	 if(_other.tag == "_player")
	 _random = true;
	 
	 	}
	
	 /// <summary>
	 /// Once started, destroys this trigger 0.03 s later.
	 /// </summary>
	 public virtual System.Collections.IEnumerator _Fdestroy () {
		 
		 yield return new WaitForSeconds(0.03f);
		 Destroy(this.gameObject);
	
		 
		 	}

	}
