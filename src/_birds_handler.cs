/*
 * Plays a glass-hit clip in rising steps on a timer. Each time the countdown passes zero it resets
 * to 4 seconds, advances _state and plays the clip once, and it stops after _state passes 7.
 */
using UnityEngine;

[System.Serializable]
public class _birds_handler : MonoBehaviour 
{
	public int _needed_hits;
	public float _timer;
	public float _max_pitch, _min_pitch;
	public AudioSource _audio_source;
	public AudioClip _sfx_birds_glass_hit;
	public float _timer_min, _timer_max;
	public float[] _volume;
	public int _state;
	public float _yield_time = 5;
	public bool _add_check;

	//	-------------------------------------------------------------------------------------------------- //

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_state <= 7)
		{
			if (_timer >= 0) 
				_timer -= Time.deltaTime; 

			else 
			{
				_timer = 4; 
				_state += 1; 
				_play();
			}
		}
	}

	public virtual void _play()
	{
		// _state is raised before the clip plays, so starting from 0 the volumes read are
		// _volume[1] to _volume[8], and the array needs at least nine entries.
		_audio_source.PlayOneShot(_sfx_birds_glass_hit, _volume[_state]);
	}
}
