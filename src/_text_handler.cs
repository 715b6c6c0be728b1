using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[Serializable]
public class _text_handler : MonoBehaviour
{
	public Text _text;
	public float _live_time = 3;
	public bool _fade;
	public bool _unfade;
	public float _smooth = 0.5f;
	public bool _move;
	public bool _yield;
	public float _yield_timer = 1;
	public Color _col;
	public float _move_smooth = 0.2f;
	
	public virtual void Start()
	{
		_text = (Text)GetComponent(typeof(Text));
	}
	
	public virtual void Update()
	{
		_text.color = _col;
		// A new coroutine starts every frame, so from _live_time after the first frame onward
		// _fade is forced on each frame.
		StartCoroutine(_live());
		if (_yield) {
			StartCoroutine(_f_yield());
		}
		if (_unfade) {
			// Colour alpha runs 0 to 1, so alpha climbs until it passes 1 and is then held at 1.
			if (_text.color.a <= 1) {
				_col.a = _col.a + Time.deltaTime * _smooth;
			} else {
				_col.a = 1;
			}
		}
		if (_fade) {
			// Lerp toward zero only approaches it; alpha never reaches exactly 0.
			_col.a = Mathf.Lerp(_col.a, 0, Time.deltaTime * _smooth);
		}
		if (_move) {
			Vector3 pos = transform.localPosition;
			pos.z = transform.localPosition.z - Time.deltaTime * _move_smooth;
			transform.localPosition = pos;
		}
	}
	
	public virtual IEnumerator _live()
	{
		yield return new WaitForSeconds(_live_time);
		_fade = true;
		_unfade = false;
		_move = false;
	}
	
	public virtual IEnumerator _f_yield()
	{
		yield return new WaitForSeconds(_yield_timer);
		// Once the text fades, a late copy no longer brings it back.
		if (!_fade)
			_unfade = true;
	}
}
