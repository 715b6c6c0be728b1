/*
 * While _enabled is set, shows subtitle lines in a UI text one by one as _timing passes the
 * thresholds in _timings. Both arrays are read with the same index.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class _subtitles_logic : MonoBehaviour {
    public bool _enabled;
    public float _timing;
    public float[] _timings;
    public string[] _subtitle_script;
    public int _count;
    public Text _ui_text;
    public string _to_send;
    public float _count_cache;
    public GameObject _active_subt;

    public virtual void FixedUpdate() {
        // Losing _active_subt resets progress to the first line.
        if (_active_subt == null) {
            _count = 0;
            _count_cache = 0;
        }
        if (_enabled == true) {
            // Advances at most one line per physics step, and stops at the last line. _timing is
            // never changed here.
            if (_count < _timings.Length - 1 && _timing >= _timings[ _count ])
                _count += 1;
            if (_count_cache != _count) {
                _to_send = _subtitle_script[ _count ];
                _ui_text.text = _to_send;
                _count_cache = _count;
            }
        }
    }
    public virtual void Main() {}
}
