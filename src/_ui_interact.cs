using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows the images in _ui one at a time, then fades them back out in reverse order.
/// </summary>
public class _ui_interact : MonoBehaviour
{
   
    public float _needed_alpha = 0.4f;
    public float _value;
    public int _turn;

    public float _timer = 5;
    public float _timer_part;
    public bool _ready;

    public bool _unfade = false;
    public bool _fade = false;

    public bool _first_start = false;

    // ну тут все просто - есть 2 булевые (точнее функции), которые отвечают за то, фейдить ли или снимать картинку
    // для более удобного отслеживания всего - _current_ui переменная, которая получает картинки в листу _ui
	void Start ()
    {
        _unfade = true;
    }
   
    void FixedUpdate ()
    {
        // One fifth of _timer per image; with _timer 5, alpha moves 1 per second.
        _timer_part = _timer / 5;

        // _turn must stay within the _ui bounds; the unfade branch can raise it to 5, which needs
        // at least six images.
        _current_ui = _ui[_turn];

        _value = _current_ui.color.a;
        if (_fade)
        {
            if (_turn >= 5)
                _turn = 5;

            // Linear fade: each image takes _timer_part seconds to go from opaque to clear.
            float _alpha = _current_ui.color.a - (Time.deltaTime / _timer_part);
            Color _cache = _current_ui.color;
            _cache.a = _alpha;
            _current_ui.color = _cache;
            if (_current_ui.color.a <= 0)
            {
                // Steps back one image each time the current one empties, and stops the fade once
                // the first image has emptied.
                if (_turn >= 1)
                    _turn--;
                else
                    _fade = false;
            }
        }

        if (_unfade)
        {
            if (_current_ui.color.a <= _needed_alpha)
            {
                float _alpha = _current_ui.color.a + (Time.deltaTime / _timer_part);
                Color _cache = _current_ui.color;
                _cache.a = _alpha;
                _current_ui.color = _cache;
            }
            // The 0.35 threshold sits below _needed_alpha 0.4, so the advance fires before the
            // rise stops.
            if (_current_ui.color.a >= 0.35f)
            {
                if (_turn <= 4)
                    _turn++;
                else
                {

                    
                    _unfade = false;
                    // _first_start makes the switch from showing to hiding happen only on the
                    // first full pass.
                    if(_first_start == false)
                {
                    _unfade = false;
                    _fade = true;
                    _first_start = true;
                }
            }
        }
        }
       
    }
    public virtual void Main()
    {

    }
    public Image[] _ui;
    public Image _current_ui;
    public float _smooth;
}
