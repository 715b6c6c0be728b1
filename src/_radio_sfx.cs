using UnityEngine;

/// <summary>
/// Eases the radio volume toward 0.1 each frame.
/// </summary>
public class _radio_sfx : MonoBehaviour
{
    public AudioSource _a;
    public float _smooth;
	
	// Update is called once per frame
	void Update ()
    {
        _a.volume = Mathf.Lerp(_a.volume, 0.1f, _smooth * Time.deltaTime);
	}

    public virtual void Main()
    {

    }
}
