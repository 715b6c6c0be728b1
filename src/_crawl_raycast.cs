/*
 * Sets _bool to whether anything on _mask lies within _raycast_dist behind this object. The check
 * casts along the local back axis each physics step and draws the ray in red in the editor.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _crawl_raycast : MonoBehaviour {
    public bool _bool;
    public LayerMask _mask;

    public float _raycast_dist = 2;

    public virtual void FixedUpdate () {
        Vector3 _back = transform.TransformDirection(Vector3.back);
        Debug.DrawRay( this.transform.position, _back * _raycast_dist, Color.red);

        Ray _ray = new Ray( this.transform.position, _back );
        RaycastHit _hit;
        if ( Physics.Raycast( _ray, out _hit, _raycast_dist, _mask ) ) {
            _bool = true;
        }
        else {
            _bool = false;
        }
    }
    public virtual void Main() {}
}
