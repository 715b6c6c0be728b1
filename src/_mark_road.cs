/*
 * Each physics step, slides the material's "__offset" texture offset in x from -0.2 toward
 * _tile_aim. It also tells the sfx manager whether this scroll is still flagged active.
 */
using UnityEngine;

[System.Serializable]
public class _mark_road : MonoBehaviour {

	public Material _mat;

	public Vector2 _tile;
	
	public float _val;
	
	public float _smooth;
	
	public float _tile_aim;
	
	public bool _enabled;
	
	//SFX
	public _sfx_manager _script_sfx_manager;
	
	public _mark_road(){
		
		_smooth = 0.3f;
		_tile_aim = 0.2f;
		
		}
	
	
	public virtual void Start () {
		
		_val = -0.2f;
		_enabled = true;
		
		}
	
	public virtual void FixedUpdate () {
		
		
		//SFXMANAGER
		_script_sfx_manager._door_underwater = _enabled;
		
		
		// _val eases toward _tile_aim and never passes it, so with the default 0.2 this stays
		// false; _enabled clears only if _tile_aim is above 0.29.
		if(_val>=0.29f){
		
		_enabled = false;
		
		}
		
		
		_val = Mathf.Lerp(_val, _tile_aim, _smooth * Time.deltaTime);
		
		_tile.x = _val;
		
		_mat.SetTextureOffset("__offset", _tile);
	
		}
	
}
