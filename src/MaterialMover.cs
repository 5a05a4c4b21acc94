/*
 * Scrolls one material's texture by adding uvAnimationRate times elapsed time to its offset every
 * frame.
 */
using UnityEngine;

public class MaterialMover : MonoBehaviour {
	
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1f, 0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		// The offset keeps growing while the renderer is hidden.
		if( renderer.enabled )
		{
			renderer.materials[materialIndex].SetTextureOffset( textureName, uvOffset );
		}
	}
}
