/*
 * Holds six integer quality levels and keeps its object across scene loads. On the first physics
 * step where _script_instance_holder is null, it destroys its own object, guarded by _check so
 * this happens only once.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _settings_cache : MonoBehaviour {
    public int _ssao;
    public int _ssr;
    public int _dof;
    public int _motion;
    public int _ssaa;
    public int _vsync;
    public _menu_handler _script_instance_holder;
    public bool _check;

    public virtual void Start() {
        DontDestroyOnLoad( this );
    }
    public virtual void FixedUpdate() {
        if (!_check && _script_instance_holder == null) {
            _check = true;
            Destroy( gameObject );
        }
    }
    public virtual void Main() {}
}
