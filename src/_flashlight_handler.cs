/*
 * At start the spot light gets a random entry of _colors. The int Random.Range excludes its
 * maximum, so every index can be chosen.
 */
using UnityEngine;

[System.Serializable]
public class _flashlight_handler : MonoBehaviour 
{
	public Light _spot;
	public Color[] _colors;

	//	-------------------------------------------------------------------------------------------------- //

	void Start () 
	{
		_spot.color = _colors[Random.Range(0, _colors.Length)];
	}
	
	void FixedUpdate () 
	{
		
	}
}
