/*
 * Turns taps on the on-screen drive and brake textures, plus the up and down arrow keys, into the
 * static flags accelG and deAccelG that other scripts read. Both flags are cleared at the start of
 * every Update and set again only by input seen in that frame. Touch and mouse input count only
 * while the static controls object is active.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {

    //input variables
	public static bool accelG;
	public static bool deAccelG;
	   
	public GUITexture Gbrake,GDrivee;
	
    //used for gear box control
    private GameObject gearsetup;
    public bool DriveBackwards, Drive;
    private int BTouchCount;
	private bool Released;
	public static bool gearG;
	
    //exterior controls
    public static GameObject controls;

    /// <summary>
    /// Squashes the pressed button's y scale as press feedback; MovementControl1 sets it back to 0
    /// on mouse release.
    /// </summary>
    void MovementControl(Vector2 position)
	{
	
		if(controls.activeInHierarchy==true)
		{
			//control to acclerate	
			if (GDrivee.GetScreenRect().Contains(position)) 
			{
				accelG=true;	
				print ("accelaration");
				iTween.ScaleTo(GDrivee.gameObject, iTween.Hash("y",-0.03,"time",0,"delay",0)); 
			}
			//control to deacclerate
			
			if (Gbrake.GetScreenRect().Contains(position)) 
			{
				deAccelG=true;	
				print ("deaccelaration");
				iTween.ScaleTo(Gbrake.gameObject, iTween.Hash("y",-0.03,"time",0,"delay",0)); 
			}
		}
			
		
	} 
	void MovementControl1(Vector2 position)
	{
		
		if(controls.activeInHierarchy==true)
		{
			//control to acclerate	
			if (GDrivee.GetScreenRect().Contains(position)) 
			{
				accelG=true;	
				print ("accelaration");
				iTween.ScaleTo(GDrivee.gameObject, iTween.Hash("y",0,"time",0,"delay",0)); 
			}
			//control to deacclerate
			
			if (Gbrake.GetScreenRect().Contains(position)) 
			{
				deAccelG=true;	
				print ("deaccelaration");
				iTween.ScaleTo(Gbrake.gameObject, iTween.Hash("y",0,"time",0,"delay",0)); 
			}
		}
			
		
	}
	
	void Start () {
		
		gearG = false;
		// Screen.width and Screen.height are ints, so these divide as integers: on 1280x720 the
		// drive button is 106x180 and the brake 106x120 pixels.
		GDrivee.pixelInset= new Rect (0,0,Screen.width/12,Screen.height/4);
		Gbrake.pixelInset= new Rect (0,0,Screen.width/12,Screen.height/6);
		
		// GameObject.Find does not return inactive objects, so the reference is taken before the
		// controls are hidden and kept in a static field for later activation.
		controls = GameObject.Find("NewPlayareabtns");
		controls.SetActive(false);
       
	}
	
	// Update is called once per frame
	void Update () {
		
		accelG = false;
		deAccelG = false;
		
		// multi touch
		Input.multiTouchEnabled=true;
		// Touches are checked on every frame they last, so a held finger keeps the flag set, while
		// the mouse sets it only on the press and release frames.
		for (int i = 0; i < Input.touchCount; ++i) {

		    MovementControl(Input.touches [i].position);
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			MovementControl1(Input.mousePosition);
		}
		
		
		
		//control to move player up
		if (Input.GetKey (KeyCode.UpArrow)&&Input.multiTouchEnabled==true) {
			accelG = true;
			print ("SpaceGotPressed");
		}
		
		
		
		// control to move player down
		if (Input.GetKey (KeyCode.DownArrow)) {
			deAccelG = true;
		}
		

	
	}
	
	void OnMouseDrag(){
	}
	
}
