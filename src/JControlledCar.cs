/*
 * Drives the player's bus on top of JCar. Awake finds scene objects by name, reads the level
 * number from the scene name and sizes the GUI textures. Update handles the keyboard gear and
 * drive keys and taps on the pause and start buttons. FixedUpdate turns static input state from
 * multitouch, steerworking and changetexture into motor and steering values for HandleMotor.
 * Trigger and collision handlers load the levelcomplete or levelfail scenes. The rigidbody stays
 * kinematic until a tap on the start button clears showStart, and several results are exposed as
 * public statics.
 */
using UnityEngine;
using System.Collections;

public class JControlledCar : JCar
{
    bool isaccelarate;
    bool isbrake;
    float steeringangle;
    bool isreverse;
    public static bool levelfail;
    bool levelcomplete;
    /// <summary>
    /// When true, FixedUpdate shifts on its own: up above shiftUpRPM under forward throttle, and
    /// down below shiftDownRPM in any gear above 1.
    /// </summary>
    public bool automatic = true;
    public float shiftDownRPM = 1500.0f;
    public float shiftUpRPM = 2700.0f;
    private string Gearvalue;
    /// <summary>
    /// Selected camera view; it is set to 3 when the start button is tapped and cycled by the OnGUI
    /// button.
    /// </summary>
    public static int camview;
    private bool ispark;
    private GameObject driver;
    public static Vector3 drivepos;
    public static Quaternion driverrotation;
    public  static float timeseconds;
    public static int currentlevel;
    private string levelname;
    public static GameObject Destination = null;
    private GUITexture pausebg;
    public static bool gamepause = false;
    Vector3 pausePos = new Vector3(0.21f, 0.3f, 1f);
    public GUIStyle pauseStyle;
    public GUITexture pausesymbol;
    public Texture2D camsymbol;
    public Texture2D startBtn;
    void Awake()
    {
        Pickup = GameObject.Find("Pickup");
        charDrop = GameObject.Find("CharDrop");
        charDrop.gameObject.SetActive(false);

        Destination = GameObject.Find("Destination");
        
		pausesymbol = GameObject.Find ("pause").guiTexture;
		pausesymbol.pixelInset = new Rect (0,0, Screen.width /16, Screen.width /16);
        pausebg = GameObject.Find("pausescreen").guiTexture;
        // buttoncalculations writes the shared ydashval and zval fields, so it must run right
        // before each pixelInset that reads them.
        buttoncalculations(pausebg.gameObject.guiTexture.pixelInset.width, pausebg.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
        pausebg.pixelInset = new Rect(20, 35, Screen.width / ydashval, Screen.width / zval);
        pausebg.gameObject.SetActive(false);

		ispark = false;
		disableLoadDrag = false;

        levelname = Application.loadedLevelName;
        // Drops the first five characters of the scene name and parses the rest, so "Level12"
        // gives 12; int.Parse throws if the remainder is not an integer, and Substring throws if
        // the name is shorter than five characters.
        string toSet = levelname.Substring(5);
        currentlevel = int.Parse(toSet);


        MyLights = GameObject.Find("TruckLights");
        // The truck lights stay active only from level 11 on.
        if (currentlevel <= 10)
        {
            MyLights.gameObject.SetActive(false);
        }
        
        if (currentlevel == 1)
        {
            HelpPop = GameObject.Find("helpPop");
            HelpPop.guiTexture.pixelInset = new Rect(0, 0, Screen.width / 2.5f, Screen.width / 3.5f);
        }

        startBtnTex = Resources.Load("startBtn") as Texture2D;
        timerBgg = GameObject.Find("timerBG").guiTexture;

        if (currentlevel == 1)
        {
            instructions = GameObject.Find("instructionsPG").guiTexture;
            instructions.gameObject.SetActive(true);
            buttoncalculations(instructions.gameObject.guiTexture.pixelInset.width, instructions.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
            instructions.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        }






        // With showStart true, FixedUpdate keeps the body kinematic until MovementControl accepts
        // a tap on this button.
        start = GameObject.Find("start").guiTexture;
        showStart = true;
        start.gameObject.SetActive(true);
        buttoncalculations(start.gameObject.guiTexture.pixelInset.width, start.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
        start.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        buttoncalculations(timerBgg.gameObject.guiTexture.pixelInset.width, timerBgg.gameObject.guiTexture.pixelInset.height, 1280.0f, 480.0f);
        timerBgg.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        timerBgg.gameObject.SetActive(false);
        
        destmove = false;
    }
    
    void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }

    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = ((buttonwidth * minscreen) / pageres);
    }

    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }

