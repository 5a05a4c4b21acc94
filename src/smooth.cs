/*
 * Moves a follow camera toward the player's position plus an offset in FixedUpdate, blending
 * position and look rotation a little each step. The camera can also snap to the driver pose that
 * JControlledCar exposes. A static timer, started by ResetTimer, is also drawn in OnGUI as minutes
 * and seconds at the top centre of the screen.
 */
using UnityEngine;
using System.Collections;

public class smooth : MonoBehaviour
{
	
	public Transform player;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	public float smooth1 = 6.0f;  // Higher = more responsive
	private Vector3 newPos;
	private int camviewvalue;
	private Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;

	public static float startTime;		// Time the timer was started
	public static float restSeconds;			// Seconds left
	public static int roundedRestSeconds;	//	Rounded Seconds left
	int displaySeconds;	//	Seconds to display.
	int displayMinutes;		//	Minutes to display.
	int countDownSeconds;

	string text;
	public Font myFont;
	
	public static bool isnotReset = true;

	void Start ()
	{
		camviewvalue = 1;
		StartCoroutine (
		waitMethod(5));
		ResetTimer ();
	}
	IEnumerator waitMethod(float sec)
	{
		// For the first five seconds the camera follows slowly with a factor of 1.2, then switches
		// to 6 for tighter tracking.
		smooth1 = 1.2f;
		yield return new WaitForSeconds (sec);
		smooth1 = 6f;
	}

	void FixedUpdate ()
	{
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		if (camviewvalue == 1) {
			camview1 = new Vector3 (5, 16, 45);
			relCameraPos = Vector3.Lerp (relCameraPos, camview1, 0.5f * Time.deltaTime);
			// Inside FixedUpdate, Time.deltaTime is the fixed step. With a 0.02 s step and smooth1
			// at 6, the camera covers 12% of the remaining gap each step.
			transform.position = Vector3.Lerp (transform.position, newPos, smooth1 * Time.deltaTime);
			SmoothLookAt ();
		} else if (camviewvalue == 2) {
			camview1 = new Vector3 (5, 32, 45);
			relCameraPos = Vector3.Lerp (relCameraPos, camview1, 0.5f * Time.deltaTime);
			transform.position = Vector3.Lerp (transform.position, newPos, smooth1 * Time.deltaTime);
			SmoothLookAt ();
		} else {

			camview1 = driverposition;
			transform.position = driverposition;
			transform.rotation = driverot;

		}
		// newPos is set here, after the position Lerp, so each step moves toward the target
		// computed on the step before. ViewingPosCheck always returns true, so the loop stops at
		// checkPoints[0] and newPos becomes standardPos.
		Vector3 standardPos = player.position + relCameraPos;
		Vector3 abovePos = player.position + Vector3.up * relCameraPosMag;
		
		Vector3[] checkPoints = new Vector3[5];
		
		checkPoints [0] = standardPos;
		checkPoints [1] = Vector3.Lerp (standardPos, abovePos, 0.25f);
		checkPoints [2] = Vector3.Lerp (standardPos, abovePos, 0.5f);
		checkPoints [3] = Vector3.Lerp (standardPos, abovePos, 0.75f);
		checkPoints [4] = abovePos;
		
		for (int i = 0; i < checkPoints.Length; i++) {
			if (ViewingPosCheck (checkPoints [i])) {
				break;
			}
		}
	}
		
	bool ViewingPosCheck (Vector3 checkPos)
	{
		
		newPos = checkPos;

		return true;
	}
	
	void SmoothLookAt ()
	{
		Vector3 relPlayerPosition = player.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation (relPlayerPosition, Vector3.up);
		transform.rotation = Quaternion.Lerp (transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
	}
	void OnGUI()
	{
		GUIStyle guistyle = new GUIStyle();
		guistyle.font = myFont;
		guistyle.normal.textColor = Color.white;
		guistyle.fontSize = 20;
		float t = Time.time - startTime;
		
		// startTime is static and shared, so any script calling ResetTimer restarts the elapsed
		// time t.
		restSeconds = countDownSeconds -t;
		
		if(restSeconds ==60)
		{
			print("One Minute Left");
		}
		
		if(restSeconds==0)
		{
			
		}
		
		
		
		// For example, restSeconds -75.3 rounds up to -75. Then -75 % 60 is -15 and the integer
		// division -75 / 60 is -1, so Abs turns them into a displayed 01:15. The division happens
		// on ints before CeilToInt.
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		displaySeconds = (roundedRestSeconds%60);
		
		displayMinutes =  Mathf.CeilToInt((roundedRestSeconds/60));
		
		
		displayMinutes = Mathf.Abs(displayMinutes);
		displaySeconds = Mathf.Abs(displaySeconds);
		text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds );
		
		GUI.Label(new Rect(((Screen.width/2)-100),((Screen.height/20)),100,50), text, guistyle);
		
		
	}

	public static void ResetTimer()
	{
		startTime = Time.time;
	}
}
