using UnityEngine;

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
