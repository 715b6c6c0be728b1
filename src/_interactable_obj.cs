/*
 * Shows an interaction prompt that follows a world target on screen and accepts E when the player
 * is near. FixedUpdate measures the player's distance to _target and sets _can. Update reads the
 * key while _enabled and fades the text and two images toward the active or inactive colours.
 * LateUpdate moves this UI object to the target's screen position plus _offset. A press sets
 * _input and clears _can and _enabled, so the prompt fades out until _enabled is set true again.
 */
using UnityEngine;
using UnityEngine.UI;
public class _interactable_obj : MonoBehaviour
{
    public bool _enabled = false;
    public bool _hell_var = false;

    public Transform _player;

    public float _trigger_distance;
    public bool _can = false;
    public GameObject _target;
    
    public Vector3 _offset;
    public float _smooth;
    public GameObject _obj;

    public float _dist;

    public Image _image;
    public Image _image_2;
    public Text _text;

    public float _alpha;
    public Color _color_active;
    public Color _color_inactive;
    public Color _color_active_text;
    public Color _color_black;


    // кнопка по interact
    public bool _input = false;
	
	// Update is called once per frame
	void Update ()
    {
        if(_enabled)
        {
            // Input is read only while enabled, and taken only in range; pressing E disables the
            // prompt, so _input is set once.
            functionInput();
            if(_can == false)
            {
                // Lerp by deltaTime closes only a share of the gap each frame, about 1.7 percent
                // at 60 fps, so colours ease rather than switch.
                _text.color = Color.Lerp(_text.color, _color_inactive, Time.deltaTime);
                _image.color = Color.Lerp(_image.color, _color_inactive, Time.deltaTime);
                _image_2.color = Color.Lerp(_image_2.color, _color_inactive, Time.deltaTime);
            }
            else
            {
                _text.color = Color.Lerp(_text.color, _color_active_text, Time.deltaTime);
                _image.color = Color.Lerp(_image.color, _color_active, Time.deltaTime);
                // While active, the second image goes to _color_black instead of _color_active.
                _image_2.color = Color.Lerp(_image_2.color, _color_black, Time.deltaTime);
            }
        }
        else
        {
            // Clearing _can here keeps the active colours off while disabled. If _enabled is
            // turned back on, _can holds false until the next FixedUpdate measures the distance.
            _can = false;
            _text.color = Color.Lerp(_text.color, _color_inactive, Time.deltaTime);
            _image.color = Color.Lerp(_image.color, _color_inactive, Time.deltaTime);
            _image_2.color = Color.Lerp(_image_2.color, _color_inactive, Time.deltaTime);
        }

            
    }
    void LateUpdate()
    {
        _ui_follow();
    }
    void FixedUpdate()
    {
        checkDistance();
    }

    public virtual void _ui_follow()
    {
        // WorldToScreenPoint returns pixel coordinates with z as depth, so this moves the object
        // in screen space.
        gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, Camera.main.WorldToScreenPoint(_target.transform.position) + (_offset),  _smooth * Time.smoothDeltaTime);
    }
    public virtual void functionInput()
    {
        if(_can && Input.GetKeyDown("e"))
        {
            _input = true;
            _can = false;
            _enabled = false;
        }
    }
    public virtual void checkDistance()
    {
        _dist = Vector3.Distance(_target.transform.position, _player.position);
        // The test includes the boundary: with _trigger_distance 2, a distance of exactly 2 still
        // allows interaction.
        if (_dist <= _trigger_distance)
            _can = true;
        else
            _can = false;
    }
    public virtual void Main()
    {

    }
}
