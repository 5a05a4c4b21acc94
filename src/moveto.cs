/*
 * While JControlledCar.destmove is true, walks a passenger tagged character1 toward the object
 * named dest1 and plays its own and its two children's animations. On arrival it hides the
 * passenger, clears destmove and shows multitouch.controls again.
 */
using UnityEngine;

public class moveto : MonoBehaviour {
	
	public GameObject destination;
	public GameObject Child1;
	public GameObject Child2;
    private int targetpoint;
    public float speed;
	public static bool descrowd;
	private float radius = 0.1f;
	// Use this for initialization
	void Start () {
	
		gameObject.collider.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (JControlledCar.destmove==true)
		{
			if(gameObject.tag == "character1")
		{
			destination = GameObject.Find("dest1");
			Debug.Log("Dest is moving");
			animation["Z_SUIT2"].speed=0.75f;
			gameObject.collider.enabled = false;
			gameObject.animation.Play();
			Child2.gameObject.animation.Play();
			Child1.gameObject.animation.Play();
			gameObject.animation.wrapMode = WrapMode.Loop;
			// MoveTowards moves at most speed × deltaTime per frame; for example, speed 2 at 60
			// fps is about 0.033 units. It returns the target exactly once within reach, which is
			// what lets the equality test below succeed.
			transform.position = Vector3.MoveTowards(transform.position, destination.transform.position, speed * Time.deltaTime);
			
			if(transform.position == destination.transform.position)
			{
				if(gameObject.tag == "character1")
				{
					gameObject.SetActive(false);
					JControlledCar.destmove = false;
					multitouch.controls.gameObject.SetActive(true);
					Debug.Log("Dest reached");
				}
					JControlledCar.destmove = false;
					multitouch.controls.gameObject.SetActive(true);
						
			}
		}
		}
	}
}
