/*
 * Acts as a full-screen effect: each rendered image is drawn through _mat. The material's
 * "_node_8266" texture offset y follows _level each physics step.
 */
using UnityEngine;

[System.Serializable]
public class _underwater_post : MonoBehaviour {
	
	public Material _mat;
	
	public float _level;
	
	public Transform _water_level_pivot;
	
	public float _distance;
	
	public float _val;
	
	public virtual void FixedUpdate () {
		
		_mat.SetTextureOffset("_node_8266", new Vector2(0, _level));
		
		}
	
	/// <summary>
	/// Unity calls this only on a camera's object, after that camera renders.
	/// </summary>
	public virtual void OnRenderImage (RenderTexture src, RenderTexture dest) {
		
		Graphics.Blit(src, dest, _mat);
	
		}
	
	}
