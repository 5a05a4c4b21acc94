/*
 * Spins the object each frame by y and z degrees about those axes.
 */
using UnityEngine;

public class carRevolveAnim : MonoBehaviour {

	public float z;
	public float y;

	void Update () {
		transform.Rotate (new Vector3(0,y,z));

	}
}
