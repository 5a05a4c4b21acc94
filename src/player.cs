/*
 * Drives a four-wheel car from flags published by multitouch and steerworking, and handles level
 * outcome, pausing and camera-view choice. FixedUpdate copies the inputs, derives engine rpm from
 * the front wheels and the current gear ratio, and lets shiftgears choose the gear. It then sets
 * motor torque: forward or reverse while accelerating, decaying while braking, and zero velocity
 * when neither is held. It also publishes the driver pose and level number through statics and
 * loads the completion scene once a Destination collision is recorded.
 */
using UnityEngine;
using System.Collections;

public class player : MonoBehaviour {
	public WheelCollider frontleft, frontright, rearleft, rearright;
	public float speed;
	public float[] gearratio;
	public int currentgear;
	float engrpm;
	public float steerstrength = 30.0f;
	float engtorque = 250.0f;
	public Transform com;
	public float maxengrpm = 3000.0f;
	public float minengrpm = 1000.0f;
	float mass = 1000.0f;
	bool isaccelarate;
	bool isbrake;
	float steeringangle;
	bool isreverse;
	bool levelfail;
	bool levelcomplete;
	string Gearvalue;
	GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static float timeseconds;
	public static int currentlevel;
	string levelname;
	
	GUITexture pausebg;
	public static bool gamepause;
	public GUIStyle pauseStyle;
	GUITexture pausesymbol;
	
	public static int camview = 1;
	public Texture2D camsymbol;
	
	Vector3 pausePos = new Vector3(0.21f, 0.3f, 1.0f);

	void Awake()
	{
		// Uses the objects named pause and pausescreen. The icon is a square one twelfth of the
		// screen width; the background stays hidden until pause is pressed.
		pausesymbol = GameObject.Find("pause").transform.GetComponent<GUITexture>();
		pausesymbol.pixelInset = new Rect(0,0,Screen.width/12,Screen.width/12);
	
	pausebg = GameObject.Find("pausescreen").transform.GetComponent<GUITexture>();
		pausebg.pixelInset = new Rect(0,0,Screen.width/1.9f,Screen.height/2f);
		pausebg.gameObject.SetActive(false);
	}
	
	float currentspeed;
	float slipForwardFriction;
	float slipSidewayFriction;
	float myForwardFriction;
	float mySidewayFriction;
	
	float accel;
	int appropriategear;
	
		

	void Start()
	{
		GetComponent<Rigidbody>().centerOfMass += new Vector3 (0, -1.5f, 0);
		// Saves the original grip so that ReverseSlip can restore it after the low slip values
		// have been applied.
		myForwardFriction = frontleft.forwardFriction.stiffness;
		mySidewayFriction = frontleft.sidewaysFriction.stiffness;
	}
	void FixedUpdate() 
	{		
	slipForwardFriction = 0.05f;
	slipSidewayFriction = 0.022f;

		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steerworking.wheelAngle;
		isreverse=multitouch.gearG;
		
		print("isaccc"+isaccelarate);
		print("isbrake"+isbrake);

		// Pushes the car down with ten times the gravity vector as a force on every physics step.
		rigidbody.AddForce (Physics.gravity * 10);
		// Averages the front wheel rpm and scales it by the ratio; wheels at 200 and 300 rpm with
		// ratio 4 give 1000.
		engrpm = (frontleft.rpm + frontright.rpm) / 2 * gearratio [currentgear];
		
		// Must run after engrpm is set, because the torque below uses the gear that it chooses.
		shiftgears ();

		if (isaccelarate) 
		{
		
				if(isreverse)
				{
					accel = -0.2f;
					// Torque is engtorque divided by the ratio, times accel, and the rear wheels
					// get half. With ratio 2.5 this gives -20 at the front and -10 at the rear.
					frontleft.motorTorque = engtorque / gearratio [currentgear] * accel;
					frontright.motorTorque = engtorque / gearratio [currentgear] * accel;
					rearleft.motorTorque = engtorque / gearratio [currentgear] * accel/2;
					rearright.motorTorque = engtorque / gearratio [currentgear] * accel/2;
				}
				else
				{
					// With ratio 2.5, 250/2.5*0.9 gives 90 on each front wheel and 45 on each rear
					// wheel.
					accel = 0.9f;
					frontleft.motorTorque = engtorque / gearratio [currentgear] * accel;
					frontright.motorTorque = engtorque / gearratio [currentgear] * accel;
					rearleft.motorTorque = engtorque / gearratio [currentgear] * accel/2;
					rearright.motorTorque = engtorque / gearratio [currentgear] * accel/2;
				}
	}
			else if (isbrake && accel >= 0) {
			
				 accel -= accel/10 ;
				frontleft.motorTorque = engtorque / gearratio [currentgear] * accel;
				frontright.motorTorque = engtorque / gearratio [currentgear] * accel;
				rearleft.motorTorque = engtorque / gearratio [currentgear] * accel/2;
				rearright.motorTorque = engtorque / gearratio [currentgear] * accel/2;
			
			} 
			
			else if(!isbrake && !isaccelarate)
			{
				// With neither input held, the car stops at once instead of coasting.
				rigidbody.velocity = Vector3.zero ;
				}
				
		
			
		frontleft.steerAngle = steerstrength * Input.GetAxis("Horizontal");
		frontright.steerAngle = steerstrength * Input.GetAxis("Horizontal");
		
		driver = GameObject.Find("Driverpositionnew");
		drivepos = driver.transform.position;
		driverrotation = transform.rotation;

		levelname = Application.loadedLevelName;

		print("levelname" + levelname);
		// Takes the scene name after its first five characters, so LEVEL12 gives 12. int.Parse
		// throws if the rest is not a whole number.
		string levelsubstring =  levelname.Substring(5);

		currentlevel = int.Parse(levelsubstring);
		print("level :: " + currentlevel );

		if(!levelfail && levelcomplete == true)
		{
			Application.LoadLevel("levelcomplete");
		}

	
		if(Input.GetMouseButton(0))
		MovementControl(Input.mousePosition);
	}	
		void OnCollisionEnter(Collision col)
	{
		
		if(col.gameObject.name == "obstacle")
		{	 
		print("Level fail");
		levelfail = true;
		Application.LoadLevel("levelfail");
		print("collie" + col.gameObject);

		}
		
		if(col.gameObject.name == "Destination")
		{
			levelcomplete = true;
			print("Level clear");
		}
	}
	