    void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// Scales a texture drawn for a 1280-wide layout to the current screen width and keeps its
    /// aspect. Screen.width / ydashval works out to Screen.width * w / 1280, and Screen.width /
    /// zval to Screen.width * h / 1280. For example, w = 640 and h = 240 give xval 2.667, xdashval
    /// 640 * 480 / 1280 = 240, ydashval 480 / 240 = 2 and zval 5.333, so on a 1920-wide screen the
    /// texture is 960 by 360.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
    float xval;
    float xdashval;
    float ydashval;
    float zval;

    void Update()
	{
		if(Input.GetKeyDown("page up"))   // This gives the player the opportunity to shift up using the page up button.
		{
			ShiftUp();
		}
		
		if(Input.GetKeyDown("page down"))  // This gives the player the opportunity to shift down using the page down button.
		{
			ShiftDown();
		}
		
		if(Input.GetKeyDown("g"))  // This button shifts between manual gear box automatic gear box.
		{
			automatic = !automatic;
		}
		
		if(Input.GetKeyDown("t"))   // This changes from 2 wheel dive to 4 wheel drive.
		{		
			// Each press moves the drive mode one step around Front, All, Back and back to Front.
			switch(wheelDrive)
			{
                case JWheelType.Front:
				wheelDrive = JWheelType.All;
				break;
			case JWheelType.Back:
				wheelDrive = JWheelType.Front;
				break;
			case JWheelType.All:
				wheelDrive = JWheelType.Back;
				break;  // This system allows us to switch between diferent wheel drive systems while racing around the track.
                   
                        
			}
			
			// Clears motor and brake torque on every wheel, so no wheel keeps torque it was given
			// under the previous drive mode.
			foreach(WheelData w in wheels)
			{
				WheelCollider col = w.col;
				col.motorTorque = 0;
				col.brakeTorque = 0;
			}
		}
		
	
			// Looked up by name every frame. The stored rotation is the bus's own rotation, not
			// the rotation of the Driverposition object.
			driver = GameObject.Find("Driverposition");
			drivepos = driver.transform.position;
			driverrotation = transform.rotation;

        // A tap lasts one frame, so it is read every frame; while the game is paused the pause screen takes it.
        if (Input.GetMouseButtonDown(0) && Time.timeScale != 0)
        {
            // The pause check and the start check both run on the same tap position.
            MovementControl(Input.mousePosition);

        }
	
	}
	
	
		
	void OnTriggerEnter(Collider cold)  // On this method the passengers are picked up, or dropped when the school is reached
	{
		// Pickup disables the trigger and starts waitforpassengers; the 1000 drag effectively
		// stops the bus.
		if(cold.gameObject.name == "Pickup")
		{
			Pickup.gameObject.SetActive(false);
			StartCoroutine(waitforpassengers(20f));
			Debug.Log ("PickUp");
			rigidbody.drag = 1000f;
			Pickup.gameObject.SetActive(false);
			
			
		}
		// On every level except 10, the drop sound and the drop object are shown first, and
		// AlternateWait loads levelcomplete 3 seconds later; level 10 loads it at once.
		if(cold.gameObject.name == "Destination" && currentlevel!= 10)
		{
			levelcomplete = true;
			Destination.audio.Play();
			charDrop.gameObject.SetActive(true);
			StartCoroutine(waitforpassengerdrop(10f));
			StartCoroutine(AlternateWait(3f));
	
						
		}
		else if(cold.gameObject.name == "Destination" && currentlevel==10)
		{
			Application.LoadLevel("levelcomplete");
			
				
		}
	
	}
	IEnumerator waitforpassengers(float sec) // This method allows us to set the time for pickup of passengers in the rear end of the bus.
	{
		// Sets destmove and hides the touch controls before the wait.
		destmove =true;
		multitouch.controls.gameObject.SetActive(false);
		rigidbody.drag = 1000f;
		yield return new WaitForSeconds(sec);
	}
	IEnumerator waitforpassengerdrop(float sec)  // This method allow us to set the time of drop for the passengers in the rear end of the bus.
	{
		Debug.Log ("school reached");
		destdrop = true;
		multitouch.controls.gameObject.SetActive(false);
		rigidbody.drag = 1000f;
		yield return new WaitForSeconds(sec);
	}
	
