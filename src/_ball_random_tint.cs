/*
 * At start, gives the ball a random tint, stops all its motion and places it at the pivot.
 */
using UnityEngine;

[System.Serializable]
public class _ball_random_tint : MonoBehaviour {
	
	public Color[] _tints;
	
	public int _color_tint;
	
	public Material _material;
	
	public Transform _ball_pivot;
	
	public Rigidbody _rb_ball; 
	
	public virtual void Start () {
		
		_color_change();
		
		}
	
	public virtual void _color_change () {
		
		
		// The integer Range excludes its max and returns 0 to 4, so _tints needs at least five
		// entries.
		_color_tint = Random.Range(0, 5);
		
		_material.color = _tints[_color_tint];
		
		_rb_ball.velocity = Vector3.zero;
		
		_rb_ball.angularVelocity = Vector3.zero;
		
		transform.position = _ball_pivot.transform.position;
		
		
		}
	
	}
