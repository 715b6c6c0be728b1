/*
 * Holds a single _input_circle value, and its Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class _developer : MonoBehaviour 
{

	public int _input_circle;

	void Update () 
	{
		
	}
}
