/*
 * Once JControlledCar.destdrop is set and JControlledCar.Pickup is inactive, walks a passenger
 * tagged character2 toward drop1 while animating it and the aj1 and aj2 objects. On arrival it
 * hides the passenger, clears destdrop, shows multitouch.controls and loads the levelcomplete
 * scene.
 */
using UnityEngine;
using System.Collections;

public class movetodrop : MonoBehaviour {
	
	public GameObject destinationD;
	public GameObject Bus;
	public GameObject Child1;
	public GameObject Child2;
	
	public static GameObject DropCharec;
	
    private int targetpoint;
    public float speed;
	public static bool descrowd;
	private float radius = 0.1f;
	// Use this for initialization
	void Start () {
		
		// These lookups run once, override any Inspector values, and find only active objects by
		// exact name. So drop1, aj1, aj2 and DropCharec must be active when this starts.
		destinationD = GameObject.Find("drop1");
		Child1 = GameObject.Find("aj1");
		Child2 = GameObject.Find("aj2");
		DropCharec=GameObject.Find("DropCharec");
	}
	
	// Update is called once per frame
	void Update () {
		
		// The drop walk begins only after the pickup marker has left the active hierarchy, even
		// when destdrop is already true.
		if (JControlledCar.destdrop==true && JControlledCar.Pickup.gameObject.activeInHierarchy==false)
		{
			if(gameObject.tag == "character2")
		{
			
			Debug.Log("Dest is moving");
			animation["Z_SUIT2"].speed=0.75f;
			gameObject.collider.enabled = false;
			gameObject.animation.Play();
			Child1.gameObject.animation.Play();
			Child2.gameObject.animation.Play();
			gameObject.animation.wrapMode = WrapMode.Loop;
			transform.position = Vector3.MoveTowards(transform.position, destinationD.transform.position, speed * Time.deltaTime);
			
			// MoveTowards lands exactly on the target, so this equality fires on the arrival frame
			// and the level ends then.
			if(transform.position == destinationD.transform.position)
			{
				if(gameObject.tag == "character2")
				{
					gameObject.SetActive(false);
					JControlledCar.destdrop = false;
					multitouch.controls.gameObject.SetActive(true);
					Debug.Log("Dest reached");
					Application.LoadLevel("levelcomplete");
				}
					JControlledCar.destmove = false;
					multitouch.controls.gameObject.SetActive(true);
						
			}
		}
		}
	}
	IEnumerator WaitforDrop()
	{
		
		Debug.Log ("Before Waiting 2 seconds");
		yield return new WaitForSeconds(50);
		Debug.Log ("After Waiting 2 Seconds");
	}
}
