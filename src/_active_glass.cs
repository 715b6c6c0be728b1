/*
 * An empty behaviour whose Start and Update hooks contain no statements.
 */
using UnityEngine;

[System.Serializable]
public class _active_glass : MonoBehaviour {
	
	public virtual void Start () {
		
		
		}
	
	public virtual void Update () {
		
		
		}
	
	}