	/// <summary>
	/// Used with a 3 second delay, so the level ends while the passenger drop is still showing.
	/// </summary>
	IEnumerator AlternateWait(float delay)
	{
		yield return new WaitForSeconds(delay);
		Application.LoadLevel("levelcomplete");
	}
	
	 void FixedUpdate()
	{
		// Input comes from static fields that other components update, sampled once each physics
		// step.
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steerworking.wheelAngle;
		isreverse = changetexture.swipegear;
        ispark = changetexture.park;
        // timeseconds holds the negated roundedRestSeconds value.
        timeseconds = -newsmoothfollow.roundedRestSeconds;


        float motor = 0f;
        float steering = 0f;



		// Throttle counts only while the touch controls are visible: 3.5 with the reverse swipe
		// and -7.5 without it, both with drag 0.7.
		if(isaccelarate && multitouch.controls.activeInHierarchy==true)
		{
			
			if(isreverse == true)
			{
				
				motor = 3.5f;

			rigidbody.drag = 0.7f;
			
		}
		else
		{
			

			rigidbody.drag = 0.7f;

			motor = -7.5f;
		
			}
		}
		else if(isbrake && motor >=0f)
		{
			
				float i = motor/4;
				motor -= i;
				rigidbody.drag = 5;
			
			
		}

        // Steering input is clamped to ±100, divided by 95 and negated: 50 gives -0.526 and 100
        // gives -1.053, so its size can slightly exceed 1.
        steering = - (Mathf.Clamp(steeringangle,-100f, 100f)/95);



        // Only the first matching case runs each step. A negative motor in gear 1 calls ShiftDown
        // and a positive motor in gear 0 calls ShiftUp. After the shift, motor is negated only
        // while CurrentGear is 0.
        if(automatic && CurrentGear == 1 && motor<0)
            ShiftDown();
        else if(automatic && CurrentGear == 0 && motor>0)
            ShiftUp();
        else if(automatic && MotorRPM > shiftUpRPM && motor > 0)
            ShiftUp();
        else if(automatic && MotorRPM < shiftDownRPM && CurrentGear > 1)
            ShiftDown();  // Some gear calculations so that we can define when the vehicle should shift up and and shift down depending on the gear and the rpm.
        
        if(automatic && CurrentGear == 0)
            motor = -motor; // Car is in reverse gear



        
        HandleMotor(steering,motor);



        // Holds the bus still while the start prompt is showing, even after HandleMotor has been
        // given a motor value.
        if (showStart == true)
        {
            rigidbody.isKinematic = true;
        }
       
		
	}


