/*
 * Stand-in for the standard image-effects helper ImageEffects.RenderDistortion, written from its
 * callers (TwirlEffect, VortexEffect): it hands angle, center and radius to the material and blits
 * through it.
 */
using UnityEngine;

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
		Graphics.Blit(source, destination, material);
	}
}
