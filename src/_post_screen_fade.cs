/*
 * Post-processing pass that copies each rendered frame through _material, passing _intensity to
 * the shader as _fade.
 */
using UnityEngine;

[System.Serializable]
public class _post_screen_fade : MonoBehaviour
{
	public float _intensity;
	public Material _material;

	public virtual void Awake() {
	}

	public virtual void OnRenderImage( RenderTexture _source , RenderTexture _destination ) {
		_material.SetFloat( "_fade" , _intensity );

		Graphics.Blit( _source , _destination , _material );
	}
}
