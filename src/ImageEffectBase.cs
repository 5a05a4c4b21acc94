/*
 * Base class for camera post-effects. Start switches the component off when the device lacks
 * image-effect support or the shader is missing or unsupported. Subclasses read the material
 * property while rendering.
 */
using UnityEngine;
[RequireComponent (typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour {
	public Shader shader;
	private Material m_Material;
	
	protected virtual void Start () {
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}

		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!shader || !shader.isSupported)
			enabled = false;
	}
	
	protected Material material {
		get {
			// The material is built on first read from the assigned shader. After OnDisable
			// destroys it, Unity's null check sees it as missing, so the next read builds a fresh
			// one.
			if (m_Material == null) {
				m_Material = new Material(shader);
				// HideAndDontSave keeps the material out of the scene and out of saves, so
				// OnDisable is the only place it is freed.
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	
	protected virtual void OnDisable() {
		if(m_Material) {
			DestroyImmediate(m_Material);
		}
	}
}
