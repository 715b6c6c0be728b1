/*
 * Runs an intro screen. Every frame it eases the volume slider toward zero, raises _fade_tex alpha
 * by 0.2 per second, and starts a new _ui_handler coroutine. Each coroutine waits
 * _ui_concept_demo_yield seconds, then nudges both texts' alpha up. Once the concept text passes
 * 0.9, _fade flips, and coroutines then nudge the alphas down. When the concept text drops to 0.1
 * or below, coroutines start _load_scene, which loads scene 0 after _scene_load_yield seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class _screen_fade : MonoBehaviour
{
    public Image _fade_tex;

    public Slider _volume_slider;
    public AudioListener _listener;
    public float _listener_unfade_speed = 0.2f;    

    public float _ui_concept_demo_yield = 3.0f;

    public Text _ui_concept_demo;
    public float _ui_alpha_smooth = 0.2f;

    public Text _ui_name;
   
    public bool _fade;

    public float _scene_load_yield = 3.0f;
    
    void Update()
    {
       // A coroutine starts every frame, so the many that are waiting each apply one small Lerp
       // step, giving a gradual fade.
       StartCoroutine(_ui_handler());


		_volume_slider.value = Mathf.Lerp (_volume_slider.value, 0.0f, _listener_unfade_speed * Time.deltaTime);
        
        
        // вычесление, которое отвечает за затухание экрана  - будто бы приближения к тому, чтобы вызывать сценку, которая (вообще-то) игра запускается
        if (_fade_tex.color.a <= 1)
        {
            // At 0.2 per second, an alpha of 0 reaches 1 after about five seconds. The check lets
            // it step once past 1, then stops.
            float cached_alpha = _fade_tex.color.a + Time.deltaTime * 0.2f;
            Color cached_color = _fade_tex.color;
            cached_color.a = cached_alpha;
            _fade_tex.color = cached_color;
        }

    }

    public IEnumerator _ui_handler()
    {
        // текст появляется на экране
        yield return new WaitForSeconds(_ui_concept_demo_yield);
        if (!_fade)
        {
            // Each step moves alpha by _ui_alpha_smooth times deltaTime of the remaining gap; at
            // 0.2 and 60 fps, that is about 0.3 percent.
            float _alpha = Mathf.Lerp(_ui_concept_demo.color.a, 1, _ui_alpha_smooth * Time.deltaTime);
            Color cached_color_concept = _ui_concept_demo.color;
            cached_color_concept.a = _alpha;
            _ui_concept_demo.color = cached_color_concept;

            float _alpha_name = Mathf.Lerp(_ui_name.color.a, 1, _ui_alpha_smooth * Time.deltaTime);
            Color cached_color_name = _ui_name.color;
            cached_color_name.a = _alpha_name;
            _ui_name.color = cached_color_name;
        }
        // This only ever sets _fade; nothing here turns it back off.
        if (_ui_concept_demo.color.a >= 0.9f)
        {
            _fade = true;
        }
        // Coroutines that pass this wait after _fade is set fade the texts out rather than in.
        yield return new WaitForSeconds(2);
        // снятие UI UI после небольшого времени
        if (_fade)
        {
            float _alpha = Mathf.Lerp(_ui_concept_demo.color.a, 0, _ui_alpha_smooth * Time.deltaTime);
            Color cached_color_concept = _ui_concept_demo.color;
            cached_color_concept.a = _alpha;
            _ui_concept_demo.color = cached_color_concept;

            float _alpha_name = Mathf.Lerp(_ui_name.color.a, 0, _ui_alpha_smooth * Time.deltaTime);
            Color cached_color_name = _ui_name.color;
            cached_color_name.a = _alpha_name;
            _ui_name.color = cached_color_name;
        }
        // Each coroutine that finds the text this faint starts its own _load_scene.
        if (_ui_concept_demo.color.a <= 0.1f)

        StartCoroutine(_load_scene());
    }

    public IEnumerator _load_scene()
    {
       
        
        yield return new WaitForSeconds(_scene_load_yield);
        SceneManager.LoadScene(0);

    }

    public virtual void Main()
    {
      
    }
}
