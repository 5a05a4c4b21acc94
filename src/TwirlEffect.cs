/*
 * Camera effect that passes each rendered frame, with its angle, center and radius fields, to
 * ImageEffects.RenderDistortion using the base class material.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Twirl")]
public class TwirlEffect : ImageEffectBase
{
	public Vector2 radius = new Vector2(0.3F,0.3F);
	public float angle = 50.0F;
	public Vector2 center = new Vector2(0.5F,0.5F);

	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
