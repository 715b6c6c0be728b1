/*
 * An empty behaviour whose Start and Update hooks contain no statements.
 */
using UnityEngine;

[System.Serializable]
public class _ball_physics_test : MonoBehaviour {
	
	public virtual void Start () {
		
		}
	
	public virtual void Update () {
		
		}
		
	}
