/*
 * Lets the player drag this object with the pointer at a fixed camera depth. The static ishit flag
 * records whether it last collided with truck or base (true) or with platform (false).
 */
using UnityEngine;

public class Drag : MonoBehaviour {

	private Vector3 point;
	private Vector3 offsetval;
	private GameObject obj;
	// Use this for initialization
    public static bool ishit=true;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		
		// Stores the object's screen position; its z is the depth OnMouseDrag reuses.
		point = Camera.main.WorldToScreenPoint(gameObject.transform.position);
         offsetval = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, point.z));
	}
		
	
	void OnMouseDrag(){
		// Reusing the press-time z keeps the object at the same camera distance, so
		// ScreenToWorldPoint maps the pointer onto that plane.
		Vector3 cur = new Vector3(Input.mousePosition.x,Input.mousePosition.y,point.z );
	       Vector3 worldPos=Camera.main.ScreenToWorldPoint(cur);
	       gameObject.transform.position = worldPos + offsetval;
	
		
		
	}

	
	void OnCollisionEnter(Collision col1)
	{
		if(col1.gameObject.name=="truck" || col1.gameObject.name=="base" )
		{	
			ishit = true;	
		}
		
		
	if(col1.gameObject.name=="platform" )
		{	
		
			ishit = false;	
		}
	}
	
}
