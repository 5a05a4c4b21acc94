/*
 * Camera effect that hands each frame to ImageEffects.RenderDistortion like TwirlEffect, but its
 * default radius is 0.4 instead of 0.3.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Vortex")]
public class VortexEffect : ImageEffectBase
{
	public Vector2 radius = new Vector2(0.4F,0.4F);
	public float angle = 50.0F;
	public Vector2 center = new Vector2(0.5F,0.5F);

	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
