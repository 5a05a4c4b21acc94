/*
 * Turns off this object's collider as soon as the scene starts.
 */
using UnityEngine;

public class charcol : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.collider.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
