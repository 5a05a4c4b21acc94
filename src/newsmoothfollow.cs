/*
 * Runs the in-level camera and countdown. Start sets the time limit from the scene name, spawns
 * the selected truck prefab at the Playerpos marker and hides the driver overlay. Each physics
 * step reads the static camera mode and the driver's position and rotation from JControlledCar and
 * places the camera to match. Once JControlledCar.started is true, OnGUI draws the remaining time
 * and calls LevelFail when it reaches zero. The countdown is measured from the static startTime,
 * which ResetTimer sets.
 */
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour
{
	     
		public static int totalLoadCount;
    	 public Transform Player1;
    
    	 public Vector3 relCameraPos;
		 
		 float relCameraPosMag;
		 
		 private Vector3 newPos;
		 
    	 private float distance = 25.0f;
		 private float height = 20.0f;
		 public float heightDamping = 2.0f;
		 public float rotationDamping = 3.0f;
		 public float smooth1 = 6.0f;
		  int camviewvalue;
		 public Vector3 camview1;
		Vector3 driverposition;
		Quaternion driverot;
		GUITexture drivertex;
		 GameObject truck;
		public static string selectedtruck;
		
		GameObject playerpos;
		public string[] loads;
		
	//for Resolution normalizing	
		float xval,xdashval,ydashval,zval;

	//for timing
		public static float startTime;
		public static float restSeconds;
		public static int roundedRestSeconds;
		 int displaySeconds;
		 int displayMinutes;
		 int countDownSeconds;
		string  text;
		
	GameObject camview1obj ;

	public static bool isnotReset=true;

	//for font	
		
		public Font myGameFont;
		public GUIStyle myGUIStyle;
		Font myFont;
		
		GUIStyle myStyle = new GUIStyle();
		
	void Awake()
	{
		print("asdflkajsf;kla"+JControlledCar.currentlevel);
		
	}
	
	
	void Start () 
	{

		TimeForLevels();
		print("displyMinute"+displayMinutes);	 
		
		camview1obj=GameObject.Find("camview1");
		  
		
		// For the first 2 s smooth1 is lowered to 2 so look-at turns are slower, then the help
		// popup fades in if JControlledCar.HelpPop is set.
		StartCoroutine(wait(2)); 
		ResetTimer();
		
		drivertex = GameObject.Find("driver").guiTexture;
		drivertex.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		drivertex.gameObject.SetActive(false);
		
		playerpos=GameObject.Find("Playerpos");
        selectedtruck = selectedBikeData.selectedbike;
		// A scene entered without a selection falls back to the truck1 prefab.
		if(selectedtruck == null)
		{
			selectedtruck= "truck1";
		} 
		truck = Instantiate(Resources.Load(selectedtruck)) as GameObject;
		truck.transform.position=playerpos.transform.position;
		truck.transform.rotation=playerpos.transform.rotation;
		// The follow target is looked up by the name truck, not taken from the spawned instance.
		Player1 = GameObject.Find("truck").transform;
		
		
		
		myFont = Resources.Load("ALLSTAR4_2") as Font;
		
	}
	
	IEnumerator wait(float sec)
	{
		smooth1=2.0f;
		yield return new WaitForSeconds(sec);
		smooth1=6.0f;
		if(JControlledCar.HelpPop!=null)
		{
			iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));
			StartCoroutine(waitToRemoveHelp());
		}

	}
	IEnumerator waitToRemoveHelp()
	{
		// The popup fades out 5 s after the fade-in was requested, each fade starting 0.2 s late
		// and taking 1 s.
		yield return new WaitForSeconds(5);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeincubic"));
	}
	void FixedUpdate () 
	{
		camviewvalue=JControlledCar.camview;
		driverposition=JControlledCar.drivepos;
		driverot=JControlledCar.driverrotation;
		
		if(camviewvalue == 1)
		{
			// Time.deltaTime in FixedUpdate is the fixed step, so at the default 0.02 s the camera
			// covers 4 percent of the remaining gap to camview1 per step.
			transform.position=Vector3.Lerp(transform.position,camview1obj.transform.position, 2*Time.deltaTime);
			drivertex.gameObject.SetActive(false);
 
		}
		else if(camviewvalue == 2)
		{
			// Cam sets the rotation by looking at the truck, then the position is replaced by the
			// driver's seat position, giving a cockpit view under the full-screen driver overlay.
			Cam();		
			
			drivertex.gameObject.SetActive(true);
			camview1=driverposition;
			transform.position=driverposition;
			
			 camera.fieldOfView=60;
			
		}
		else if(camviewvalue == 3)		//upclose
		{
			Cam();
			// Height and distance are assigned after Cam has read them, so a switch between views
			// 3 and 4 uses the previous values for one step.
			height=23;
			distance=30;
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			
		}
		else if(camviewvalue == 4)		//normal
		{
			Cam();
			height = 20.0f;
			distance = 25.0f;
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			
		}
		

		Vector3 desCamPos = Player1.position + relCameraPos;
		Vector3 upGoal = Player1.position+Vector3.up*relCameraPosMag;
		

		
		Vector3[] checkFrom = new Vector3[]{
			desCamPos,
			Vector3.Lerp(desCamPos,upGoal,0.25f),
			Vector3.Lerp(desCamPos,upGoal,0.5f),
			Vector3.Lerp(desCamPos,upGoal,0.75f),
			upGoal,
		};
		
		// ViewingPosCheck stores the candidate in newPos and returns true, so the loop always ends
		// on the first candidate, desCamPos.
		for(int i = 0 ; i < checkFrom.Length;  i++)
		{
			if(ViewingPosCheck(checkFrom[i]))
				break;
		}
		
	}
	
	bool ViewingPosCheck(Vector3 checkPos)
	{
		
		newPos = checkPos;
		
		return true;
	}
	
	
	
	//Resolution normalizing Code start here
	
		void xfun(float buttonwidth, float buttonheight)
		{
			xval = buttonwidth/buttonheight;
		}
		//offsetting the width of the screeen
		void xdashfun(float buttonwidth,float pageres, float minscreen)
		{
			xdashval =   buttonwidth * minscreen/pageres;
		}
		// offsetting ther height of the screen
		void ydashfun(float minscreen,float xdashval)
		{
			ydashval = minscreen/xdashval;
		}
		
		void zfun()
		{
			zval = xval* ydashval;
		}
		void buttoncalculations(float buttonwidth,float buttonheight,float pageres , float minscreen)
		{
			xfun(buttonwidth,buttonheight);
			xdashfun(buttonwidth, pageres, minscreen);
			ydashfun(minscreen,xdashval);
			zfun();
		}
	
	
	/// <summary>
	/// Aims at a point 10 units along world z from the truck and turns toward it by smooth1 *
	/// deltaTime per step, replacing the LookAt rotation done by Cam.
	/// </summary>
	void SmoothLookAt()
	{
		Vector3 relativepos=new Vector3(Player1.position.x,Player1.position.y,Player1.position.z+10);

    	Vector3 relativeDir = relativepos - transform.position;

    	Quaternion rot = Quaternion.LookRotation(relativeDir, Vector3.up);

    	transform.rotation = Quaternion.Lerp(transform.rotation, rot, smooth1 * Time.deltaTime);
		}
	
	void OnGUI()
	{

		myGUIStyle.font = myGameFont;
		myGUIStyle.normal.textColor=Color.white;
		
		myStyle.font = myFont;
		myStyle.normal.textColor=Color.white;
		myStyle.fontSize = Screen.width/40;
		
		
		if (JControlledCar.started==true) 
    	{
        	float t = Time.time - startTime;

       		// With LEVEL1's 55 s and 54.3 s elapsed, restSeconds is 0.7, rounds up to 1 and shows
       		// 00:01; 125.4 s left shows 02:06.
       		restSeconds = countDownSeconds-t;
			if(restSeconds==60)
			{
				print ("One Minute Left");
			}
			// Once time runs out, the timer restarts from now before the level is failed.
			if(restSeconds<=0)
			{
				print ("Time is Over");
				ResetTimer();
				JControlledCar.LevelFail();
			}

			
	        roundedRestSeconds = Mathf.CeilToInt(restSeconds);

	        displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
	        displayMinutes = Mathf.Abs(roundedRestSeconds / 60);
	        text = string.Format("{0:00}:{1:00}",displayMinutes, displaySeconds);

        // Drawn at five sixths of the screen width with a font size of Screen.width / 40, about x
        // 1067 and size 32 on a 1280-wide screen.
        GUI.Label(new Rect(Screen.width/1.2f,Screen.height/20,Screen.width/3,Screen.height/3) , text,myStyle); 
    }
	

	
}
	
	
	
	public static void ResetTimer()
	{
		//rest timer to zero and measure  
		startTime = Time.time;
	}
	
	//assigning resting position to take front look at the truck
	void Cam() {
        	if(!Player1) 
		return;
         
 		 // Subtracting 175 degrees from the truck's yaw puts the camera ahead of the truck looking
 		 // back; yaw 90 gives a wanted yaw of -85, and at distance 25 the camera lands about 25
 		 // units along +x from the truck.
 		 float wantedRotationAngle = Player1.eulerAngles.y-175;
         float wantedHeight = Player1.position.y + height;

         float currentRotationAngle = transform.eulerAngles.y;
         float currentHeight = transform.position.y;

         // Each step closes rotationDamping * deltaTime of the angle gap (0.06 at 3 with a 0.02 s
         // step) and heightDamping * deltaTime of the height gap.
         currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
 		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		 Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);


		 transform.position = Player1.position;
 		transform.position -= currentRotation * Vector3.forward * distance;
         transform.position = new Vector3(transform.position.x-0.09f,currentHeight -0.4f, transform.position.z +1f) ;
   		 transform.LookAt(Player1);
    
    }
	
	//assigning time for all 10 levels
	void TimeForLevels()
	{
			if(Application.loadedLevelName=="LEVEL1"){
				countDownSeconds = 55;
			}
			if(Application.loadedLevelName=="LEVEL2"){
				countDownSeconds = 85;
			}
			if(Application.loadedLevelName=="LEVEL3"){
				countDownSeconds = 85;
			}
			if(Application.loadedLevelName=="LEVEL4"){
				countDownSeconds = 105;
			}
			if(Application.loadedLevelName=="LEVEL5"){
				countDownSeconds = 105;
			}
			if(Application.loadedLevelName=="LEVEL6"){
				countDownSeconds = 130;
			}
			if(Application.loadedLevelName=="LEVEL7"){
				countDownSeconds = 160;
			}
			if(Application.loadedLevelName=="LEVEL8"){
				countDownSeconds = 155;
			}
			if(Application.loadedLevelName=="LEVEL9"){
				countDownSeconds = 230;
			}
			if(Application.loadedLevelName=="LEVEL10"){
				countDownSeconds = 240;
			}
	}
	
}
