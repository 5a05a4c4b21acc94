/*
 * Turns the camera image grey through the base class's material, setting the ramp texture and
 * offset before each blit.
 */
using UnityEngine;

[ExecuteInEditMode()]
[AddComponentMenu("Image Effects/Grayscale")]
public class GrayscaleEffect: ImageEffectBase 
{
	public Texture textureRamp;
	public float rampOffset;
	
    // Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture("_RampTex", textureRamp);
		material.SetFloat("_RampOffset", rampOffset);
		Graphics.Blit (source, destination, material);
	}
}
