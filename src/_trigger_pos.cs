using UnityEngine;

[System.Serializable]
public class _trigger_pos : MonoBehaviour {
    public Transform _target;
	public void  FixedUpdate (){
        transform.position = _target.position;
    }
}
