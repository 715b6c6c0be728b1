/*
 * Starts the attached AudioSource looping the _sfx clip once _add is set. _check makes sure the
 * clip is assigned and played only on the first physics step after that.
 */
using UnityEngine;
public class _TEST : MonoBehaviour
{
    public AudioSource _audio; 
    public AudioClip _sfx;
    public bool _add = false;
    public bool _check = false;
    public bool _destroy = false;

     public virtual void FixedUpdate()
    {
        if (_add)
        {
            if (_check == false)
            {
                _audio = GetComponent(typeof(AudioSource)) as AudioSource;
                _audio.clip = _sfx;
                _audio.Play();
                // Setting loop after Play still makes the clip that is already playing repeat.
                _audio.loop = true;
                _check = true;
            }
        }
        if (_destroy)
        {
            // _destroy is only reset to false here.
            _destroy = false;
        }

    }
    public virtual void Main()
    {

    }
}
