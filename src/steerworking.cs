using UnityEngine;

public class steerworking : MonoBehaviour
{
	//this is was build for horizontal driving
	public static float wheelAngle;		// Angle of wheel
	private bool wheelBeingHeld;		// Is wheel being held
	private Rect wheelPosition;			// Position of the wheel
	private Vector2 wheelCenter;		// The Center of Wheel
	private float wheelTempAngle;		// Temporary variable for angle
	private Vector2 touchPosition;		// Position of touch
	private float maximumAngle = 400.0f;		// Maximum angle of wheel
	private float wheelFreeSpeed = 220.0f;	// Rotatable value of wheel
	private int touchId = -1;			// id of the touch on wheel
	//Variables to ease access in editor, change these values in editor to suit your project
	public Texture2D wheelTexture;
	public float wheelSize = 128f;
	public Vector2 deltaPivot = Vector2.zero;
	// Use this for initialization
	void Start ()
	{
		wheelBeingHeld = false;	//no one has it...yet
		wheelPosition = new Rect (Screen.width / 19, Screen.height/1.7f, Screen.width / 4.5f, Screen.width / 4.5f);//image set with in the screen specified frame
		wheelCenter = new Vector2 (wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);//center of wheel
		wheelAngle = 0;	//reset the wheel
	}

	public float GetAngle ()
	{
		return wheelAngle;	//simple function to get the wheelangle
	}

	void Update ()
	{
		Input.multiTouchEnabled = true;
		//If the user is holding the wheel
		if (wheelBeingHeld == true) {
			foreach (Touch touch in Input.touches) {
				if (touch.fingerId == touchId) {			//if this is the touch holding the steering wheel
					touchPosition = touch.position;				//set finger position
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {	//the phase is ended, so the user let go
						wheelBeingHeld = false;	
					}
				}
			}
		
			//Getting user input
			float wheelTouchAngle = Vector2.Angle (Vector2.up, touchPosition - wheelCenter);	//finger position to the imaginary line UP
			//This will stop wheel spinning if the player is touching the centre of the screen
			if (Vector2.Distance (touchPosition, wheelCenter) > 20f)			//if the finger is atleast on 20.. i donno kind of a magic constant, has to be changed according to the scene you needed
			{
				if (touchPosition.x > wheelCenter.x) {		//move the angle change acccordingly
					wheelAngle -= wheelTouchAngle - wheelTempAngle;
				} else {
					wheelAngle += wheelTouchAngle - wheelTempAngle;
				}
			}		
			//Limiting player to only move his steering wheel within his limits. Change the maximumAngle variable to increase/decrease wheel spin. 
			if (wheelAngle > maximumAngle) {
				wheelAngle = maximumAngle;
			} else if (wheelAngle < -maximumAngle) {
				wheelAngle = -maximumAngle;
			}		
			wheelTempAngle = wheelTouchAngle;	//now you got to set the temp angle with the finger new position or it will be just a lotto
		} else {			//the phase was cancelled or ended lost connection whatever
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {			//until the user really does toush...
					if (wheelPosition.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y))) {	//and in the frame
						wheelBeingHeld = true;	//we are now going to have this!
						wheelTempAngle = Vector2.Angle (Vector2.up, touch.position - wheelCenter);	//and the temp place where this finger was, so we if we move it, we can take the differnece
						touchId = touch.fingerId;		//id..fingerid..to be use to track the touch	
					}
				}
			}
		
			//Moving back the wheel if no one touches the wheel :)
			if (Mathf.Approximately (0, wheelAngle) == false) {		//means if it isnt moving already
				float changeWheelAngle = wheelFreeSpeed * Time.deltaTime;			//move back the wheel with this angle, basically the moveback rotation speed of the wheel..u can variable it :)
				if (Mathf.Abs (changeWheelAngle) > Mathf.Abs (wheelAngle)) {	//reset all if out of boundary
					wheelAngle = 0;
				} else {					//no chancce we just move it back dude!
					if (wheelAngle > 0) {	//but which way?
						wheelAngle -= changeWheelAngle;	//left
					} else {
						wheelAngle += changeWheelAngle;	//right
					}
				}
			}
		}
	}

	void OnGUI ()
	{
		if (multitouch.controls.activeInHierarchy) {
			Matrix4x4 backupMatrix = GUI.matrix;
			GUIUtility.RotateAroundPivot (-wheelAngle, wheelPosition.center + deltaPivot); 
														//keeps the center a bit to right and bottom, cuz image is for right person and the image also is the ring in the middle of wheel
														//but since we are rotation only the ring...we gotta move it a bit to right and bottom
														//and another reason for keeping use the wheelAngle as MINUS for left & right :)
														//coz i set it in that way
			GUI.DrawTexture (wheelPosition, wheelTexture);
			GUI.matrix = backupMatrix;		//reset the wheel which it isnt effect the whole map :)
		}
	}
}
