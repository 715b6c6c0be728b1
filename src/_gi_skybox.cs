/*
 * Eases a skybox renderer's colour, and the current circle's window spotlight, toward that
 * circle's target colour or toward black. Each frame it then writes the colour into the material
 * and into realtime global illumination.
 */
using System;
using UnityEngine;

[Serializable]
public class _gi_skybox : MonoBehaviour
{
	public Renderer _renderer;
	public Color _color;
	public Color[] _new_color;
	public float _color_smooth = 0.3f;
	public bool _fade;
	public Light[] _window_spotlight;
	public _light_move _script_window_light_move;
	public _hell_handler _script_hell_handler;
	public bool _darkness;
	public float _darkness_smooth = 1;
	public Color _color_black;
	public float _emission_pow;
	public float _mult = 1;
	
	public virtual void Update()
	{
		if (!_darkness) {
			if (_fade) {
				// t is _color_smooth times the frame time, e.g. 0.3 × 0.016 ≈ 0.005, so each frame
				// closes about half a percent of the gap.
				_window_spotlight[_script_hell_handler._circles].color = Color.Lerp(_window_spotlight[_script_hell_handler._circles].color, _new_color[_script_hell_handler._circles], _color_smooth * Time.deltaTime);
				_color = Color.Lerp(_color, _new_color[_script_hell_handler._circles], _color_smooth * Time.deltaTime);
				if (_color == _new_color[_script_hell_handler._circles]) {
					_fade = false;
				}
			}
		} else {
			// Darkness overrides the fade and has no stopping test, so it keeps easing toward
			// black while set.
			_window_spotlight[_script_hell_handler._circles].color = Color.Lerp(_window_spotlight[_script_hell_handler._circles].color, _color_black, _darkness_smooth * Time.deltaTime);
			_color = Color.Lerp(_color, _color_black, _darkness_smooth * Time.deltaTime);
		}
		_renderer.material.SetColor("_Color", _color);
		_renderer.material.SetColor("_EmissionColor", _color * _mult);
		DynamicGI.SetEmissive(_renderer, _color);
	}
}
