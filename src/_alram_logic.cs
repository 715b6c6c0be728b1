/*
 * Drives a TextMesh display each physics step. When _time is set it shows the wall-clock hour and
 * minute; otherwise it counts _t down and shows it. When _glitch is also set, a random four-digit
 * number overwrites that text and _screen_on flickers.
 */
using UnityEngine;
using System;
public class _alram_logic : MonoBehaviour
{
    public TextMesh _text;
    public string _str;
    public bool _timer;
    public bool _time;
    public bool _glitch;
    public float _t;

    public GameObject _screen_on;

    public float _timer_smooth;
    public int _randomizer;

    public bool _active_bool;
	
    public virtual void FixedUpdate()
    {
        if (_time)
            _time_logic();
        else
            _timer_logic();
        if (_glitch)
            _glitch_logic();
    }
    public virtual void _time_logic()
    {
        DateTime _curr_time = DateTime.Now; // get current time;
        _text.text = _curr_time.ToString ("hh:mm");
    }
   public virtual void _timer_logic()
    {
        // _t falls by _timer_smooth units per second, and F0 rounds it for display, so 59.6 shows
        // as 60.
        _t -= Time.deltaTime * _timer_smooth;
        _text.text = _t.ToString("F0");
        
    }
    public virtual void _glitch_logic()
    {
        
        // The int overload excludes the upper bound, so _randomizer is 0 to 4 and the screen is on
        // in about one step in five.
        _randomizer = UnityEngine.Random.Range(0, 5);

        if (_randomizer == 0)
            _screen_on.SetActive(true);
        else
            _screen_on.SetActive(false);
        _text.text = UnityEngine.Random.Range(1000, 9999).ToString();
    }
    public virtual void Main()
    {
       

    }
}