    /// <summary>
    /// Fails the level on contact with any object named or tagged "obstacle".
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "obstacle" || col.gameObject.tag == "obstacle")
        {
            LevelFail();
        }
    }

    /// <summary>
    /// Static so that other code can end the level. Clearing disableLoadDrag hides the camera
    /// button in OnGUI.
    /// </summary>
    public static void LevelFail()
    {
        levelfail = true;
        Application.LoadLevel("levelfail");
        disableLoadDrag = false;

    }
    /// <summary>
    /// Always starts waitforstart once. For each cube present, showStart is cleared unless that
    /// cube and every cube before it have been hit; otherwise waitforstart is started again.
    /// </summary>
    void checkLoads()
    {
        StartCoroutine(waitforstart());

        if (GameObject.Find("Cube1") != null)
        {
            if (cube1Hit == true)
            {

                StartCoroutine(waitforstart());
            }
            else
            {
                showStart = false;
            }


        }
        if (GameObject.Find("Cube2") != null)
        {
            if (cube1Hit == true && cube2Hit == true)
            {


                StartCoroutine(waitforstart());
            }
            else
            {
                showStart = false;
            }
        }
        if (GameObject.Find("Cube3") != null)
        {
            if (cube1Hit == true && cube2Hit == true && cube3Hit == true)
            {

                StartCoroutine(waitforstart());
            }
            else
            {
                showStart = false;
            }


        }

    }

	/// <summary>
	/// Hides the start prompt for 3 seconds, then shows the start button again, and the
	/// instructions on level 1.
	/// </summary>
	IEnumerator waitforstart()
	{
		 showStart = false;
		yield return new WaitForSeconds(3f);
		showStart = true;
        start.gameObject.SetActive(true);
        if (currentlevel == 1)
        {
            instructions.gameObject.SetActive(true);
        }
    }

    public static GameObject Pickup;
    public static GameObject charDrop;
    public static bool destmove;
    public static bool destdrop;
    bool obsOnTruck;
    /// <summary>
    /// Gates both the start tap and the kinematic hold in FixedUpdate.
    /// </summary>
    bool showStart;





	/// <summary>
	/// Set true by the start tap, which makes OnGUI draw the camera button.
	/// </summary>
	public static bool disableLoadDrag;
	GameObject MyLights;
	GameObject showArr;
	GameObject showArr2;
	GameObject showArr3;
	int tempCount;

	bool cube1Hit;
	bool cube2Hit;
	bool cube3Hit;


    public static float totalScoreNsr = 0;


    public static GameObject HelpPop;




    public static bool started = false;
    GUITexture start;
    GUITexture instructions;
    GUITexture timerBgg;
    public Font myGameFont;
    public GUIStyle myGUIStyle;
    GUIStyle startBtnStyle;
    Texture2D startBtnTex;

    /// <summary>
    /// A tap on the pause symbol shows the pause screen, hides the controls, sets timeScale to 0
    /// and mutes audio. Update then ignores taps until timeScale changes. A tap on start counts
    /// only while showStart is true and the button is active.
    /// </summary>
    void MovementControl(Vector2 position)
    {
        if (pausesymbol.GetScreenRect().Contains(position))
        {
            pausebg.gameObject.SetActive(true); 
            multitouch.controls.SetActive(false);
            Time.timeScale = 0f;
            if (AudioListener.volume != 0)
                AudioListener.volume = 0;

        }
       
        if (start.GetScreenRect().Contains(position) && showStart == true && start.gameObject.activeInHierarchy == true)
        {
            // Accepting start frees the physics body, starts the timer and replaces the start
            // button with the timer background.
            multitouch.controls.SetActive(true);
            rigidbody.isKinematic = false;
			disableLoadDrag = true;
			
            showStart = false;
            started = true;
            camview = 3;
            moveCarNow.startnow1 = true;
            newsmoothfollow.ResetTimer();
            start.gameObject.SetActive(false);
            timerBgg.gameObject.SetActive(true);

            if (currentlevel == 1)
            {
                instructions.gameObject.SetActive(false);
            }

        }
          
	


        }
	

    IEnumerator wait(float sec)
    {
        yield return new WaitForSeconds(sec);
    }
	
	/// <summary>
	/// Builds a zero-padding style on every GUI pass. The camera button appears only after the
	/// start tap and cycles camview 3 → 4 → 2 → 3.
	/// </summary>
	void OnGUI()
	{



       


        GUIStyle newStyle = new GUIStyle();
        newStyle.padding = new RectOffset(0, 0, 0, 0);

        myGUIStyle.font = myGameFont;


        if (disableLoadDrag == true)
        {

			if(GUI.Button(new Rect(Screen.width /10, Screen.height /30, Screen.width /9.75f, Screen.height /9.75f), camsymbol,newStyle))
			{
				if(camview<4)
				{
					camview ++;
				}
				else
				{
					camview = 2;
				}
				
			}
        }
	}
}