	void MovementControl(Vector2 position)
	{
		if(pausesymbol.GetScreenRect().Contains(position))
		{
			pausebg.gameObject.SetActive(true);
			Time.timeScale = 0.0f;
		}
		// The sign follows the rpm, so it is negative when the wheel turns backward. For example,
		// radius 0.5 at 100 rpm gives 2*(2*3*0.5*100*60/1000) = 36.
		currentspeed = 2 * ((2 * 3 * frontleft.radius * frontleft.rpm * 60) / 1000);
		ReverseSlip();
	}
				
	void OnGUI()
	{
		
		GUIStyle g=new GUIStyle();
		g.padding=new RectOffset(0, 0, 0, 0);
		
		if (GUI.Button(new Rect(Screen.width/16,Screen.height/16,Screen.width/8,
							Screen.height/8),camsymbol,g))
		{
			// Cycles camview through 1, 2, 3 and back to 1.
			if(camview < 3)
			 {
				camview = camview + 1;
			}
			else
			{
				camview = 1;
			}
			
		}

		GUI.Label(new Rect(Screen.width/3,Screen.height/32,Screen.width/4,Screen.height/4), string.Empty+camview);
	}
	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
	}
	void shiftgears() {

			// Scans from index 0 for the first ratio that keeps rpm under the maximum; if none
			// does, the gear is unchanged. With ratios {4,2,1}, max 3000 and a wheel at 1000 rpm,
			// 4000 fails and 2000 passes, giving gear 1.
			if(engrpm >= maxengrpm) {
	
				int gearnum = currentgear;
				for (int i=0; i<gearratio.Length; i++) {
					if(frontleft.rpm * gearratio[i] < maxengrpm) {
						gearnum = i;
						break;
					}
				}
				currentgear = gearnum;
			}
	
			// Scans from the last index down for the first ratio that keeps rpm above the minimum.
			// With ratios {4,2,1}, min 1000 and 300 rpm, the results 300 and 600 fail and 1200
			// passes, giving gear 0.
			if(engrpm <= minengrpm) { 

				appropriategear = currentgear;
				for (int j=gearratio.Length-1; j>=0; j--) {
					if(frontleft.rpm * gearratio[j] > minengrpm) {
						appropriategear = j;
						break;
					}
				}
					
				currentgear = appropriategear;
			}
			}
	
	void ReverseSlip()
	{
		// When the front-left wheel rolls backward, the front wheels get the slip stiffness;
		// otherwise the saved grip comes back.
		if (currentspeed < 0)
			{
				SetFrontSlip(slipForwardFriction, slipSidewayFriction);
			}
			else
			{
				SetFrontSlip(myForwardFriction, mySidewayFriction);
			}
	}

	void SetRearSlip(float currentForwardFriction, float currentSidewayFriction)
	{
		float rearleftForwardFriction, rearrightForwardFriction, rearleftSidewayFriction, rearrightSidewayFriction;
	
		rearleftForwardFriction = rearleft.forwardFriction.stiffness;
		rearrightForwardFriction = rearright.forwardFriction.stiffness;
		rearleftSidewayFriction = rearleft.sidewaysFriction.stiffness;
		rearrightSidewayFriction = rearright.sidewaysFriction.stiffness;
	
		rearleftForwardFriction = currentForwardFriction;
		rearrightForwardFriction = currentForwardFriction;
		
		rearleftSidewayFriction = currentSidewayFriction;
		rearrightSidewayFriction = currentSidewayFriction;
		
	}

	void SetFrontSlip(float currentForwardFriction, float currentSidewayFriction)
	{
		float frontleftForwardFriction, frontrightForwardFriction, frontleftSidewayFriction, frontrightSidewayFriction;
	
		frontleftForwardFriction = frontleft.forwardFriction.stiffness;
		frontrightForwardFriction = frontright.forwardFriction.stiffness;
		frontleftSidewayFriction = frontleft.sidewaysFriction.stiffness;
		frontrightSidewayFriction = frontright.sidewaysFriction.stiffness;
	
		frontleftForwardFriction = currentForwardFriction;
		frontrightForwardFriction = currentForwardFriction;
		
		frontrightSidewayFriction = currentSidewayFriction;
		frontleftSidewayFriction = currentSidewayFriction;
		
		// WheelFrictionCurve is a struct, so each curve is copied, changed and assigned back;
		// editing the property's stiffness in place would not reach the collider.
		WheelFrictionCurve curve = frontleft.forwardFriction;
		curve.stiffness = frontleftForwardFriction;
		frontleft.forwardFriction = curve;
		curve = frontright.forwardFriction;
		curve.stiffness = frontrightForwardFriction;
		frontright.forwardFriction = curve;
		curve = frontleft.sidewaysFriction;
		curve.stiffness = frontleftSidewayFriction;
		frontleft.sidewaysFriction = curve;
		curve = frontright.sidewaysFriction;
		curve.stiffness = frontrightSidewayFriction;
		frontright.sidewaysFriction = curve;
	}

}
