/*
 * Counts seconds while the receiver's camera is zoomed and its ray hits. The timer resets when
 * either condition lapses. Past _timer_limit (5 s by default) it sets _action, which nothing here
 * clears.
 */
using UnityEngine;

[System.Serializable]
public class _stare_sender : MonoBehaviour {
	
	public _stare_reciver _script_stare_reciver;
	
	public bool _timer_enabled;
	public float _timer;
	
	public float _timer_limit;
	
	public bool _action;
	
	public _stare_sender(){
		
		_timer_limit = 5;
		
		}
	
	public virtual void FixedUpdate () {
		
		if(_script_stare_reciver._cam_zoomed && _script_stare_reciver._raycast)
		_timer_enabled = true; else _timer_enabled = false;
		
		
		// The first else binds to the limit check and sets _action; the second binds to
		// _timer_enabled and resets the timer.
		if(_timer_enabled)
		if(_timer<=_timer_limit)
		_timer+=Time.deltaTime; else
		_action = true; else 
		_timer = 0;
		
		}
	
	}
