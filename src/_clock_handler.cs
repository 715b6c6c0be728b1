using UnityEngine;

/// <summary>
/// Points the hour, minute and second hands at the system clock each physics step and ticks once
/// per new second.
/// </summary>
public class _clock_handler : MonoBehaviour
{
	public Transform _hour; // название стрелки для часов
	public Transform _minutes; // название стрелки для минут
	public Transform _seconds; // название стрелки, показывающий секунды
    /// <summary>
    /// 360 degrees over 12 hours gives 30 per hour; 360 over 60 gives 6 per minute or second.
    /// </summary>
    public float _hours_to_degrees = 30.0f;
	public float _seconds_to_degrees = 6.0f;
	public float _minutes_to_degrees = 6.0f;


    // дополнительные переменные
    public float _s, _h, _m;
    public float _s_cached;
    public AudioSource _audio;
    public AudioClip _sfx;
	void Start ()
    {
	
	}
	
	void FixedUpdate ()
    {
        // присваивание текущий показатель времени к переменным
		System.DateTime _curr_time = System.DateTime.Now; // get current time;
		_s = _curr_time.Second;

        // эффект отсчета
        if (_s != _s_cached)
            _audio.PlayOneShot(_sfx, 1);
        _s_cached = _s;

		_m = _curr_time.Minute;
		_h = _curr_time.Hour;

        //присваивание текущих значний к локальному вращению стрелок локальных
		// вращение стрелок
		_hour.localRotation = Quaternion.Euler (0,0, _curr_time.Hour * -_hours_to_degrees);
		_minutes.localRotation = Quaternion.Euler (0,0, _curr_time.Minute * -_minutes_to_degrees);
		_seconds.localRotation = Quaternion.Euler(0, 0, _curr_time.Second * -_seconds_to_degrees);
	}

    public virtual void Main()
    {

    }
}
