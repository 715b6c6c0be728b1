using UnityEngine;

[System.Serializable]
public class _stare_reciver : MonoBehaviour {
	
	public bool _enabled;
	
	public bool _cam_zoomed;
	
	public bool _raycast;
	
	}
