using UnityEngine;

[System.Serializable]
public class _vision_handler : MonoBehaviour {
    public KeyCode _zoom_keycode;
    public bool _zoom;
    public Camera _cam;
    public float _zoomed_fov;
    public float _normal_fov;
    public float _smooth = 1f;
    public bool _macro;
	public void  Start (){
        if(_cam==null)
            _cam = (Camera)GetComponent(typeof(Camera));
    }
	public void  Update (){
        _input();

        // Held zoom eases the field of view toward _zoomed_fov; releasing the key eases it back
        // toward _normal_fov.
        if(_zoom){
            _cam.fieldOfView = Mathf.Lerp(_cam.fieldOfView,_zoomed_fov,Time.smoothDeltaTime*_smooth);
        }else{
            _cam.fieldOfView = Mathf.Lerp(_cam.fieldOfView,_normal_fov,Time.smoothDeltaTime*_smooth);
        }
    }
	public void  _input (){
        if(Input.GetKeyDown(_zoom_keycode)){
            _zoom = true;
        }
        if(Input.GetKeyUp(_zoom_keycode)){
            _zoom = false;
        }
    }
}
