/*
 * When the player enters this trigger while _cam_facing is set, spawns _sfx_prefab at _pivot and,
 * if _script_trigger is set, adds one to the hell handler's _in_circle count.
 */
using UnityEngine;

[System.Serializable]
public class _locked_door_handler : MonoBehaviour
{
	// ----------------------------------------------- // 

	public _hell_handler _script_hell_handler;

	public bool
	_script_trigger,
	_add,
	_in_circle_can_add;

	public GameObject _sfx_prefab; 
	public bool _cam_facing;
	public GameObject _pivot;

	// ----------------------------------------------- // 

	public virtual void OnTriggerEnter( Collider _other ) {
		if( _other.tag == "_player" && _cam_facing == true) {
			
			Object.Instantiate( _sfx_prefab , _pivot.transform.position , Quaternion.identity );

			// _add latches after the first count, so re-entering replays the effect but never
			// counts again.
			if( _script_trigger == true && _add == false ) {
					_script_hell_handler._in_circle ++;
					_add = true;
			}
		}
	}

	// ----------------------------------------------- // 

}
