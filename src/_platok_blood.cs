/*
 * Animates a blood material through two texture offsets. _val eases toward _alpha_b_aim and drives
 * the y offset of "__alpha_b". Once _val is at or below 0.2, _offset_cent eases toward 0.5 on
 * "__cent", and at 0.4 the particle object switches on.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _platok_blood : MonoBehaviour {
    public Material _mat;
    public Vector2 _offset;
    public float _offset_cent;
    public float _val;
    public float _smooth = 0.3f;
    public float _alpha_b_aim;
    public GameObject _particl_go;

    public virtual void FixedUpdate() {
        // E.g. _smooth 0.3 and a 0.02 s step close 0.6% of the gap per step.
        this._val = Mathf.Lerp( this._val, _alpha_b_aim, _smooth * Time.deltaTime );
        this._offset.y = _val;
        this._mat.SetTextureOffset( "__alpha_b", _offset );
        if (this._val <= 0.2f)
            this._offset_cent = Mathf.Lerp( this._offset_cent, 0.5f, _smooth * Time.deltaTime );
        if (this._offset_cent >= 0.4f)
            _particl_go.SetActive(true);
        this._mat.SetTextureOffset( "__cent", new Vector3(0, _offset_cent) );
    }
    public virtual void Main() {}
}
