using UnityEngine;

[System.Serializable]
public class _flashlight_pos : MonoBehaviour 
{
	public Vector3 _rot;
	public float _smooth = 0.5f;
	public GameObject _sfx_click;
	public Transform _sfx_pivot;
	public bool _sfx_check;

	//	-------------------------------------------------------------------------------------------------- //

	public virtual void Start () 
	{
		// The click sound is spawned once in Start, as a child of this object.
		if (_sfx_check == false) 
		{
			GameObject _sfx_tr = Instantiate(_sfx_click, _sfx_pivot.transform.position, Quaternion.identity);
			_sfx_tr.transform.parent = this.transform;
			_sfx_check = true;
		}
	}

	//	-------------------------------------------------------------------------------------------------- //

	public virtual void FixedUpdate () 
	{
		// The rotation eases toward the Euler angles _rot the short way round, so a target of -10
		// is the same as 350.
		transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(_rot), _smooth*Time.deltaTime);
	}
}
