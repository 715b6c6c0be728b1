/*
 * Eases the camera delay speed toward 4 while the ball is seen and toward 7 otherwise, closing
 * deltaTime of the gap each frame.
 */
using UnityEngine;

[System.Serializable]
public class playerEmotions : MonoBehaviour {
	
	public bool _seeing_ball;
	
	public RotationBasedDelay _script_cam_delay;
	
	public float _delay;
	public float _delay_ball;
	
	public playerEmotions(){
		
		_delay = 7;
		_delay_ball = 4;
		
		}
	
	public virtual void Update () {
		
		// At 60 fps, a speed of 7 with the ball in view becomes 7 + (4 - 7)/60, about 6.95, after
		// one frame.
		if(_seeing_ball)
		_script_cam_delay.speed = Mathf.Lerp(_script_cam_delay.speed, _delay_ball, Time.deltaTime);
		else 
		_script_cam_delay.speed = Mathf.Lerp(_script_cam_delay.speed, _delay, Time.deltaTime);
	
	}
	
	
}
