/*
 * On its first frame, spawns the end sound from _sfx_prefab if none is assigned and shows the end
 * screen. From then on, every frame starts a _change coroutine. After three seconds, each
 * coroutine tints the text and eases the volume slider toward zero, and three seconds later it
 * loads scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class _demo_end : MonoBehaviour
{
    public GameObject _sfx;
    public GameObject _sfx_prefab;
    public GameObject _end_screen;
    public bool _bol_0 = false;
    
    public Text _text;

    public Color _color;
    public Color _color_faded;

    public Slider _volume_slider;

	void Update ()
    {
        if(_bol_0 == false)
        {
            if (_sfx == null)
            {
                _sfx = Instantiate(_sfx_prefab, transform.position, Quaternion.identity);
                _end_screen.SetActive(true);
            }
            _bol_0 = true;
        }
        if(_bol_0 == true)
        StartCoroutine(_change());
	}

    public IEnumerator _change()
    {
        yield return new WaitForSeconds(3);
        _text.color = _color;
        // _color moves toward _color_faded only after it has been applied, so the text shows the
        // value left by the previous coroutine.
        _color = Color.Lerp(_color, _color_faded, Time.deltaTime);

        // Each waiting coroutine takes one deltaTime share of the remaining volume, so together
        // they lower it gradually.
        _volume_slider.value = Mathf.Lerp(_volume_slider.value, 0, Time.deltaTime);
        yield return new WaitForSeconds(3);
       
        SceneManager.LoadScene(0);
    }
    public virtual void Main()
    {


    }
}
