/*
 * Starts a 640x480 webcam feed, requested at 3 fps, and shows it through this renderer's
 * "__diffuse" texture.
 */
using UnityEngine;

[System.Serializable]
public class _webcam : MonoBehaviour
{

	public WebCamTexture webcamTexture;
	
	public Texture _tex;
	
	public virtual void Start() {
		
		webcamTexture = new WebCamTexture(640, 480);
		
		webcamTexture.requestedFPS = 3;
		
		// Renderer.material gives this renderer its own material copy, leaving other users of the
		// shared material unchanged.
		GetComponent<Renderer>().material.SetTexture("__diffuse", webcamTexture);
		
		_tex = webcamTexture;
		
		
		webcamTexture.Play();
		
		
	}
}
