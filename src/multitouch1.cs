/*
 * Turns touches, the held left mouse button and the arrow keys into the static flags accelG,
 * deAccelG and gearG. Each Update clears the two pedal flags and feeds every position to
 * MovementControl. MovementControl tests each position against the drive, brake and gear
 * GUITextures and against a steering rect. gearG persists between frames and toggles once per
 * press.
 */
using UnityEngine;
public class multitouch1 : MonoBehaviour {
	public GUITexture Gbrake,GDrivee,Ggear;
	public static bool accelG=false, deAccelG=false, gearG=false;
	public bool DriveBackwards, Drive;
	int BTouchCount;
	bool Released;
	
	 public GUITexture texture;
	public static float angle;
	Rect rect;
	Vector2 pos = new Vector2(0, 0);
	public Vector2 size = new Vector2(128, 128);
	Vector2 pivot;
	bool rotating;
	float initialMouseAngle;
	bool steertouch;

void MovementControl(Vector2 position)
	{
		if(GDrivee.GetScreenRect().Contains(position))
	  	{
			accelG=true;
			
			print("accelaration");
			 
		}
		if(Gbrake.GetScreenRect().Contains(position))
	 	{
			deAccelG=true;
			
			print("deaccelaration");
		}
		if(Ggear.GetScreenRect().Contains(position))
	 	{
			BTouchCount++;
		 // Both branches need Released, so gearG inverts only on the first frame of a press. If
		 // two fingers land on the button in that frame, the first one flips gearG and clears
		 // Released, and the second changes nothing.
		 if(Released && gearG==false)
		 {
			gearG=true;
		 }
		 else if(Released && gearG==true)
		 {
			gearG=false;
		 }
		 Released=false;
		}
		if(rect.Contains(position))
	   {
			steertouch=true;
			print("steer touch"+steertouch);
		}
	}
		
	// Use this for initialization
	void Start () {
	gearG=false;
	
	 UpdateSettings();
	
		 // The buttons are square and one twelfth of the screen width on a side; a 1200 px wide
		 // screen gives 100 px buttons.
		 GDrivee.pixelInset = new Rect(0,0,Screen.width/12,Screen.width/12);
		 Gbrake.pixelInset = new Rect(0,0,Screen.width/12,Screen.width/12);
		 Ggear.pixelInset = new Rect(0,0,Screen.width/12,Screen.width/12);
	}
	
	void UpdateSettings()
	{
	
		// Centres the steering rect one eighth of the way across the screen and halfway up.
		pos = new Vector2(Screen.width/8, Screen.height/2);
	
		rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	
	}
    void OnGUI()
    {
		if (Application.isEditor)
			{
				UpdateSettings();
			}
			if(steertouch)
					{
							Matrix4x4 saveMatrix = GUI.matrix;
					
							GUIUtility.RotateAroundPivot(angle, pivot);
							GUI.matrix = saveMatrix; 
					}
    }
	
void Update()
	{
		print("value of gear"+gearG);
		
		// Because of this reset, the pedal flags stay true only while a touch, mouse or key is on
		// them in the current frame.
		accelG=false;
		deAccelG=false;
		// The gear flips once a press: only when it was not held on the last frame.
		Released = BTouchCount==0;
		BTouchCount=0;
		
		Input.multiTouchEnabled  = true;
		
		for (int touch = 0; touch < Input.touchCount ; touch ++)
		{
			MovementControl(Input.touches[touch].position);
		}
		
			if(Input.GetMouseButton(0))
			MovementControl(Input.mousePosition);
		
	if(Input.GetKey(KeyCode.UpArrow))
	{
		accelG=true;
		print("SpaceGotPressed");
	}
	
	if(Input.GetKey(KeyCode.DownArrow))
	{
		deAccelG=true;
		print("SpaceGotPressed");
	}
	}
}
